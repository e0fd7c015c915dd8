/*
 * A click takes the first card in the OpiStar and OpiLevel ordering, locks the window under
 * YDLogic|endYD and sends fight seq 1, the card's key, ydname 2 and its card system id through an
 * asynchronous BeginInvoke. dealIOData only logs a non-success result. getIOData builds the
 * request from key.
 */
using UnityEngine;
using System.Collections.Generic;


namespace AssemblyCSharp
{
	public class ydxuanxing : SendServerEventProcess
	{
		// 发送的key
		public string key = string.Empty;
		public string popName = string.Empty;
		public string popDetial = string.Empty;
		private ClickCardDelegate clickCardDelegate;
		public bool canClick = true;
		private void Start ()
		{
			base.Start ();
		}
		
		public void addClickCard (ClickCardDelegate clickCardDelegate)
		{
			// += combines delegates, so each registration is kept and all of them are invoked
			// together.
			this.clickCardDelegate += clickCardDelegate;
		}

		private void OnClick ()
		{
            // 选择夜店球员
			CardManager cardManager = (CardManager)BeanManager.getManagerInstance ("CardManager");
			OrderType[] orderTypes = null;
			orderTypes = new OrderType[2];
			List<Bean> mybeanlist = cardManager.getListFromCollection (new string[]{"OpiStar","OpiLevel"}, orderTypes, null);
			// Set before LockWindow and the send because getIOData reads this key for the request.
			key = "YDLogic|endYD";
			if (this.LockWindow (key)) {
				this.sParaKey = new string[] {
					"sCardFightSeq",
					"sChooseCardID",
					"ydname",
					"cardsysid"
				};
				
				// Index 0 of the ordered list is the chosen card; its key and its OpsCardID fill
				// the second and fourth values.
				this.ParaValue = new string[] {
					"1",
					mybeanlist[0].getKey(),
					"2",
					((CardBean)mybeanlist[0]).OpsCardID
				};
				
				cardManager.removeBean ("-1");
				SendServerDele sendToServerDele = new SendServerDele (this.sendToServer);
				sendToServerDele.BeginInvoke (null, null);
			}
		}
		
		public override void dosthActive ()
		{
			base.dosthActive ();
			setUnActiveObj ();
			setActiveObj();
		}

		public override void dealIOData(ButtonPara buttonPara, IOData iodata)
		{
			ServerLogicReturn ret = (ServerLogicReturn)iodata.getO();
			if (ret.getsResult().Equals("success"))
			{
			}
			else
			{
				Debug.LogError("fight no");
			}
		}
		
		public override IOData getIOData ()
		{
			IOData ret = new IOData(50, key, null);
			ret.sourceType = IOSourcetype.sourceType_NET;
			ret.dataType = IODataType.dataType_Logic;
			return ret;
		}
	}
}
