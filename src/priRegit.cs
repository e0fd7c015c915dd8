using UnityEngine;

/// <summary>
/// Plays the role-selection animation when the object is clicked.
/// </summary>
public class priRegit : MonoBehaviour {
	public GameObject anim;
    public GameObject lineanim;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick()
	{
		if(anim!=null)
		{
			// The animated object must carry a tk2dSpriteAnimator with a clip named "roleselaniA".
			anim.GetComponent<tk2dSpriteAnimator>().Play("roleselaniA");
		}
	}
}
