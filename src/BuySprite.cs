/*
 * When enabled, finds the goods named in buttonPara under its index path, and the current user,
 * then writes the goods gold price and the user's gold into two optional labels; each label is
 * skipped when it or its bean is missing.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class BuySprite : BasicProcess
	{
		public BuySprite()
		{
			
		}
		public UILabel l_price;
		public UILabel l_totalGold;
		
		void OnEnable()
		{
			string goodsName =  (string)buttonPara.getPara("sGoodsName");
			
			string goodsIndex =  (string)buttonPara.getPara("sGoodsIndex");
			
			
			// getBeanByName returns null when the name or index is empty or unresolved.
			GoodsBean goodsbean = (GoodsBean)((GoodsManager)BeanManager.getManagerInstance("GoodsManager")).getBeanByName(goodsName,goodsIndex);
			UserBean userbean = (UserBean)BeanManager.getManagerInstance("UserBeanManager").getBean(GlobalGame.sUID);
			
			if(l_price != null && goodsbean != null)
			{	
				MyDebug.Log("store", "goods bean name:" + goodsbean.opsGoodsName + " goods bean price:" + goodsbean.opiGoldPrice);
				l_price.text = goodsbean.opiGoldPrice.ToString();
			}
			
			if(l_totalGold != null && userbean != null)
			{
				l_totalGold.text = userbean.OpiGold.ToString();
			}
		}
	}
}
