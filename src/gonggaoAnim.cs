using UnityEngine;
namespace AssemblyCSharp{
/// <summary>
/// Plays the close animation on the parent before the base click runs.
/// </summary>
public class gonggaoAnim : examplebutton {
	// Use this for initialization
	void Start () {
		base.Start();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	 public void OnClick() {		
        this.transform.parent.gameObject.animation.Play("unpopanim");
       base.OnClick();
    }
}

}
