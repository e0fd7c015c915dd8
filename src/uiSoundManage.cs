/*
 * Keeps the UI audio sources in line with the "bg" and "yx" switches held in ParaMap, checking
 * both every frame.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class uiSoundManage : BasicProcess {
		public bool uisound_bg_isback;
		
		// Use this for initialization
		void Start () {
			base.Start();
			// Lets Update load and start the background clip only once, on the first frame that
			// "bg" is on.
			uisound_bg_isback=true;
		}		
		//处理进入之前的业务逻辑
		public override string  dosthbeforeenter(){
			return base.dosthbeforeenter();
		}
		
		// Update is called once per frame
		void Update () {
			// The cast needs "bg" to hold a boxed bool; a null value throws when it is unboxed.
			if(!(bool)ParaMap.getPara("bg")){
				ProcessManager.gameObject.GetComponent<AudioSource>().enabled=false;
			}else{
				ProcessManager.gameObject.GetComponent<AudioSource>().enabled=true;
				if(uisound_bg_isback){
					uisound_bg_isback=false;
					// The prefab is created only for its AudioSource clip. The clip is moved to
					// the ScenceMainCamera source, the copy is destroyed, and then the clip plays.
					GameObject sound_bg = (GameObject) Instantiate(ResOldBeanBasic.getAsset("ui_res/sound/uiSound/ui_sound_s"));//正式
					GameObject.Find("ScenceMainCamera").gameObject.GetComponent<AudioSource>().clip=sound_bg.GetComponent<AudioSource>().clip;
					Destroy(sound_bg);
					GameObject.Find("ScenceMainCamera").gameObject.GetComponent<AudioSource>().Play();
				}
			}
			// Effect sources follow the "yx" switch.
			if(!(bool)ParaMap.getPara("yx")){
				GameObject.Find("sound").GetComponent<AudioSource>().enabled=false;
				GameObject.Find("sound_yd").GetComponent<AudioSource>().enabled=false;
			}else{
				GameObject.Find("sound").GetComponent<AudioSource>().enabled=true;
				GameObject.Find("sound_yd").GetComponent<AudioSource>().enabled=true;
			}
		}
	}//public class uiSoundManage : BasicProcess {
}//namespace AssemblyCSharp
