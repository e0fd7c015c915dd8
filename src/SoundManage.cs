/*
 * Shows and handles the settings toggles for background music ("bg") and effect sound ("yx").
 * Before the page opens, dosthbeforeenter shows the "_a" object of each pair when its flag is on
 * and the "_b" object when it is off. On click, the component checks its own GameObject's name. It
 * then flips the matching ParaMap flag, swaps the pair, and enables or disables the linked
 * AudioSource.
 */
using UnityEngine;
using System;
namespace AssemblyCSharp
{
	public class SoundManage :BasicProcess
	{
		public GameObject Camera;
		public GameObject sound;
		public GameObject ksyx;
		public GameObject bg_a;
		public GameObject bg_b;
		public GameObject yx_a;
		public GameObject yx_b;

		// Use this for initialization
		void Start ()
		{
		
		}

		public override string dosthbeforeenter ()
		{
			
			if ((bool)ParaMap.getPara("bg") == false) {
				bg_a.SetActive(false);
				bg_b.SetActive(true);
				
			}else{
				bg_a.SetActive(true);
				bg_b.SetActive(false);
				
			}
			if ((bool)ParaMap.getPara("yx") == false) {
				yx_a.SetActive(false);
				yx_b.SetActive(true);
			}else{
				yx_a.SetActive(true);
				yx_b.SetActive(false);
			}
			return base.dosthbeforeenter ();
		}
		/// <summary>
		/// Only objects named bg_a, bg_b, yx_a or yx_b react. Clicking an "_a" object turns its
		/// sound off, and clicking a "_b" object turns it back on.
		/// </summary>
		void OnClick ()
		{
			if (this.gameObject.name.Equals ("bg_a")) {//播放背景音开
				ParaMap.setPara("bg",false);
				bg_a.SetActive(false);
				bg_b.SetActive(true);
				Camera.GetComponent<AudioSource> ().enabled = false;
		
			}
			if (this.gameObject.name.Equals ("bg_b")) {//播放背景音关
				ParaMap.setPara("bg",true);
				bg_b.SetActive(false);
				bg_a.SetActive(true);
				Camera.GetComponent<AudioSource> ().enabled = true;
			}
			if (this.gameObject.name.Equals ("yx_a")) {//播放游戏音开
				ParaMap.setPara("yx",false);
				yx_a.SetActive(false);
				yx_b.SetActive(true);
				sound.GetComponent<AudioSource> ().enabled = false;
			}
			if (this.gameObject.name.Equals ("yx_b")) {//播放游戏音开
				ParaMap.setPara("yx",true);
				yx_b.SetActive(false);
				yx_a.SetActive(true);
				sound.GetComponent<AudioSource> ().enabled = true;
			}
		}
	}
}
