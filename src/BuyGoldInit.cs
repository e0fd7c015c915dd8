/*
 * On enable, reads the diamond shortfall from buttonPara, defaulting to 100. It shows the
 * shortfall and its price on Label-info and passes it to the PayUptoServer on btn-gm.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class BuyGoldInit : BasicProcess
	{
		private string buymoney = string.Empty;
		
		private void Start()
		{
			base.Start();
		}

		public void OnEnable()
		{
			base.OnEnable();
			this.dosthbeforeenter();
		}

		public override string dosthbeforeenter()
		{
			if (this.buttonPara == null)
			{
				this.buymoney = "100";
			}
			else
			{
				this.buymoney = string.Concat(this.buttonPara.getPara("buymoney"));
				if (StringDeal.isNull(this.buymoney))
				{
					this.buymoney = "100";
				}
			}
			// The price is the count divided by 10, so "100" shows 10. A non-numeric count makes
			// int.Parse throw.
			base.gameObject.transform.FindChild("Label-info").GetComponent<UILabel>().text = "    亲！钻石还缺" + this.buymoney + "个,需充值" + (float)int.Parse(this.buymoney) / 10f + "元(钻石0.1元/个),快去充值吧!";
			base.gameObject.transform.FindChild("btn-gm").GetComponent<PayUptoServer>().ParaValue[0] = this.buymoney;
			return string.Empty;
		}
	}
}
