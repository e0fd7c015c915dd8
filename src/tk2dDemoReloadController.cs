using UnityEngine;

[AddComponentMenu("2D Toolkit/Demo/tk2dDemoReloadController")]

/// <summary>
/// A trivial level reload routine for the reload button in the demo scene.
/// </summary>
public class tk2dDemoReloadController : MonoBehaviour {
    void Reload()
    {
        // Reloads the scene by its index, so every object in it starts fresh.
        Application.LoadLevel(Application.loadedLevel);
    }
}
