/*
 * Works out what merging a card into one the player already owns will give, and fills a
 * CompoundManage panel with the result. Prices are strings ending in 万 or 亿 and are handled as
 * numbers in 万 units. The star thresholds come from the comma-separated OpCardUpPrice value of the
 * "basicconf" configuration. setManagerPara finds the owned card, adds the two prices with
 * addPrice, turns the total into a star count with PricetoStar and a progress fraction with
 * PriceBit, and reads attack, defense and HP through CardBasic for before and after. When
 * GlobalGame.cardMapvalues_OLD is set, it reads and updates that list instead of the live
 * collection, so repeated calls build on one another.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class CompoundBasic:BeanBasic
	{
		
		/// <summary>
		/// The constructor is private, so the only instance comes from getInstance.
		/// </summary>
		private CompoundBasic ()
		{
		}
		
		public static CompoundBasic instance = null;

		/// <summary>
		/// Creates the shared instance on first use. There is no locking, so this is meant to be
		/// called from the main thread.
		/// </summary>
		public static CompoundBasic getInstance ()
		{
			if (instance == null) {
				instance = new CompoundBasic ();
			}
			return instance;
		}

		/**
		 * @param CompoundManage
		 * @param CardBean
		 * @return 
		 * 设置总共信息
		 */ 
		public bool setManagerPara (CompoundManage compoundManage,CardSysBean cardSys)
		{
			// Returns false for a missing card or a score card, and leaves compoundManage
			// unchanged in both cases.
			if (cardSys == null) {
				return false;		
			}
			if (CardSysBasic.getInstance ().isScoreCard (cardSys)) {
				return false;		
			}
			//面板通用信息
			string sPriceStringConf = ((ConfigureBean)BeanManager.getManagerInstance ("ConfigureManager").getBeanWithOutNet ("basicconf")).OpCardUpPrice;	;
			string[] sPriceConf = sPriceStringConf.Split (',');
			CardManager cardManager = (CardManager)BeanManager.getManagerInstance (typeof(CardManager));
			CardSysManager cardSysManager = (CardSysManager)BeanManager.getManagerInstance (typeof(CardSysManager));
		
			// By default this searches the live card collection, in the order
			// getListFromCollection returns it.
			List<Bean> _value = cardManager.getListFromCollection ();
			bool bcardbookUse = false;
			//取翻卡期间发生变化的信息
			if (GlobalGame.cardMapvalues_OLD != null) {
				// A snapshot list takes priority over the live collection. The upgraded card is
				// written back into it further down, so a later call starts from the upgraded
				// state.
				bcardbookUse = true;
				_value = GlobalGame.cardMapvalues_OLD;
			}
		
			CardBean cardBean = null;
			CardSysBean cardsysBean = null;
			int cardindex = -1;

			//查找所有该卡片的所有举
			for (int i = 0; i<_value.Count; i++) {
				CardBean cardBtmp = (CardBean)_value [i];
				CardSysBean cardsysBtmp = (CardSysBean)cardSysManager.getBeanWithOutNet (cardBtmp.OpsCardID);
				// Matches on the original card ID, not the card ID, so a card at any star level
				// counts. The first match wins.
				if (cardsysBtmp.OpiOriginalCardID.Equals (cardSys.OpiOriginalCardID)) {
					cardBean = cardBtmp;
					cardsysBean = cardsysBtmp;
					cardindex = i;
					break;
				}
			}
			// The player owns no card with this original ID.
			if (cardBean == null) {
				return false;	
			}
			int iStarnum = cardBean.OpiStar;
			string sPrice1 = cardBean.OpsCardPrice;
			// The old price for display has its suffix removed. A 亿 amount is multiplied by 10000
			// so the number is in 万 units. For example, "1.5亿" becomes "15000".
			if(cardBean.OpsCardPrice.IndexOf("万")>=0)
			{
				sPrice1 = sPrice1.Replace("万","");
			}else if(cardBean.OpsCardPrice.IndexOf("亿")>=0)
			{
				sPrice1 = sPrice1.Replace("亿","");
				sPrice1 = (float.Parse(sPrice1)*10000) +"";
			}
			float valuestartnum1 = PriceBit (cardBean.OpsCardPrice, iStarnum);
			string cardattstr = CardBasic.getInstance ().getCardAtt (cardBean) + "";
			string carddefstr = CardBasic.getInstance ().getCardDef (cardBean) + "";
			string cardHpstr = CardBasic.getInstance ().getCardHP (cardBean) + "";
			string animcardIDtmp = cardBean.getKey ();

			//非翻卡期间发生变化的信息
			string cardID2 = cardsysBean.OpsCardID;
			int maxOrmin = 0;
			// MaxOrMin is 1 only for boss cards, and 0 otherwise.
			if (CardSysBasic.getInstance ().isBoss (cardsysBean)) {
				maxOrmin = 1;
			}
			//获取升级后的所有信息
			string allPrice = addPrice (cardBean.OpsCardPrice, cardSys.OpcardPrice);
			string allPrice1 = allPrice;
			if(allPrice.IndexOf("万")>=0)
			{
				allPrice = allPrice.Replace("万","");
			}else if(allPrice.IndexOf("亿")>=0)
			{
				allPrice = allPrice.Replace("亿","");
				allPrice = (float.Parse(allPrice)*10000) +"";
			}
			// The star count is taken from the total price with its suffix still on, because
			// PricetoStar parses the suffix itself.
			int iallStarnum = PricetoStar (allPrice1, cardsysBean);

			float afterBit = PriceBit (allPrice1, iallStarnum);

			// Finds the card ID of the same original card at the new star count. Its stats at the
			// owned card's current level give the after values.
			string cardkey = CardSysBasic.getInstance ().getCardIDBy (iallStarnum, cardSys.OpiOriginalCardID);
		
			CardSysBean cardsysBean1 = (CardSysBean)BeanManager.getManagerInstance (typeof(CardSysManager)).getBeanWithOutNet (cardkey);
			string newattstr = CardBasic.getInstance ().getCardAtt (cardsysBean1, cardBean.OpiLevel) + "";
			string newdefstr = CardBasic.getInstance ().getCardDef (cardsysBean1, cardBean.OpiLevel) + "";
			string newhpstr = CardBasic.getInstance ().getCardHP (cardsysBean1, cardBean.OpiLevel) + "";
			//必须步数
			int bgoStarnum = iallStarnum - iStarnum;
		
			// Writes back only in snapshot mode. The stored price is in 万 units with the 万 suffix
			// added back.
			if (bcardbookUse) {
				cardBean.OpsCardID = cardkey;
				cardBean.OpsCardPrice = allPrice + "万";
				_value [cardindex] = cardBean;
			}

			compoundManage.starnum = iStarnum;
			compoundManage.MyValueOld = sPrice1;
			// The starting progress is held below 1, so a card at the top of its band shows 0.99
			// rather than a full bar.
			if (valuestartnum1 >= 1) {
				valuestartnum1 = 0.99f;
			}
			compoundManage.valueStartNum = valuestartnum1;
			compoundManage.att = cardattstr;
			compoundManage.dif = carddefstr;
			compoundManage.sil = cardHpstr;
			compoundManage.cardID = cardID2;
			compoundManage.MaxOrMin = maxOrmin;
			compoundManage.valueAll = allPrice;
			// The after progress is capped at 1. It can go past 1 when the star count was limited
			// by the card's OpiMaxStar.
			if (afterBit >= 1) {
				afterBit = 1;
			}
			compoundManage.valueOverNum = afterBit;
			compoundManage.newatt = newattstr;
			compoundManage.newdif = newdefstr;
			compoundManage.newsil = newhpstr;
			compoundManage.valueGoNum = bgoStarnum;
			compoundManage.animcardID = cardSys.OpsCardID;
			return true;

		}

		/**
		 * @param String value
		 * @return 
		 * 获取在某一个金币区域内的百
		 */
		public float PriceBit (string price1 , int iStar)
		{
			float priceNum = 0;
			//获取配置信息
			string sPriceStringConf = ((ConfigureBean)BeanManager.getManagerInstance ("ConfigureManager").getBeanWithOutNet ("basicconf")).OpCardUpPrice;	;
			string[] sPriceConf = sPriceStringConf.Split (',');
			// A price with neither suffix counts as 0.
			if (price1.IndexOf ("万") >= 0) {
				priceNum = float.Parse (price1.Replace ("万", ""));
			} else if (price1.IndexOf ("亿") >= 0) {
				priceNum = float.Parse (price1.Replace ("亿", "")) * 10000;
			}
			int temp_need_gold = 0;
			int temp_real_gold = 0;
			if (iStar > 1 && iStar < 6) {
				temp_need_gold = int.Parse (sPriceConf [iStar - 1]) - int.Parse (sPriceConf [iStar - 2]);
				temp_real_gold = int.Parse (sPriceConf [iStar - 2]);
			} else if (iStar == 1) {
				temp_need_gold = int.Parse (sPriceConf [0]);
				temp_real_gold = 0;
			} else if (iStar >= 6) {
				temp_need_gold = int.Parse (sPriceConf [5]) - int.Parse (sPriceConf [4]);
				temp_real_gold = int.Parse (sPriceConf [4]);
			}
			// A star of 0 or below matches no band, so the width is 0 and 0 is returned. A band
			// whose width is zero or negative returns that width instead of dividing.
			if (temp_need_gold > 0) {
				return (priceNum - temp_real_gold) / (temp_need_gold);
			} else {
				return temp_need_gold;
			}
		}
	
		/// <summary>
		/// Returns the total threshold needed to complete the given star, conf[iStar-1]. A star
		/// past the end of the list gets the last entry, and a star of 0 or below gets 0.
		/// </summary>
		public int getTopPrice (int iStar)
		{
			if (iStar <= 0)
				return 0;
		
			string sPriceStringConf = ((ConfigureBean)BeanManager.getManagerInstance ("ConfigureManager").getBeanWithOutNet ("basicconf")).OpCardUpPrice;	;
			string[] sPriceConf = sPriceStringConf.Split (',');
		
			if (iStar - 1 >= sPriceConf.Length)
				return int.Parse (sPriceConf [sPriceConf.Length - 1]);
			else
				return int.Parse (sPriceConf [iStar - 1]);
			
		}
	
		/**
		 * @param String value
		 * @return 
		 * 获取在某一个金币区域内的百
		 */
		public float PriceToFloat (string price1)
		{
			float priceNum = 0;
			if (price1.IndexOf ("万") >= 0) {
				priceNum = float.Parse (price1.Replace ("万", ""));
			} else if (price1.IndexOf ("亿") >= 0) {
				priceNum = float.Parse (price1.Replace ("亿", "")) * 10000;
			}
			return priceNum;
		}

		/**
		 * @param String value
		 * @return 
		 * 金币相加
		 */
		public string addPrice (string price1, string price2)
		{
			float priceNum1 = 0;
			float priceNum2 = 0;
			if (price1.IndexOf ("万") >= 0) {
				priceNum1 = float.Parse (price1.Replace ("万", ""));
			} else if (price1.IndexOf ("亿") >= 0) {
				priceNum1 = float.Parse (price1.Replace ("亿", "")) * 10000;
			}
			if (price2.IndexOf ("万") >= 0) {
				priceNum2 = float.Parse (price2.Replace ("万", ""));
			} else if (price2.IndexOf ("亿") >= 0) {
				priceNum2 = float.Parse (price2.Replace ("亿", "")) * 10000;
			}
			float numAll = priceNum1 + priceNum2;
			if (numAll >= 10000) {
				return (numAll / 10000) + "亿";
			}
			return numAll + "万";
		}
	
		/**
		 * @param String value
		 * @return 
		 * 金币相减
		 */
		public string desPrice (string price1, string price2)
		{
			float priceNum1 = 0;
			float priceNum2 = 0;
			if (price1.IndexOf ("万") >= 0) {
				priceNum1 = float.Parse (price1.Replace ("万", ""));
			} else if (price1.IndexOf ("亿") >= 0) {
				priceNum1 = float.Parse (price1.Replace ("亿", "")) * 10000;
			}
			if (price2.IndexOf ("万") >= 0) {
				priceNum2 = float.Parse (price2.Replace ("万", ""));
			} else if (price2.IndexOf ("亿") >= 0) {
				priceNum2 = float.Parse (price2.Replace ("亿", "")) * 10000;
			}
			float numAll = priceNum1 - priceNum2;
			if (numAll >= 10000) {
				return (numAll / 10000) + "亿";
			}
			return numAll + "万";
		}

		/**
		 * @param String value
		 * @return 
		 * 获取在某一个金币区域内的星星数
		 */
		public int PricetoStar (string price1, CardSysBean syscardBean)
		{
			float priceNum = 0;
			//获取配置信息
			string sPriceStringConf = ((ConfigureBean)BeanManager.getManagerInstance ("ConfigureManager").getBeanWithOutNet ("basicconf")).OpCardUpPrice;	;
			string[] sPriceConf = sPriceStringConf.Split (',');
			// A price that meets or passes every threshold stays at the default of 6, before the
			// cap is applied.
			int iMaxStar = 6;
			if (price1.IndexOf ("万") >= 0) {
				priceNum = float.Parse (price1.Replace ("万", ""));
			} else if (price1.IndexOf ("亿") >= 0) {
				priceNum = float.Parse (price1.Replace ("亿", "")) * 10000;
			}
			//计算当前该显示几个星的父星星对应值
			for (int i = 0; i<sPriceConf.Length; i++) {
				if (priceNum < int.Parse (sPriceConf [i])) {
					iMaxStar = i + 1;
					break;
				}
			}
			if (iMaxStar > syscardBean.OpiMaxStar) {
				iMaxStar = syscardBean.OpiMaxStar;	
			}
			return iMaxStar;
		}
	
		/**
		 * @param iStar
		 * @return 
		 * 获取某一星总共需要的钱数
		 */
		public int StarAllPrice (int iStar)
		{
			//获取配置信息
			string sPriceStringConf = ((ConfigureBean)BeanManager.getManagerInstance ("ConfigureManager").getBeanWithOutNet ("basicconf")).OpCardUpPrice;	;
			string[] sPriceConf = sPriceStringConf.Split (',');
			int temp_need_gold = 0;
			if (iStar > 1 && iStar < 6) {
				temp_need_gold = int.Parse (sPriceConf [iStar - 1]) - int.Parse (sPriceConf [iStar - 2]);
			} else if (iStar == 1) {
				temp_need_gold = int.Parse (sPriceConf [0]);
			} else if (iStar >= 6) {
				temp_need_gold = int.Parse (sPriceConf [5]) - int.Parse (sPriceConf [4]);
			}
			return temp_need_gold;
		}

		/**
		 * @param CardSysBean
		 * @return 
		 * 可以合成的时候
		 */ 
		public bool isCompound (CardSysBean cardSys, List<Bean> value)
		{
			
			if (cardSys == null) {
				return false;		
			}
			if (CardSysBasic.getInstance ().isScoreCard (cardSys)) {
				return false;		
			}

			CardManager cardManager = (CardManager)BeanManager.getManagerInstance (typeof(CardManager));
			CardSysManager cardSysManager = (CardSysManager)BeanManager.getManagerInstance (typeof(CardSysManager));
		
		
			//查找所有该卡片的所有举
			for (int i = 0; i<value.Count; i++) {
				CardBean cardBtmp = (CardBean)value [i];
				CardSysBean cardsysBtmp = (CardSysBean)cardSysManager.getBeanWithOutNet (cardBtmp.OpsCardID);
				if (cardsysBtmp.OpiOriginalCardID.Equals (cardSys.OpiOriginalCardID)) {
					return true;
				}
			}
			return false;
		}
	}
}
