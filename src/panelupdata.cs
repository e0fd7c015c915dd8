using System;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// The totals of a card-sell panel ("card_sell"): how many cards are picked and the coins they
	/// sell for, shown in "Label-info-sl" as "数量:n/max" and "Label-info-yl" as "金钱:m", the
	/// labels cardsellinit resets.
	/// </summary>
	public class panelupdata : MonoBehaviour
	{
		/// <summary>
		/// The most cards the list beside the panel lets the player pick, shown after the count:
		/// 10 for selling (CardEventSellcs), 5 where CardComposeChoose picks.
		/// </summary>
		public int iMaxNum = 10;

		private int iNum;

		private int iMoney;

		/// <summary>
		/// The lists clear their picks on entry, so the totals start again from 0 too.
		/// </summary>
		void OnEnable()
		{
			this.iNum = 0;
			this.iMoney = 0;
			this.drawLabel();
		}

		/// <summary>
		/// Adds (iSign 1) or takes back (iSign -1) iNums cards, here the card sCardUserID (its
		/// CardManager key), at the sell price of its star from basicconf.carddelmoney. iChildCount,
		/// the child count of the clicked tile, plays no part in the totals.
		/// </summary>
		public void upCardSell(int iNums, int iChildCount, string sCardUserID, int iSign)
		{
			this.iNum = Math.Max(0, this.iNum + iNums * iSign);
			this.iMoney = Math.Max(0, this.iMoney + this.getSellMoney(sCardUserID) * iNums * iSign);
			this.drawLabel();
		}

		/// <summary>
		/// Every pick has been cleared (ComposeQc): the totals go back to 0 and the confirm button
		/// "btn-qd" looks and acts inactive, as CardEventSellcs leaves it with nothing picked.
		/// </summary>
		public void removecard()
		{
			this.iNum = 0;
			this.iMoney = 0;
			this.drawLabel();
			Transform btnQd = gameObject.transform.FindChild("btn-qd");
			if (btnQd != null)
			{
				Transform background = btnQd.FindChild("Background");
				if (background != null)
				{
					background.GetComponent<UISprite>().spriteName = "dib_anj_hui";
				}
				UIButtonScale ub = btnQd.GetComponent<UIButtonScale>();
				if (ub != null)
				{
					ub.enabled = false;
				}
			}
		}

		/// <summary>
		/// The coins one card sells for; 0 when the card or the price list is missing.
		/// </summary>
		private int getSellMoney(string sCardUserID)
		{
			if (StringDeal.isNull(sCardUserID))
			{
				return 0;
			}
			try
			{
				CardBean cardBean = BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(sCardUserID) as CardBean;
				if (cardBean == null)
				{
					return 0;
				}
				return CardBasic.getInstance().getCardSellMoney(cardBean.OpiStar);
			}
			catch (Exception e)
			{
				Debug.LogWarning("panelupdata: no sell price for card " + sCardUserID + ": " + e);
				return 0;
			}
		}

		private void drawLabel()
		{
			Transform count = gameObject.transform.FindChild("Label-info-sl");
			if (count != null)
			{
				count.GetComponent<UILabel>().text = "数量:" + this.iNum + "/" + this.iMaxNum + string.Empty;
			}
			Transform money = gameObject.transform.FindChild("Label-info-yl");
			if (money != null)
			{
				money.GetComponent<UILabel>().text = "金钱:" + this.iMoney + string.Empty;
			}
		}
	}
}
