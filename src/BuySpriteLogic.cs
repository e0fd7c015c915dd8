/*
 * Handles a buy button: on click it compares the goods gold price with the user's gold, and either
 * opens the top-up windows with the shortfall or sends a ShopLogic|shopping request on a
 * background delegate. The reply reaches dealIOData, which only sets a flag; Update then shows the
 * success message on the main thread.
 */
using UnityEngine;
using System;
namespace AssemblyCSharp
{
	public class BuySpriteLogic : SendServerEventProcess
	{
		public BuySpriteLogic()
		{
			
		}
		
		public string    sGoodsID = string.Empty;
		
		public string   sIndex = string.Empty;

		bool finish = false;


		void  Update()
		{
			if(finish)
			{
				
				GameObject.Find("ScenceMainCamera").GetComponent<Capacity>().GetCapacityName("buy","购买成功");

				finish = false;
			}
		}
		
		void  OnClick()
		{
			// sGoodsID and sIndex are filled by SpriteListShow when it builds the row holding this
			// button.
			GoodsBean goodsbean = (GoodsBean)((GoodsManager)BeanManager.getManagerInstance("GoodsManager")).getBean(sGoodsID,sIndex);
			UserBean userbean = (UserBean)BeanManager.getManagerInstance("UserBeanManager").getBeanWithOutNet(GlobalGame.sUID);
			
			if(goodsbean.opiGoldPrice > userbean.OpiGold)
			{
				
				this.sParaKey = new string[]{"buymoney"};
				// Example: price 300 with 120 gold passes "180" as the buymoney value.
				this.ParaValue = new string[]{""+(goodsbean.opiGoldPrice-userbean.OpiGold)};
				
				
				setUnActiveObj();
				setActiveObj();
			}
			else
			{
				buttonPara =  new ButtonPara();
				buttonPara.setPara("sGoodsID",goodsbean.opsGoodsID);
				buttonPara.setPara("iNums",1);
				buttonPara.setPara("sBuyType","gold");//金币购买
				this.unLockWindow("ShopLogic|shopping");
				
				SendServerDele	dele = new SendServerDele(sendToServer);
				dele.BeginInvoke(null,null);
			}
		}
		
		
		public override void  dealIOData(ButtonPara	buttonPara,IOData iodata)
		{
			ServerLogicReturn logicR = (ServerLogicReturn)iodata.getO();
			
			if(logicR.getsResult().Equals("success"))
			{
				finish =true;
				
			}
		}
		
		public override IOData getIOData()
		{
			return new IOData(50,"ShopLogic|shopping",null){
				sourceType = IOSourcetype.sourceType_NET,
				dataType = IODataType.dataType_Logic};
		}
		
		
		
		
	}
}
