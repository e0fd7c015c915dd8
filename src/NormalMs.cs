/*
 * Watches m1's local x position every frame. When it is within 10 units of 0, -640 or -1280, it
 * writes the matching one of three fixed texts into the ms_Label child. drawM writes only when mm
 * is assigned.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class NormalMs:MonoBehaviour {
		public GameObject m1;
		public GameObject mm;
		private bool isback;
		// Use this for initialization
		void Start () {
			isback = false;
		}
		public void drawM(int m) {
			if(mm != null) {
				switch(m) {
				case 1:
					gameObject.transform.FindChild("ms_Label").GetComponent<UILabel>().text = "欧洲";
					break;
				case 2:
					gameObject.transform.FindChild("ms_Label").GetComponent<UILabel>().text = "南美洲";
					break;
				case 3:
					gameObject.transform.FindChild("ms_Label").GetComponent<UILabel>().text = "亚洲";
					break;
				}
			}
		}
		// Update is called once per frame
		void Update () {
			if(m1 != null) {
				float posX = m1.transform.localPosition.x;
				// The bounds are strict. For example, x = -635 picks case 2, while exactly -10 or
				// -630 matches nothing and leaves the label unchanged.
				if(posX < 10 && posX > -10) {
					drawM(1);
				}
				else if(posX < (-640 + 10) && posX > (-640 -10)) {
					drawM(2);
				}
				else if(posX < (-1280 + 10) && posX > (-1280 -10)) {
					drawM(3);
				}
			} 
		}
	}
}
