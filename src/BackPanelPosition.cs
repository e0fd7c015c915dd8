using UnityEngine;

/**
 * 保存目标信的状态如果改变则再其限定的范围内进行还原
 * */
public class BackPanelPosition : MonoBehaviour {
	
	//姿态面板的相对信息
	public Vector3 cacheposition;
	private Transform transf;
	/// <summary>
	/// Setting the target also records its position at that moment, which is what OnDisable
	/// restores.
	/// </summary>
	public Transform trans
	{
		 set{
			transf = value;
			cacheposition = transf.position;
		 }
		 get{
			return transf;	
		 }
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDisable()
	{
		// Restores this object's own position, not the target's, and only after a target has been
		// assigned.
		if(trans!=null)
		{
			this.gameObject.transform.position = cacheposition;
		}
	}
}
