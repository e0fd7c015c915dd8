/*
 * Scrolls a UILabel from right to left by 32 units per frame. Each time it passes endX, it swaps
 * in the next advertisement text and jumps back to the start. When currentX is exactly 0, the
 * label waits 101 frames before it moves on.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class AdvertiseShow:MonoBehaviour {
		public float startX ;
		public float endX;
		Vector3 initLoc;
		float currentX;
		int count;

		// Use this for initialization
		void Start () 
		{
			count = 0;
			gameObject.GetComponent<UILabel>().text = ((AdvertiseManager)BeanManager.getManagerInstance("AdvertiseManager")).getAdvertiseShowText();
			initLoc = new Vector3(640,1,-1);
			currentX = gameObject.transform.localPosition.x;
		}
		
		// Update is called once per frame
		void Update () 
		{
			if(currentX == 0)
			{
				if(count <= 100)
				{
					count ++;
					return;
				}
				count = 0;
			}
			if(currentX> endX)
			{
				// Only x changes here; y and z come from initLoc, not from the current position.
				currentX = (float)(currentX-32);
				Vector3 tempLoc = new Vector3(currentX,initLoc.y,initLoc.z);
				gameObject.transform.localPosition = tempLoc;
			} else 
			{
				// An empty string comes back when the manager has no entries, so the label may
				// scroll blank.
				gameObject.GetComponent<UILabel>().text = ((AdvertiseManager)BeanManager.getManagerInstance("AdvertiseManager")).getAdvertiseShowText();
				gameObject.transform.localPosition = initLoc;
				currentX = startX;
			}
		}
	}
}
