using UnityEngine;
public class tk2danimbutton : MonoBehaviour {
	
	public  GameObject[] animbutton;
	// Use this for initialization
	void Start () {
	}
	
	void OnClick(){
	}
	/// <summary>
	/// Must be called by hand after grid cells are added manually.
	/// </summary>
	public void fresh(){//当手工添加了阵形格子要手工刷新
		
	}
	
	
	
}
