/*
 * Merges the card held by the parent's cardCompose with up to six selected material slots, then
 * runs a timed chain of animations and a server request. MyOnClick checks the user's money against
 * the sMoney parameter and gathers the active btn-kap1 to btn-kap6 slots into childList. It fills
 * the request parameters from cardCompose, starts the animations and schedules cardupssound at 0.1
 * s and syntheticupdata at 2.2 s, which in turn schedules up2Server 0.5 s later. dealIOData raises
 * finish, and the next Update uses it once to reset the slots, recalculate stats through Caculate,
 * refresh the labels and clear the selections held by cardCompose, btn-kap, btn-back and
 * MaterialChoose. childList is shared between MyOnClick and that Update pass, so the reset only
 * touches the slots gathered by the most recent click.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace AssemblyCSharp
{
	internal class ydGoCompose : SendServerEventProcess
	{
		public GameObject theParent;
		public GameObject hcanim;
		/// <summary>
		/// Set by dealIOData and cleared by the next Update, which then does the post-reply reset
		/// exactly once.
		/// </summary>
		private bool finish;
		private Bean mybean;
		/// <summary>
		/// The stat fields below are filled by Caculate from the card bean and then read by
		/// Update's label refresh.
		/// </summary>
		private float fHp;
		private float fDef;
		private float fAtt;
		private int fLevel;
		private int iScore;
		private int iNeedScore;
		public int oldcardiScore;
		/// <summary>
		/// Read with oldcardiScore for the remaining-score label and the exp bar in Update.
		/// </summary>
		public int nextScore;
		/// <summary>
		/// Slot objects chosen in the last MyOnClick; Update resets their first child's transform
		/// and empties the list.
		/// </summary>
		private List<GameObject> childList = new List<GameObject>();
		/// <summary>
		/// Cost of the merge, starting at 1 and replaced only by a numeric sMoney parameter.
		/// </summary>
		private int iXuyaoMoney = 1;
		/// <summary>
		/// Request key read by getIOData; up2Server sets it before sending.
		/// </summary>
		public string key = string.Empty;
		public GameObject sprite_bg;
		public GameObject spr_bp;
		public string money = string.Empty;
		public ydGoCompose ()
		{
		}
		
		public override void MyOnClick ()
		{
			// When buttonPara is missing or sMoney is not numeric, the cost from an earlier click
			// (or the starting 1) stays in use.
			if (buttonPara != null)
				if (StringDeal.isNum ("" + buttonPara.getPara ("sMoney"))) {
					iXuyaoMoney = int.Parse ("" + buttonPara.getPara ("sMoney"));
				}
			// A fresh list on each click means slots from an earlier click are not counted again.
			childList = new List<GameObject> ();
			UserBean userbean = (UserBean)BeanManager.getManagerInstance ("UserBeanManager").getBeanWithOutNet (GlobalGame.sUID);
			int ownMoney = userbean.OpiMoney;
			
			// The balance must be strictly greater than the cost: with 100 coins and a cost of
			// 100, the lackMoney prompt shows and nothing else happens.
			if (ownMoney <= iXuyaoMoney) {
				GameObject.Find ("ScenceMainCamera").GetComponent<Capacity> ().GetCapacityName ("lackMoney", "金币不足");
				return;
			}
			// Only active slot objects count as chosen materials, checked in order from kap1 to
			// kap6.
			if (theParent.gameObject.transform.FindChild ("btn-kap1").active) {
				childList.Add (theParent.gameObject.transform.FindChild ("btn-kap1").gameObject);
			}
			if (theParent.gameObject.transform.FindChild ("btn-kap2").active) {
				childList.Add (theParent.gameObject.transform.FindChild ("btn-kap2").gameObject);
			}
			if (theParent.gameObject.transform.FindChild ("btn-kap3").active) {
				childList.Add (theParent.gameObject.transform.FindChild ("btn-kap3").gameObject);
			}
			if (theParent.gameObject.transform.FindChild ("btn-kap4").active) {
				childList.Add (theParent.gameObject.transform.FindChild ("btn-kap4").gameObject);
			}
			if (theParent.gameObject.transform.FindChild ("btn-kap5").active) {
				childList.Add (theParent.gameObject.transform.FindChild ("btn-kap5").gameObject);
			}
			if (theParent.gameObject.transform.FindChild ("btn-kap6").active) {
				childList.Add (theParent.gameObject.transform.FindChild ("btn-kap6").gameObject);
			}
			if (childList.Count > 0) {
				// Keys and values are parallel arrays matched by index, so both hold eleven
				// entries in the same order; isBig and addscore go out empty.
				this.sParaKey = new string[] {
					"cardID",
					"chooseCardID0",
					"chooseCardID1",
					"chooseCardID2",
					"chooseCardID3",
					"chooseCardID4",
					"chooseCardID5",
					"oldcardiScore",
					"getcardiScore",
					"isBig",
					"addscore"
				};
				
				this.ParaValue = new string[] {
					theParent.gameObject.transform.GetComponent<cardCompose> ().oldcardID,
					theParent.gameObject.transform.GetComponent<cardCompose> ().cardid,
					theParent.gameObject.transform.GetComponent<cardCompose> ().cardid1,
					theParent.gameObject.transform.GetComponent<cardCompose> ().cardid2,
					theParent.gameObject.transform.GetComponent<cardCompose> ().cardid3,
					theParent.gameObject.transform.GetComponent<cardCompose> ().cardid4,
					theParent.gameObject.transform.GetComponent<cardCompose> ().cardid5,
					"" + theParent.gameObject.transform.GetComponent<cardCompose> ().oldcardiScore,
					"" + theParent.gameObject.transform.GetComponent<cardCompose> ().getcardiScore,
					string.Empty,
					string.Empty
				};

				// The background stays visible during the animations until syntheticupdata hides
				// it.
				sprite_bg.SetActive (true);
				theParent.gameObject.transform.FindChild ("btn-kap").animation.Play ();
				for (int i = 0; i < childList.Count; i++) {
					// Each chosen slot animates its first child; Update later puts that child back
					// to zero position, unit scale and no rotation.
					childList [i].transform.GetChild (0).animation.Play ();
				}
				Invoke ("cardupssound", 0.1f);
				base.transform.parent.FindChild ("jieshao").gameObject.SetActive (false);
				base.transform.parent.FindChild ("yd_dj").gameObject.SetActive (false);
				// Runs once after 2.2 seconds to let the merge animations play first.
				Invoke ("syntheticupdata", 2.2f);
			} else {
				// With no active slot, the lackMartial prompt shows and no timers are scheduled.
				GameObject.Find ("ScenceMainCamera").GetComponent<Capacity> ().GetCapacityName ("lackMartial", "请选择球星");
				return;
			}
		}

		/// <summary>
		/// Second step of the chain: it swaps sprite_bg for spr_bp, and the send in up2Server
		/// follows 0.5 s later, about 2.7 s after the click.
		/// </summary>
		public void syntheticupdata () {
			sprite_bg.SetActive (false);
			spr_bp.SetActive (true);
			Invoke ("up2Server", 0.5f);


		}

		public void cardupssound () {
			this.gameObject.GetComponent<UiSoundEffect> ().soundgo ("carduplevel_s", 0);
		}

		private void up2Server ()
		{
			// The request sent here carries only ydname set to 4; the merge parameters filled in
			// MyOnClick are replaced before the send.
			this.sParaKey = new string[] {
				"ydname"
			};

			this.ParaValue = new string[] {
				"4"
			};

			CardManager cardManager = (CardManager)BeanManager.getManagerInstance ("CardManager");
			cardManager.removeBean ("-1");
			key = "YDLogic|endYD";
			// When LockWindow returns false, no request goes out from this call.
			if (this.LockWindow (key)) {
				SendServerDele sendToServerDele = new SendServerDele (this.sendToServer);
				// BeginInvoke runs sendToServer asynchronously on a thread-pool thread, so
				// up2Server returns without waiting for it.
				sendToServerDele.BeginInvoke (null, null);
			}
		}
		private void Update ()
		{
			base.Update ();
			if (finish) {
				// Cleared first so the reset below runs once for each reply.
				finish = false;


				for (int i = 0; i < childList.Count; i++) {
					// Undoes the merge animation's changes so the slot children are back in their
					// resting pose the next time they are shown.
					childList [i].transform.GetChild (0).transform.localPosition = Vector3.zero;
					childList [i].transform.GetChild (0).transform.localScale = Vector3.one;
					childList [i].transform.GetChild (0).transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, 0f));
				}
				// Must run before the labels below, which read fLevel, fHp, fAtt, fDef, nextScore
				// and oldcardiScore.
				Caculate ();
				// All six material slots are hidden and the six empty buttons are shown in their
				// place, so the page returns to an unselected state.
				theParent.gameObject.transform.FindChild ("btn-kap1").gameObject.SetActive (false);
				theParent.gameObject.transform.FindChild ("btn-kap2").gameObject.SetActive (false);
				theParent.gameObject.transform.FindChild ("btn-kap3").gameObject.SetActive (false);
				theParent.gameObject.transform.FindChild ("btn-kap4").gameObject.SetActive (false);
				theParent.gameObject.transform.FindChild ("btn-kap5").gameObject.SetActive (false);
				theParent.gameObject.transform.FindChild ("btn-kap6").gameObject.SetActive (false);
				theParent.gameObject.transform.FindChild ("Button-null-1").gameObject.SetActive (true);
				theParent.gameObject.transform.FindChild ("Button-null-2").gameObject.SetActive (true);
				theParent.gameObject.transform.FindChild ("Button-null-3").gameObject.SetActive (true);
				theParent.gameObject.transform.FindChild ("Button-null-4").gameObject.SetActive (true);
				theParent.gameObject.transform.FindChild ("Button-null-5").gameObject.SetActive (true);
				theParent.gameObject.transform.FindChild ("Button-null-6").gameObject.SetActive (true);
				theParent.gameObject.transform.FindChild ("Label-lv").GetComponent<UILabel> ().text = string.Empty;
				theParent.gameObject.transform.FindChild ("Label-currentlv").GetComponent<UILabel> ().text = fLevel + "";
				theParent.gameObject.transform.FindChild ("Label-lvNow").GetComponent<UILabel> ().text = "当前等级：" + fLevel + "";
				theParent.gameObject.transform.FindChild ("Label-HP").GetComponent<UILabel> ().text = "血值：" + fHp + "";
				theParent.gameObject.transform.FindChild ("Label-HP-Add").GetComponent<UILabel> ().text = string.Empty;
				theParent.gameObject.transform.FindChild ("Label-attack").GetComponent<UILabel> ().text = "攻击：" + fAtt;
				theParent.gameObject.transform.FindChild ("Label-attack-Add").GetComponent<UILabel> ().text = string.Empty;
				theParent.gameObject.transform.FindChild ("Label-defence").GetComponent<UILabel> ().text = "防御：" + fDef;
				theParent.gameObject.transform.FindChild ("Label-defence-Add").GetComponent<UILabel> ().text = string.Empty;
				theParent.gameObject.transform.FindChild ("Label-exp").GetComponent<UILabel> ().text = string.Empty;
				// Example: nextScore 100 and oldcardiScore 40 show 60 here.
				theParent.gameObject.transform.FindChild ("Label-needscore").GetComponent<UILabel> ().text = "还需：" + (nextScore - oldcardiScore) + "";
				theParent.gameObject.transform.FindChild ("Label-term-god").GetComponent<UILabel> ().text = "消耗：" + 0 + "";
				// With the same numbers the bar is 1 - 60/100 = 0.4; a nextScore of 0 makes the
				// float division give infinity or NaN instead of throwing.
				theParent.gameObject.transform.FindChild ("bar-exp").GetComponent<UISlider> ().sliderValue = 1 - ((float)(nextScore - oldcardiScore) / (float)nextScore);
				cardCompose tfydCardcompose = theParent.GetComponent<cardCompose> ();
				if (tfydCardcompose.buttonPara != null) {
					tfydCardcompose.buttonPara.setPara ("chooseCardID0", string.Empty);
					tfydCardcompose.buttonPara.setPara ("chooseCardID1", string.Empty);
					tfydCardcompose.buttonPara.setPara ("chooseCardID2", string.Empty);
					tfydCardcompose.buttonPara.setPara ("chooseCardID3", string.Empty);
					tfydCardcompose.buttonPara.setPara ("chooseCardID4", string.Empty);
					tfydCardcompose.buttonPara.setPara ("chooseCardID5", string.Empty);
					// The parent card's id is kept so the buttons below can carry it as their
					// sCardSelfID value.
					string cardid = tfydCardcompose.cardID;
					GameObject gobutton = theParent.transform.FindChild ("btn-kap").gameObject;
					examplebutton btbutton = gobutton.GetComponent<examplebutton> ();
					int i = 0;
					// Walks btn-kap's parallel arrays by index, emptying every chooseCardID value
					// and setting sCardSelfID to the card id wrapped in bars, e.g. 123 becomes
					// |123|; ParaValue must be at least as long as sParaKey.
					if (btbutton.sParaKey != null)
						for (i = 0; i < btbutton.sParaKey.Length; i++) {
						if (!StringDeal.isNull (btbutton.sParaKey [i]))
							if (btbutton.sParaKey [i].StartsWith ("chooseCardID")) {
									btbutton.ParaValue [i] = string.Empty;
								} else if (btbutton.sParaKey [i].Equals ("sCardSelfID")) {
									btbutton.ParaValue [i] = "|" + cardid + "|";
								}
						}
					// btn-back gets the same cleanup so both buttons stop carrying the consumed
					// materials.
					GameObject gobackbutton = theParent.transform.FindChild ("btn-back").gameObject;
					btbutton = gobackbutton.GetComponent<examplebutton> ();
					int j = 0;
					if (btbutton.sParaKey != null)
						for (j = 0; j < btbutton.sParaKey.Length; j++) {
						if (!StringDeal.isNull (btbutton.sParaKey [j]))
							if (btbutton.sParaKey [j].StartsWith ("chooseCardID")) {
									btbutton.ParaValue [j] = string.Empty;
								} else if (btbutton.sParaKey [j].Equals ("sCardSelfID")) {
									btbutton.ParaValue [j] = "|" + cardid + "|";
								}
						}
				}
				// Clearing the selected ids, cost and scores lets the next merge start from
				// nothing.
				theParent.gameObject.transform.GetComponent<cardCompose> ().cardid = string.Empty;
				theParent.gameObject.transform.GetComponent<cardCompose> ().cardid1 = string.Empty;
				theParent.gameObject.transform.GetComponent<cardCompose> ().cardid2 = string.Empty;
				theParent.gameObject.transform.GetComponent<cardCompose> ().cardid3 = string.Empty;
				theParent.gameObject.transform.GetComponent<cardCompose> ().cardid4 = string.Empty;
				theParent.gameObject.transform.GetComponent<cardCompose> ().cardid5 = string.Empty;
				theParent.gameObject.transform.GetComponent<cardCompose> ().iMergeMoney = 0;
				theParent.gameObject.transform.GetComponent<cardCompose> ().oldcardiScore = 0;
				theParent.gameObject.transform.GetComponent<cardCompose> ().getcardiScore = 0;
				// MaterialChoose's confirm button also drops its parameters so an old material
				// choice is not sent again.
				theParent.gameObject.transform.parent.FindChild ("material-choose").FindChild ("btn-qd").GetComponent<MaterialChoose> ().sParaKey = null;
				theParent.gameObject.transform.parent.FindChild ("material-choose").FindChild ("btn-qd").GetComponent<MaterialChoose> ().ParaValue = null;
				sParaKey = null;
				ParaValue = null;
				ElsePara = null;

				childList.Clear ();
				// With the list just cleared this branch runs every time, greying btn-kshc,
				// disabling its scale effect when present and resetting its label.
				if (childList.Count () <= 0) {
					theParent.transform.FindChild ("btn-kshc").FindChild ("Background").GetComponent<UISprite> ().spriteName = "dib_anj_hui";
					if (theParent.transform.FindChild ("btn-kshc").GetComponent<UIButtonScale> () != null)
						theParent.transform.FindChild ("btn-kshc").GetComponent<UIButtonScale> ().enabled = false;
					theParent.transform.FindChild ("btn-kshc").FindChild ("Label").GetComponent<UILabel> ().text = "开始升级";
				}
			}
		}

		/// <summary>
		/// Hides the background and puts btn-kap back at local position (0, 176, -1) with unit
		/// scale before switching the active and inactive objects.
		/// </summary>
		public override void dosthActive ()
		{
			base.dosthActive ();
			sprite_bg.SetActive (false);
			theParent.gameObject.transform.FindChild ("btn-kap").transform.localPosition = new Vector3 (0, 176, -1);
			theParent.gameObject.transform.FindChild ("btn-kap").transform.localScale = new Vector3 (1f, 1f, 1f);
			setUnActiveObj ();
			setActiveObj ();
		}

		/// <summary>
		/// finish ends true whether or not the result is success, so Update's reset runs either
		/// way; a failure is also logged.
		/// </summary>
		public override void dealIOData(ButtonPara buttonPara, IOData iodata)
		{
			ServerLogicReturn ret = (ServerLogicReturn)iodata.getO();
			if (ret.getsResult().Equals("success"))
			{
				finish = true;
			}
			else
			{
				Debug.LogError("fight no");
			}
			finish = true;
		}

		/// <summary>
		/// Unity's Destroy takes effect at the end of the frame, so childCount does not shrink
		/// while this loop runs.
		/// </summary>
		public void destroyall (GameObject obj)
		{
			for (int i = 0; i < obj.transform.transform.childCount; i++) {
				Destroy (obj.transform.transform.GetChild (i).gameObject);
			}
		}

		public override IOData getIOData ()
		{
			// key must be set before this is called; up2Server sets it right before its send.
			IOData ret = new IOData(50, key, null);
			ret.sourceType = IOSourcetype.sourceType_NET;
			ret.dataType = IODataType.dataType_Logic;
			return ret;
		}

		/// <summary>
		/// Looks up the parent's cardID through CardManager; when no bean is found, every stat
		/// field keeps its previous value.
		/// </summary>
		public void Caculate ()
		{
			string cardid = theParent.gameObject.transform.GetComponent<cardCompose> ().cardID;
			
			mybean = BeanManager.getManagerInstance ("CardManager").getBean (cardid);
			if (mybean != null) {
				Bean[] mybeanarray = { mybean };
				iNeedScore = CardBasic.getInstance ().getCardNeedScore ((CardBean)mybean);
				nextScore = CardBasic.getInstance ().getCardNextNeedScore ((CardBean)mybean);
				fHp = CardBasic.getInstance ().getCardHP ((CardBean)mybean);
				fAtt = CardBasic.getInstance ().getCardAtt ((CardBean)mybean);
				fLevel = ((CardBean)mybean).OpiLevel;
				fDef = CardBasic.getInstance ().getCardDef ((CardBean)mybean);
				iScore = ((CardBean)mybean).OpiScore;
				// oldcardiScore takes the card's current score so that Update's remaining-score
				// label and exp bar use it.
				oldcardiScore = iScore;
				
			}
		}
	}
}
