/*
 * Shake button for the prize wheel. A click is ignored while the accelerometer page is shaking or
 * the page disallows it; otherwise initShakePage is asked to shake. On activation, the reward ID
 * from the player's shake record becomes the stop slot, and the wheel starts slowing toward it.
 * When the round ends, it either shows the winning slot and toggles objects a second later, or
 * reports the page's error string through Capacity.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class ShakeButton:SendServerEventProcess
	{
		public GameObject lockBackGround ;

		public GameObject db_bg ;

		private bool yyy_isabck = true;
		
		public initShakePage initshakepage;

		public GameObject qqnorestshake ;

		public GameObject qqnorestshakeall ;

		private string sLogicName = "ShakeLogic|shake";

		//是否已经打开过提示
		private bool isOpenTips =false;

		public ShakeButton ()
		{
		}
		
		private void Start ()
		{
			base.Start ();
		}

		public override void MyOnClick ()
		{
			// When initshakepage is unassigned, the shaking check is skipped, but the parent's
			// initShakePage is still used below.
			if(initshakepage != null && initshakepage.gameObject.GetComponent<ShakePage>().isShaking == true)
			{
				return ;
			}

			if(!gameObject.transform.parent.GetComponent<initShakePage>().canshake){
					return ;
				}
			gameObject.transform.parent.GetComponent<initShakePage>().shakeDo(null);

		}

		/// <summary>
		/// Dosthbeforeenters the process.
		/// </summary>
		public override string dosthbeforeenter ()
		{
			yyy_isabck = true;
			return string.Empty;
		}

		/// <summary>
		/// 在退出之前要做的事
		/// </summary>
		public override void dosthbeforeexit ()
		{
		}

		public override IOData getIOData ()
		{
			return new IOData (50, sLogicName, null)
				{sourceType = IOSourcetype.sourceType_NET , dataType = IODataType.dataType_Logic
			};
		}

		public override void dosthActive ()
		{
			base.dosthActive ();

			//获取奖品的索引
			int iBonuceID = 1;
			initshakepage.MyendRoundDelegate += this.endRoundDelegate;
			// Without a shake record, the wheel stops on slot 1.
			Bean shakeBean = (Bean)BeanManager.getManagerInstance(typeof(ShakeBeanManager)).getBeanWithOutNet (GlobalGame.sUID);
			if (shakeBean != null) {
				iBonuceID = ((ShakeBean)shakeBean).OpiBonuceID;
			}

			// Set before beginStop so endRoundDelegate reads the same slot back from the page.
			initshakepage.iStopIndex = iBonuceID ;
			initshakepage.beginStop (iBonuceID, 2, 0.5f, 5);
		}

		public void endRoundDelegate ()
		{

			if(this.lockBackGround != null)
				this.lockBackGround.SetActive(false);
			GameObject parent = gameObject.transform.parent.gameObject;
			// An empty error string means the round succeeded.
			if (StringDeal.isNull(transform.parent.GetComponent<initShakePage> ().errstr)) {
				db_bg.SetActive(true);
				int n = parent.GetComponent<initShakePage> ().iStopIndex;
				// Slots are named Button-1 to Button-8; all eight go into pos and posvector, and
				// every slot except n is hidden. Example: n = 3 leaves only Button-3 visible.
				for (int i = 1; i < 9; i++) {//放入大转盘匀速转动的图片集合。
					if (initshakepage != null) {
						initshakepage.pos.Add (parent.transform.FindChild ("Button-" + i).gameObject);
						initshakepage.posvector.Add (parent.transform.FindChild ("Button-" + i).gameObject.transform.localPosition);
					}
					if (i != n) { //特殊处理停留的图片
						parent.transform.FindChild ("Button-" + i).gameObject.SetActive (false);
					}
				}

				// The clip name is built from the slot number, e.g. shake_card3 for slot 3, so
				// each slot needs its own clip.
				parent.transform.FindChild ("Button-" + n).gameObject.animation.Play ("shake_card" + n);

				Invoke ("ShakeGo", 1);
			} else {
				Capacity capacity = ProcessManager.GetComponent<Capacity> ();
				capacity.GetCapacityName ("shake", transform.parent.GetComponent<initShakePage> ().errstr);
			}
		}

		public void ShakeGo(){

			setActiveObj ();
			setUnActiveObj ();
		}
	}
}
