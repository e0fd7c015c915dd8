// Stand-in for 2D Toolkit's tk2dTextMesh: keeps the text and colour; Commit has nothing to build.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text { get; set; }
    public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    public void Commit() { }
}
