/*
 * Shows the special drop cards for a small session when the object is enabled. It looks up the
 * session's drop record, then the drop level it points to, and sets one card slot active for each
 * prop ID. Leaving the screen hides every child.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class enterdropcard:BasicProcess
	{
		public List<GameObject> dropcard = null;
		private Bean SpecialDrop;
		private Bean SessionDropBean;
		private string smid=string.Empty;
		public enterdropcard ()
		{
		}

		public void OnEnable ()
		{
			// The session ID comes from the button parameter sSmallSessionID.
			smid = buttonPara.getPara ("sSmallSessionID") + "";

			SessionDropBean = BeanManager.getManagerInstance ("SessionDropManager").getBeanWithOutNet (smid);

			// The special drop ID from the session record selects the drop-level record. If none
			// is found, no slots are shown.
			SpecialDrop = BeanManager.getManagerInstance ("CardDropLevelManager").getBeanWithOutNet (((SessionDropBean)SessionDropBean).OpiSpecialDrop);
			if(SpecialDrop!=null)
			{

				// The prop IDs are separated by "|". Entry i fills slot i, so dropcard needs at
				// least as many slots as there are IDs.
				string[] prop = ((CardDropLevelBean)SpecialDrop).OpiDropPropsID.Split ('|');
				for (int i = 0; i < prop.Length; i++) {
					dropcard [i].SetActive (true);
					dropcard [i].GetComponent<AutoAddCardPrefab> ().sCardSysID = prop [i];

				}
			}
		}
		public void drowdropcard ()
		{
		}

		public override void dosthbeforeexit ()
		{
			base.dosthbeforeexit ();
			// Hides every child so that no slots stay visible on the next enable.
			for (int i = 0; i<this.gameObject.transform.childCount; i++) {
				this.transform.GetChild (i).gameObject.SetActive (false); 
			}
		}

		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
	}
}
