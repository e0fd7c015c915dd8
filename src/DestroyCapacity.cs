/*
 * Destroys the object it is attached to two seconds after Start.
 */
using UnityEngine;

namespace AssemblyCSharp {
public class DestroyCapacity : BasicProcess {
	public int time=0;
	void Start () {
	Invoke("DestroyCapacityGo", 2);
	}
	
		public override string dosthbeforeenter()
	{
	return string.Empty;
	}
	
	//消除技能信息框定时器
	public void DestroyCapacityGo()
	{
	Destroy(gameObject);
	}
	
	void Update () {
	}
}
}
