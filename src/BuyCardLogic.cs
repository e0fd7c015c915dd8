/*
 * Click handler for buying goods with gems, following the same flow as BuyBagsLogic. A user short
 * of gems gets the shortfall page with the missing amount. Otherwise the goods ID, one unit and
 * the gold buy type go into new button parameters, and a shop request is sent asynchronously. A
 * successful reply sets a flag that Update turns into a purchase notice on a later frame.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class BuyCardLogic:SendServerEventProcess
	{

		public string sGoodsID = string.Empty;
		public string sIndex = string.Empty;
		private bool finish = false;

		public BuyCardLogic()
		{
		}

		void Update(){
			if(finish){
				GameObject.Find("ScenceMainCamera").GetComponent<Capacity>().GetCapacityName("buy","购买成功");
				finish = false;
			}
		}

		void OnClick() {
			BeanManager beanManager = BeanManager.getManagerInstance("GoodsManager");
			GoodsBean tmpBean = (GoodsBean)((GoodsManager)beanManager).getBean(sGoodsID,sIndex);
			BeanManager tmpUserBeanManager = BeanManager.getManagerInstance("UserBeanManager");
			UserBean tmpUserBean = (UserBean)tmpUserBeanManager.getBeanWithOutNet(GlobalGame.sUID);
			// Example: a price of 300 with 250 gems passes 50 as buymoney and switches pages
			// without sending anything.
			if(tmpBean.opiGoldPrice>tmpUserBean.OpiGold){
				sParaKey = new string[]{"buymoney"};
				ParaValue = new string[]{(tmpBean.opiGoldPrice - tmpUserBean.OpiGold) +""};
				setUnActiveObj();
				setActiveObj();
			}else{
				buttonPara = new ButtonPara();
				buttonPara.setPara("sGoodsID",(string)tmpBean.opsGoodsID);
				buttonPara.setPara("iNums",1);
				buttonPara.setPara("sBuyType","gold");
				// The shop window is unlocked first, so this send does not depend on any earlier
				// lock.
				unLockWindow("ShopLogic|shopping");
				SendServerDele tmpServerDele = new SendServerDele(sendToServer);
				tmpServerDele.BeginInvoke(null,null);
			}
		}

		public override void dealIOData(ButtonPara buttonPara,IOData iodata) {
			ServerLogicReturn resultHb = (ServerLogicReturn) iodata.getO();
			// The flag is written by the reply handler and reset in Update after the notice is
			// shown once.
			if(resultHb.getsResult().Equals("success")){
				finish = true;
			}
		}
		
		public override IOData getIOData() {
			IOData iodata = new IOData(50, "ShopLogic|shopping", null);
			iodata.sourceType = IOSourcetype.sourceType_NET;
			iodata.dataType = IODataType.dataType_Logic;
			return iodata;
		}
	}
	
}
