/*
 * Fills the bag-capacity purchase dialog when it is enabled. It reads the goods ID and index from
 * the inherited button parameters and looks up the goods, current user and basic configuration
 * beans. It then shows the gem price with the capacity before and after, plus the user's current
 * gems, and caches the price and gem total in public fields.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class BuyBagsInfo:BasicProcess
	{
		public UILabel l_price;
		public UILabel l_totalGold;
		public string sGoodsID;
		public string sIndex;
		public int price;
		public int totalGold;
		
		public BuyBagsInfo ()
		{
		}
		void OnEnable(){
			sGoodsID = (string)buttonPara.getPara("sGoodsID");
			sIndex = (string)buttonPara.getPara("sIndex");
			
			BeanManager beanManager = BeanManager.getManagerInstance("GoodsManager");
			GoodsBean tmpGoodsBean = (GoodsBean)((GoodsManager)beanManager).getBean(sGoodsID,sIndex);
			BeanManager tmpUserBeanManager = BeanManager.getManagerInstance("UserBeanManager");
			UserBean tmpUserBean = (UserBean)tmpUserBeanManager.getBean(GlobalGame.sUID);
			ConfigureBean tmpConfBean = (ConfigureBean)BeanManager.getManagerInstance("ConfigureManager").getBean("basicconf");
			
			int iBeforBags = AssemblyCSharp.BagBasic.getInstance().getTotalBags();
			// Without the configuration bean the after value equals the before value; for example,
			// 30 bags with a basic number of 5 shows 30 extended to 35.
			int iAfterBags = tmpConfBean != null ? iBeforBags + tmpConfBean.OpiBasicNum : iBeforBags;
			if(l_price != null && tmpGoodsBean != null && tmpConfBean != null){
				price = tmpGoodsBean.opiGoldPrice;
				MyDebug.Log("store","goods bean name:" + tmpGoodsBean.opsGoodsName+ " goods bean price:" + tmpGoodsBean.opiGoldPrice);
				l_price.text = tmpGoodsBean.opiGoldPrice.ToString();
				l_price.text = "用" + tmpGoodsBean.opiGoldPrice + "宝石将俱乐部容量从" + iBeforBags +"扩展到" + iAfterBags + "[-]";
			}
			if(l_totalGold != null && tmpUserBean != null){
				totalGold = tmpUserBean.OpiGold;
				l_totalGold.text = "当前拥有宝石：" + tmpUserBean.OpiGold + "[-]";
			}
		}
	}
}
