/*
 * Keeps one info box under "CapacityAll". GetCapacityName stores the name and text, destroys the
 * old boxes and builds a new "capacity_"-named box showing the text.
 */
using UnityEngine;

namespace AssemblyCSharp {
public class Capacity : MonoBehaviour {
	private string capacityname = string.Empty;
	private int time=0;
	private string mylabel = string.Empty;
	public void DrowCapacity()
	{
		GameObject obj = (GameObject)Instantiate(ResOldBeanBasic.getAsset("ui_res/ui/Capacity"));
		obj.name = "capacity_"+capacityname;
		obj.transform.parent = GameObject.Find("CapacityAll").transform;
		obj.transform.localPosition=Vector3.one;
		obj.transform.localScale = Vector3.one;
		obj.transform.FindChild("Label-info").GetComponent<UILabel>().text = mylabel;
	}
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public void GetCapacityName(string name,string label)
	{
		capacityname = name;
		mylabel = label;
		this.DestroyCapacity();
		DrowCapacity();
	}
	
	//清除技能信息框
	public void DestroyCapacity()
	{
		GameObject parent = GameObject.Find("CapacityAll").gameObject;
		// Destroy is deferred to the end of the frame, so every old child is reached.
		for(int i=0;i<parent.transform.childCount;i++)
		{
			GameObject obj = parent.transform.GetChild(i).gameObject;
			Destroy(obj);
		}
	}
}
}
