/*
 * Plays UI sounds through the scene object named "sound". A click plays the custom soundeffect if
 * one is set, or else a clip chosen by the trigger. Setting soundGO_isabck plays soundeffect once
 * per enable, from Update. Clips are loaded from "ui_res/sound/uiSound_yx/" by instantiating the
 * prefab, copying its AudioSource clip, and destroying the instance.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class UiSoundEffect : BasicProcess
	{
		public bool soundGO_isabck=false;
		public string soundeffect=string.Empty;
		public bool click_isback=true;
		bool soundGOone_isback=true;
		public enum Trigger
		{
			menu = 0,
			click,
			unclick,
			goback,
		}

		public Trigger trigger = Trigger.click;

		/// <summary>
		/// Re-arms the one-shot play and the click sound each time the object becomes active.
		/// </summary>
		void OnEnable(){
			soundGO_isabck = false;
			
			click_isback=true;
			soundGOone_isback=true;
		}
		//Update is called once per frame
		void Update ()
		{
			// soundGOone_isback is cleared here and set again only in OnEnable, so later requests
			// are ignored until the object is re-enabled.
			if (soundGO_isabck && soundGOone_isback) {
				soundGOone_isback=false;
				soundGO_isabck=false;
				soundgo(soundeffect,0);
			}

		}

		void OnClick ()
		{
		
			if (GameObject.Find ("sound") != null) {
				if(!soundeffect.Equals(string.Empty)){
					soundgo (soundeffect, 0);
				}else{

				switch (trigger) {
				case Trigger.menu:
					playsound("menu_s");
					break;
				case Trigger.click:
					// When click_isback is false, the click trigger plays the "unclick_s" clip
					// instead.
					if(!click_isback)
						playsound ("unclick_s");
					else
						playsound ("click_s");
					break;
				case Trigger.unclick:
					playsound("unclick_s");
					break;
				case Trigger.goback:
					playsound("goback_s");
					break;
					
				}
			}
			}
		}
		/// <summary>
		/// Unlike playsound, this method leaves the "sound" source alone and passes the clip to
		/// MySoundManage.UiPlayAudioClip.
		/// </summary>
		public void playEffSound(string s){
		
			if (GameObject.Find ("sound") != null) {
		
				GameObject sound = (GameObject)Instantiate ((GameObject)ResOldBeanBasic.getAsset ("ui_res/sound/uiSound_yx/" + s));//全局音效
				MySoundManage.UiPlayAudioClip(sound.GetComponent<AudioSource> ().clip, new Vector3 (0, 0, 0),1);
				Destroy (sound);
			}

		}
		public void playsound (string s)
		{
			GameObject sound = (GameObject)Instantiate ((GameObject)ResOldBeanBasic.getAsset ("ui_res/sound/uiSound_yx/" + s));//全局音效
			GameObject.Find ("sound").gameObject.GetComponent<AudioSource>().clip = sound.GetComponent<AudioSource>().clip;
			GameObject.Destroy (sound);
			GameObject.Find ("sound").gameObject.GetComponent<AudioSource>().Play ();
		}
		//声音播放判断（sound为声音名，loop为重复与否）
		public void soundgo (string sound, int loop)
		{
		
			// Only loop == 1 turns looping on; any other value plays once.
			if (loop == 1) {
				GameObject.Find ("sound").gameObject.GetComponent<AudioSource> ().loop = true;
			} else {
				GameObject.Find ("sound").gameObject.GetComponent<AudioSource> ().loop = false;
			}
			GameObject sound22 = (GameObject)Instantiate ((GameObject)ResOldBeanBasic.getAsset ("ui_res/sound/uiSound_yx/" + sound));
			
			GameObject.Find ("sound").gameObject.GetComponent<AudioSource> ().clip = sound22.GetComponent<AudioSource> ().clip;
			
			GameObject.Destroy (sound22);
			GameObject.Find ("sound").gameObject.GetComponent<AudioSource> ().Play ();
		
		}
		public void SoundStop ()
		{
			GameObject.Find ("sound").gameObject.GetComponent<AudioSource> ().loop = false;
			GameObject.Find ("sound").gameObject.GetComponent<AudioSource> ().Stop ();
		}
	}
}
