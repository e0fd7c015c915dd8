/*
 * Handles the draw-again button on the card result page. A click is ignored until the parent
 * DrowChouCard allows it. The button then either shows the NoGold objects with the shortfall or
 * snapshots the owned cards and sends a shop request. iNeedGold is set per draw type by
 * DrowChouCard. In the guided flow, marked by isYD as the eighth parameter key, gems are deducted
 * and the drawn card is added locally. dosthActive then passes the drawn card on.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class BuyCardJurge:SendServerEventProcess
	{
		public GameObject[] NoGold;
		public int iNeedGold = 260;

		private string sLogicName = "ShopLogic|shopping";

		private string sGetCard = string.Empty;
		private string sYD = string.Empty;
		public BuyCardJurge ()
		{
		}

		void Start(){
			base.Start();
		}

		public override void MyOnClick ()
		{
			if(transform.parent.GetComponent<DrowChouCard>() != null){
				if(!transform.parent.GetComponent<DrowChouCard>().canClick){
					return;	
				}
			}
			base.MyOnClick ();
			UserBean tmpUserBean = (UserBean)BeanManager.getManagerInstance(typeof(UserBeanManager)).getBeanWithOutNet(GlobalGame.sUID);
			// The total is read before any local deduction below, so the shortage check uses the
			// original amount.
			int iTotalGold = tmpUserBean.OpiGold;
			if(buttonPara != null){
				sYD = buttonPara.getPara("isYD") + "";
			}

			bool isUseYD = true;
			// isYD must sit at index 7. With this key the gem check is skipped, a fixed 260 is
			// subtracted and the user bean is stored locally with the add type.
			if(sParaKey!=null && sParaKey.Length>=8 && sParaKey[7].Equals("isYD")){
				isUseYD = false;
				tmpUserBean.OpiGold  = tmpUserBean.OpiGold - 260;
				tmpUserBean.setDoType(Bean_Do_Type.add);
				BeanManager.getManagerInstance(typeof(UserBeanManager)).putBeanDbByFresh(tmpUserBean);
			}

			if(isUseYD && iTotalGold < iNeedGold){
				for(int i=0;i<sParaKey.Length;i++){
					if(sParaKey[i].Equals("buymoney")){
						// Example: needing 2600 with 1000 gems writes 1600 into the buymoney
						// value.
						ParaValue[i] = (iNeedGold - iTotalGold) + "";
						break;
					}
				}
				ActiveGameObject = NoGold;
				setActiveObj();
			}else{
				CardManager cardBeanManager = (CardManager)BeanManager.getManagerInstance(typeof(CardManager));
				// DrowChouCard checks newly drawn cards against this snapshot for compounds and
				// sets it to null once it finishes.
				GlobalGame.cardMapvalues_OLD = cardBeanManager.getListFromCollection("",OrderType.Asc,null,null);
				// The request is sent only when LockWindow returns true.
				if(LockWindow(sLogicName)){
					SendServerDele tmpServerDele = new SendServerDele(sendToServer);
					tmpServerDele.BeginInvoke(null,null);
				}
			}
		}
		
		public override IOData getIOData ()
		{
			IOData tmpIOData = new IOData(50, sLogicName, null);
			tmpIOData.sourceType = IOSourcetype.sourceType_NET;
			tmpIOData.dataType = IODataType.dataType_Logic;
			return tmpIOData;
		}
		public override void dealIOData (ButtonPara buttonPara, IOData iodata)
		{
			IOData tmp=iodata as IOData;
			ServerLogicReturn returnBean = (ServerLogicReturn) tmp.getO();
			if(returnBean!=null)
			{
				if("success".Equals(returnBean.getsResult()))
				{
					sGetCard = tmp.getbuttonPara().getPara("resultinfo") + "";
					if(sParaKey!=null && sParaKey.Length>=8 && sParaKey[7].Equals("isYD")){
						CardSysBean tmpBean = (CardSysBean)BeanManager.getManagerInstance(typeof(CardSysManager)).getBeanWithOutNet(sGetCard);
						// A local card bean keyed -1, at level 1 with zero score, is built from
						// the system card and stored with the add type.
						CardBean _cardBean = new CardBean("-1");
						_cardBean.OpiLevel = 1;
						_cardBean.OpiScore = 0;
						_cardBean.OpsCardID = sGetCard;
						_cardBean.OpsCardPrice = tmpBean.OpcardPrice;
						_cardBean.OpsOwnUID = GlobalGame.sUID;
						_cardBean.setDoType(Bean_Do_Type.add);
						BeanManager.getManagerInstance(typeof(CardManager)).putBeanDbByFresh(_cardBean);
					}
				}
			}
		}
		public override void dosthActive ()
		{
			base.dosthActive ();
			if(!StringDeal.isNull(sGetCard)){
				// Only the sGetCard slot is replaced; the other values keep what DrowChouCard
				// copied in.
				for(int i=0;i<sParaKey.Length;i++){
					if(sParaKey[i].Equals("sGetCard")){
						ParaValue[i] = sGetCard;
						break;
					}
				}
				setActiveObj();
				setUnActiveObj();
			}
		}
	}
	
}
