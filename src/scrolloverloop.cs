/*
 * Moves this object left every fifth frame. Once its world x reaches 0 or less, it puts the object
 * back at the position recorded on the first move.
 */
using UnityEngine;

public class scrolloverloop : MonoBehaviour 
{
	// Use this for initialization
	public GameObject ThegameObject;
	public Vector3 position;
	void Start () 
	{
		ThegameObject = this.gameObject;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Time.frameCount %5 == 0)
		{
			// The start position is recorded lazily; as long as its x is 0, the current position
			// is recorded again.
			if(position.x==0)
			{
				position = ThegameObject.transform.position;
			}
			if(ThegameObject != null)
			{
				// The move uses one frame's deltaTime but happens only every fifth frame, so the
				// average speed is about a fifth of a unit per second.
				ThegameObject.transform.Translate(Vector3.left*Time.deltaTime);
			}
			//当物体的右边距离主摄像机范围<0时，物体回到起始位置
            if (ThegameObject.transform.position.x <= 0f)
            {
                //物体回到最右端
                ThegameObject.transform.position = position;
            }
		}
	}
}
