/*
 * When enabled, reads a goods ID and index path from buttonPara, finds that goods by ID under that
 * path, and fills the price and gold labels with formatted text, also caching both numbers in
 * public fields.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class BuySpriteInfo : BasicProcess
	{
		public BuySpriteInfo()
		{
			
		}
		public UILabel l_price;
		public UILabel l_totalGold;
		
		public string  sGoodsID;
		
		public string  sIndex;
		
		
		/// <summary>
		/// Stays 0 when l_price or the goods bean is missing; totalGold likewise depends on
		/// l_totalGold and the user bean.
		/// </summary>
		public int price = 0;
		
		public int totalGold = 0;
		void OnEnable()
		{


			sGoodsID =  (string)buttonPara.getPara("sGoodsID");
			
			sIndex =  (string)buttonPara.getPara("sIndex");

			MyDebug.Log("store", "sgoodid:" + sGoodsID + "!!!!!!!!!!!!!!");

			GoodsBean goodsbean = (GoodsBean)((GoodsManager)BeanManager.getManagerInstance("GoodsManager")).getBean(sGoodsID,sIndex);
			UserBean userbean = (UserBean)BeanManager.getManagerInstance("UserBeanManager").getBean(GlobalGame.sUID);
			
			if(l_price != null && goodsbean != null)
			{	
				this.price = goodsbean.opiGoldPrice;
				MyDebug.Log("store", "goods bean name:" + goodsbean.opsGoodsName + " goods bean price:" + goodsbean.opiGoldPrice);
				l_price.text = goodsbean.opiGoldPrice.ToString();
				// Replaces the plain price text set just above with a sentence built from the
				// price and goods name, so only this line shows.
				l_price.text =  "用"+goodsbean.opiGoldPrice+"宝石恢复"+goodsbean.opsGoodsName +"[-]"; 
			}
			
			if(l_totalGold != null && userbean != null)
			{
				this.totalGold = userbean.OpiGold;
				l_totalGold.text = "当前拥有宝石：" + userbean.OpiGold+"[-]";
			}
		}
	}
}
