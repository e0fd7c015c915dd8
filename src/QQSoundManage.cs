/*
 * Keeps the background-music and effect-sound switches in ParaMap under the keys "bg" and "yx",
 * and sets both on at start. Each frame it turns the main camera's AudioSource on or off to match
 * "bg". While "yx" is off it keeps the "sound" object's AudioSource off.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class QQSoundManage : MonoBehaviour
	{
		
		public bool uisound_bg_isback;
		// Use this for initialization
		void Start ()
		{

			ParaMap.setPara("bg",true);
			ParaMap.setPara("yx",true);
		}
	 	
		// Update is called once per frame
		void Update ()
		{
			
			if((bool)ParaMap.getPara("bg")==false)
				GameObject.Find ("ScenceMainCamera").GetComponent<AudioSource>().enabled=false;
			 else
			{
				GameObject.Find ("ScenceMainCamera").GetComponent<AudioSource>().enabled=true;
				if(uisound_bg_isback)
				{
					uisound_bg_isback=false;
					// The prefab is instantiated only to reach its AudioSource clip. The clip goes
					// onto the camera's source, the instance is destroyed, and the camera source
					// plays once per raised flag.
					GameObject sound= (GameObject)GameObject.Instantiate ((GameObject)ResOldBeanBasic.getAsset("ui_res/sound/uiSound/xq_sound_s"));//全局音效   
					GameObject.Find ("ScenceMainCamera").gameObject.GetComponent<AudioSource>().clip=sound.GetComponent<AudioSource>().clip;
					GameObject.Destroy(sound);
					GameObject.Find ("ScenceMainCamera").gameObject.GetComponent<AudioSource>().Play();
				}
			}
			if((bool)ParaMap.getPara("yx")==false)
				GameObject.Find ("sound").GetComponent<AudioSource>().enabled=false;
	
		}

		
	}
	
}
