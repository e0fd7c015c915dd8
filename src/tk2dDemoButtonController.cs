using UnityEngine;

[AddComponentMenu("2D Toolkit/Demo/tk2dDemoButtonController")]

/// <summary>
/// A controller for the buttons in the demo scene
/// </summary>
public class tk2dDemoButtonController : MonoBehaviour {
    private float spinSpeed = 0.0f;
	
	void Update () {
        // Spin the little 2D sphere in the corner of the screen
        transform.Rotate(Vector3.up, spinSpeed * Time.deltaTime);
	}

    // UI event functions

    void SpinLeft() {
        // Degrees per second about the Y axis; a quarter turn takes 22.5 seconds.
        spinSpeed = 4.0f;
    }
    void SpinRight() {
        // The opposite sign spins the other way.
        spinSpeed = -4.0f;
    }
    void StopSpinning() {
        spinSpeed = 0.0f;
    }
}
