/*
 * Each time it is enabled, moves pop to 40 units above viewCamera's local y, keeping pop's local x
 * and z; nothing happens when pop is unset.
 */
using UnityEngine;

public class CardDetailPopLoc : MonoBehaviour {
	//视窗坐标
	//物体坐标
	//pop在视窗+40的位置
	public Camera viewCamera;
	public GameObject pop;
	private void OnEnable(){
        if(pop==null)
            return; 
		Vector3 cameraPos = viewCamera.transform.localPosition;
		Vector3 popPos = pop.transform.localPosition;
		Vector3 upper = new Vector3(popPos.x,cameraPos.y+40,popPos.z);
		pop.transform.localPosition = upper;
	}
}
