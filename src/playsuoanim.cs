/*
 * Each time suo_isback is set, spawns one ui_suo child named suo and plays its CrashPlay toward
 * suoother's local x and y at z -5. When the animation calls back, over activates zz.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class playsuoanim : MonoBehaviour
	{
		public bool suo_isback;

		public GameObject suoother;

		public GameObject zz;

		private void Start()
		{
			this.suo_isback = false;
		}

		public void over(Animated animated)
		{
			if (this.zz != null)
			{
				this.zz.SetActive(true);
			}
		}

		private void Update()
		{
			if (this.suo_isback)
			{
				// The flag is cleared first so one setting makes one instance, and without
				// suoother the instance is created but not animated.
				this.suo_isback = false;
				GameObject suo = (GameObject)UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("ui_res/ui/ui_suo"));
				suo.name = "suo";
				suo.transform.parent = base.gameObject.transform;
				suo.transform.localScale = Vector3.one;
				Animated animated = suo.GetComponent<Animated>();
				if (this.suoother != null)
				{
					animated.CrashPlay(new Vector3(this.suoother.transform.localPosition.x, this.suoother.transform.localPosition.y, -5f), new AnimatedCallBack(this.over));
				}
			}
		}
	}
}
