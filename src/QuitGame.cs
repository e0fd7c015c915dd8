using UnityEngine;

public class QuitGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// NGUI sends OnClick to the collider's object.
	/// </summary>
	void OnClick()
	{
		// Ignored in the editor; it only ends a built player.
		Application.Quit();
	}
	
}
