using UnityEngine;

public class ydManage : MonoBehaviour {
/// <summary>
/// These flags start false and mark whether each step has already run once.
/// </summary>
public bool yd_isback;//用来确保只执行一次
public bool yd_s_isback;//用来确保只执行一次
public bool yd_last_isback;//用来确保只执行一次
	// Use this for initialization
	void Start () {
		yd_isback=false;//初始
		yd_s_isback=false;
		yd_last_isback=false;
	}
	
	// Update is called once per frame
	void Update () {
	}
}//public class ydManage : MonoBehaviour {
