using UnityEngine;
/// <summary>
/// Keeps frame-counting fields and, when disabled, destroys the GUIText's GameObject if one is set.
/// </summary>
public class myfps : MonoBehaviour
{
	private GUIText gui;
	private float lastInterval;
	private int frames = 0;
	private int updateInterval = 1;
	void Start ()
	{
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}
	void OnDisable ()
	{
		if (gui) {
			DestroyImmediate (gui.gameObject);
		}
	}
}
