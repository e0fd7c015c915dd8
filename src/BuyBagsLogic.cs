/*
 * Click handler for buying goods with gems. If the user lacks gems, it shows the shortfall page;
 * otherwise it fills button parameters and sends a shop request through an asynchronous delegate.
 * The server reply reaches dealIOData, which only sets a flag, and Update picks that flag up on a
 * later frame to show the success notice through the scene camera's Capacity component.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class BuyBagsLogic:SendServerEventProcess
	{

		public string sGoodsID = string.Empty;
		public string sIndex = string.Empty;
		private bool finish = false;

		public BuyBagsLogic()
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
			// Shortfall example: a price of 100 with 60 gems passes 40 as the buymoney value to
			// the activated page.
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
				// The shop logic window is unlocked before sending, whereas BuyCardJurge sends
				// only when its lock call returns true.
				unLockWindow("ShopLogic|shopping");
				SendServerDele tmpServerDele = new SendServerDele(sendToServer);
				// BeginInvoke runs sendToServer asynchronously with no callback, so OnClick
				// returns before any reply.
				tmpServerDele.BeginInvoke(null,null);
			}
		}

		public override void dealIOData(ButtonPara buttonPara,IOData iodata) {
			ServerLogicReturn resultHb = (ServerLogicReturn) iodata.getO();
			// Only a success result sets the flag; any other result leaves the page as it is.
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
