/*
 * Plays a one-shot card-splash sound when other code sets splashing_isback. Each frame the flag is
 * polled and cleared, then a sound prefab is instantiated, its clip played at the origin at volume
 * 1, and the instance destroyed. Clearing the flag first gives one playback per set.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class CardSplashingManage : MonoBehaviour
	{
		public bool splashing_isback;

		private void Start()
		{
			this.splashing_isback = false;
		}

		private void Update()
		{
			if (this.splashing_isback)
			{
				this.splashing_isback = false;
				GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/cardsplashing_s"));
				MySoundManage.PlayAudioClip(gameObject.GetComponent<AudioSource>().clip, new Vector3(0f, 0f, 0f), 1f);
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}
}
