/*
 * Fills the card purchase dialog on enable. It reads the goods ID and index from the button
 * parameters, looks up the goods bean and the current user bean, and shows the gem price with the
 * goods name and the user's current gems. Both numbers are cached in public fields, and each label
 * is skipped when it or its bean is missing.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class BuyCardInfo:BasicProcess
	{
		public UILabel l_price;
		public UILabel l_totalGold;
		public string sGoodsID;
		public string sIndex;
		public int price;
		public int totalGold;

		public BuyCardInfo ()
		{
		}

		
		void OnEnable(){
			sGoodsID = (string)buttonPara.getPara("sGoodsID");
			sIndex = (string)buttonPara.getPara("sIndex");
			MyDebug.Log("store","sgoodid:" + sGoodsID+ "!!!!!!!!!!!!!!");
			BeanManager beanManager = BeanManager.getManagerInstance("GoodsManager");
			GoodsBean tmpGoodsBean = (GoodsBean)((GoodsManager)beanManager).getBean(sGoodsID,sIndex);
			BeanManager tmpUserBeanManager = BeanManager.getManagerInstance("UserBeanManager");
			UserBean tmpUserBean = (UserBean)tmpUserBeanManager.getBean(GlobalGame.sUID);
			if(l_price != null && tmpGoodsBean != null){
				price = tmpGoodsBean.opiGoldPrice;
				MyDebug.Log("store","goods bean name:" + tmpGoodsBean.opsGoodsName+ " goods bean price:" + tmpGoodsBean.opiGoldPrice);
				l_price.text = tmpGoodsBean.opiGoldPrice.ToString();
				// The trailing [-] closes an NGUI color tag in the label text.
				l_price.text = "用" + tmpGoodsBean.opiGoldPrice +"宝石购买" + tmpGoodsBean.opsGoodsName + "[-]";
			}
			if(l_totalGold != null && tmpUserBean != null){
				totalGold = tmpUserBean.OpiGold;
				l_totalGold.text = "当前拥有宝石：" + tmpUserBean.OpiGold+ "[-]";
			}
		}
	}
}
