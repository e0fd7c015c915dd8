/*
 * A clickable button that notifies its registered delegates and sends a network logic request
 * identified by key. It can show a popup. When canClick is false it plays the unclick sound and
 * stops before the delegates or object switching.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class clickbutton : SendServerEventProcess
	{
		private ClickCardDelegate clickCardDelegate;
		public string key = string.Empty;
		public string popName = string.Empty;
		public string popDetial = string.Empty;
		public bool canClick = true;
		public clickbutton ()
		{
		}
		
		public void addClickCard (ClickCardDelegate clickCardDelegate)
		{
			// Delegates are combined with +=, so a handler added twice runs twice per click.
			this.clickCardDelegate += clickCardDelegate;
		}

		private void Start ()
		{
			base.Start ();
		}
		
		private void OnClick () {
			if (!canClick) {
				if(this.gameObject.GetComponent<UiSoundEffect>() != null) {
					this.gameObject.GetComponent<UiSoundEffect>().trigger = UiSoundEffect.Trigger.unclick;
				}
			}
			// The popup appears even when clicking is disabled, as long as both texts are
			// non-empty.
			if(!StringDeal.isNull(popName) && !StringDeal.isNull(popDetial)) {
				GameObject.Find("ScenceMainCamera").GetComponent<Capacity>().GetCapacityName(popName, popDetial);
			}
			if (!canClick) {
				return;
			}
			if (clickCardDelegate != null) {
				// The delegates get this button's GameObject, so they can read its child sprites
				// and parameters.
				clickCardDelegate (gameObject);
			}
			setUnActiveObj ();
			setActiveObj ();
		}
		
		public override void dealIOData (ButtonPara buttonPara, IOData iodata)
		{
			ServerLogicReturn fightser = (ServerLogicReturn)iodata.getO ();
			// Nothing happens on "success". Any other result only logs an error.
			if (fightser.getsResult ().Equals ("success")) {
				
			} else {
				Debug.LogError("fight no");
			}
			
		}


		public void destroyall (GameObject obj)
		{
			for (int i = 0; i < obj.transform.transform.childCount; i++) {
					GameObject mydestory = obj.transform.transform.GetChild (i).gameObject;
					Destroy (mydestory);
				}
		}
		
		public override IOData getIOData ()
		{
			return new IOData (50, key, null) {
				sourceType = IOSourcetype.sourceType_NET,
				dataType = IODataType.dataType_Logic
			};
		}
	}
}
