/*
 * Drives the reward-claim button. A click plays a sound and spawns a star effect, and one second
 * later a small popup appears. Two seconds after that, ReceiveGo removes the popup and checks
 * whether the reward is a card that the compound check accepts against the player's current cards.
 * If so, and a compound object is wired, CompoundManage plays its sequence and calls back into
 * CompoundOver; otherwise CompoundOver runs at once. CompoundOver clears the saved card list and,
 * if LockWindow grants the lock, sends the claim request asynchronously.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class ReceiveButton:SendServerEventProcess
	{
		public GameObject stardown ;

		public GameObject compound ;

		/// <summary>
		/// Shared by the window lock in CompoundOver and the request built in getIOData, so
		/// changing it changes both.
		/// </summary>
		private string sLogicName = "ShakeLogic|receiveBonuce";

		/// <summary>
		/// Popup created by towtime and destroyed by ReceiveGo; it stays null until towtime first
		/// runs.
		/// </summary>
		private GameObject shakesmallinstance;

		public ReceiveButton ()
		{
		}

		private void Start ()
		{
			base.Start ();
		}

		public override void MyOnClick ()
		{
			gameObject.GetComponent<UiSoundEffect>().soundgo("getzs_s", 0);

			// The effect is parented to this button's parent, so the position (0,155,0) and scale
			// 500 are in the parent's local space.
			GameObject tt = UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset ("ui_res/ui/stardown")) as GameObject;
			tt.name = "sd";
			tt.transform.parent = gameObject.transform.parent;
			tt.transform.localPosition = new Vector3 (0, 155, 0);
			tt.transform.localScale = new Vector3 (500, 500, 0);

			// Invoke finds the method by its string name, so renaming towtime means this call no
			// longer reaches it.
			Invoke ("towtime", 1);
		}

		public void towtime()
		{
			shakesmallinstance =  UnityEngine.Object.Instantiate (Resources.Load ("ui_res/ui/shakeSmallInfo"))as GameObject;
			
			shakesmallinstance.transform.FindChild("label").GetComponent<UILabel>().text = "恭喜获得";
			shakesmallinstance.transform.parent = gameObject.transform.parent;
			shakesmallinstance.transform.localScale = new Vector3(1, 1, 1);
			shakesmallinstance.transform.localPosition = new Vector3 (0, 0, -10);
			shakesmallinstance.SetActive (true);
			// ReceiveGo therefore runs three seconds after the click in all.
			Invoke ("ReceiveGo", 2);
		}

		public void ReceiveGo(){

			if (shakesmallinstance != null) {
				UnityEngine.Object.Destroy(shakesmallinstance);
			}
			// The snapshot is taken with an empty key and ascending order before anything is
			// applied; it stays set while the compound sequence runs and is cleared in
			// CompoundOver.
			CardManager cardManager = (CardManager)BeanManager.getManagerInstance (typeof(CardManager));

			//记录在本合成前的卡牌集
			GlobalGame.cardMapvalues_OLD = cardManager.getListFromCollection (string.Empty, OrderType.Asc, null, null);

			//是否是合成卡
			bool isCompound = false;
			//获取奖励卡牌
			CardSysBean compoundCard =null;
			// The reward record is keyed by the player's UID; without one, isCompound stays false
			// and the flow goes straight to CompoundOver.
			Bean m_ReceiveBonuceUserBean = (Bean)BeanManager.getManagerInstance(typeof(ShakeBeanManager)).getBeanWithOutNet(GlobalGame.sUID);
			
			if(m_ReceiveBonuceUserBean != null)
			{
				Transform receiveButton = gameObject.transform.FindChild("Button-bonuce");
				// Only a reward type of exactly "card" (case-sensitive Equals) looks up a card,
				// and OpsPara1 then serves as that card's key in CardSysManager.
				if(((ShakeBean)m_ReceiveBonuceUserBean).OpsBonuceType.Equals("card") == true)
				{
					compoundCard = (CardSysBean)BeanManager.getManagerInstance(typeof(CardSysManager)).getBeanWithOutNet(((ShakeBean)m_ReceiveBonuceUserBean).OpsPara1);
					// The decision is made against the snapshot taken just above, that is, the
					// cards held before this reward.
					isCompound = CompoundBasic.getInstance().isCompound(compoundCard,GlobalGame.cardMapvalues_OLD);
				}
			}

			//如果合成对象为空，或不是合成卡
			if(compound == null || isCompound == false)
			{
				// Passing null works because CompoundOver never reads its argument.
				CompoundOver(null);
			}
			//进入合成模块
			else 
			{
				CompoundManage compoundManage = compound.GetComponent<CompoundManage>() as CompoundManage;
				
				// If setManagerPara rejects the card, the compound view is never shown and the
				// claim is sent straight away.
				bool isSetpara = CompoundBasic.getInstance().setManagerPara(compoundManage,compoundCard);
				if(isSetpara == true)
				{
					// The callback is set before StartRun so the sequence can hand control back
					// and trigger the claim when it ends.
					compoundManage.compoundOver = this.CompoundOver;
					compound.SetActive (true);
					compoundManage.StartRun ();
				}
				else {
					CompoundOver(null);
				}
			}
		}

		//合成动画结束，发送领取包
		public void CompoundOver(CompoundManage compoundManage)
		{
			//清空合成前的卡牌集
			GlobalGame.cardMapvalues_OLD = null;

			// When LockWindow returns false, nothing is sent.
			if (LockWindow (sLogicName)) {
				SendServerDele sendServer = new SendServerDele (this.sendToServer);
				// BeginInvoke runs sendToServer on a thread-pool thread with no callback or state,
				// so this method returns without waiting.
				sendServer.BeginInvoke (null, null);
			}

		}

		public override IOData getIOData ()
		{
			// The request carries the value 50 and the claim logic name, tagged as network-sourced
			// logic data.
			return new IOData (50, sLogicName, null)
			{ sourceType = IOSourcetype.sourceType_NET, dataType = IODataType.dataType_Logic
			};
		}

		public override void dealIOData (ButtonPara buttonPara, IOData iodata)
		{
		}

		public void BonuceGo(){

			// Shows the configured objects first, then hides the others.
			setActiveObj ();
			setUnActiveObj ();
		}

		public override void dosthActive ()
		{
			// BonuceGo runs once, one second after activation.
			Invoke ("BonuceGo", 1);
			base.dosthActive ();
		}
	}
}
