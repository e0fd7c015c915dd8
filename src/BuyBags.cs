/*
 * When enabled, looks up a goods bean by name and index in the goods manager and writes its gem
 * price into a colored label. It does nothing if the label or the bean is missing.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class BuyBags:MonoBehaviour
	{
		public UILabel l_price;
		public string sGoodsName = string.Empty;
		public string sGoodsIndex=string.Empty;
		public BuyBags ()
		{
		}

		void OnEnable(){
			BeanManager beanManager = BeanManager.getManagerInstance("GoodsManager");
			GoodsBean tmpGoodsBean = (GoodsBean)((GoodsManager)beanManager).getBeanByName(sGoodsName,sGoodsIndex);
			if(l_price != null && tmpGoodsBean != null){
				MyDebug.Log("store","goods bean name:" + tmpGoodsBean.opsGoodsName+ " goods bean price:" + tmpGoodsBean.opiGoldPrice);
				l_price.text = "[921d36]价格：" + tmpGoodsBean.opiGoldPrice.ToString() + "宝石[-]";
			}
		}

	}
}
