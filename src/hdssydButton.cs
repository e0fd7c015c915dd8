using UnityEngine;
namespace AssemblyCSharp{
public class hdssydButton : examplebutton {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	 /// <summary>
	 /// Passes the click straight to the base with no progress check.
	 /// </summary>
	 public void OnClick() {
		 base.OnClick();
    }
}

}
