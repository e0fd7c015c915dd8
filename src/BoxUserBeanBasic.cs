/*
 * Maps a box or shake reward record to the strings the UI shows: sprite names for the reward icon,
 * its frame and its background, plus a quantity label with a unit. Card rewards use OpsPara1 as
 * the card system key and ask CardSysBasic for the sprite names. Other reward types get fixed
 * names. The shared helper is created on the first getInstance call.
 */
using System;

namespace AssemblyCSharp
{
	/// <summary>
	/// 类说明：箱子配置用户奖励Bean基础数据处理类
	/// </summary> 
	public class BoxUserBeanBasic : BeanBasic
	{
		protected BoxUserBeanBasic ()
		{
		}
		
		public static BoxUserBeanBasic instance = null;

		public static BoxUserBeanBasic getInstance ()
		{
			if (instance == null) {
				instance = new BoxUserBeanBasic ();
			}
			return instance;
		}
		
		/// <summary>
		/// 初始化获取奖励图片
		/// </summary>
		public string getBouncePicName (BoxUserBean boxUserBean)
		{
			// Reward types are matched by exact string, and any type not listed falls back to the
			// money icon.
			if(boxUserBean.OpsBonuceType.Equals("card")){//卡牌
				string cardfigurecode = boxUserBean.OpsPara1;				
				CardSysBean card = (CardSysBean)BeanManager.getManagerInstance (typeof(CardSysManager)).getBeanWithOutNet (cardfigurecode);
				return CardSysBasic.getInstance ().getCardSprite (card);
			}else if(boxUserBean.OpsBonuceType.Equals("money")){//金币
				return "money";
			}else if(boxUserBean.OpsBonuceType.Equals("gold")){//钻石
				return "gold";
			}else if(boxUserBean.OpsBonuceType.Equals("sprite")){//精力
				return "sprite";
			}else if(boxUserBean.OpsBonuceType.Equals("paycard")){//卡券
				return "paycard";
			}
			return "money";
		}
		
		/// <summary>
		/// 初始化获取奖励图片几星级
		/// </summary>
		public string getBouncePicLocName (BoxUserBean boxUserBean)
		{
			if(boxUserBean.OpsBonuceType.Equals("card")){//卡牌
				string cardfigurecode = boxUserBean.OpsPara1;				
				CardSysBean card = (CardSysBean)BeanManager.getManagerInstance (typeof(CardSysManager)).getBeanWithOutNet (cardfigurecode);
				return CardSysBasic.getInstance ().getCardLoc(card);
			}else{
				// Every non-card reward shares the fire frame.
				return "fire";
			}
		}
		
		/// <summary>
		/// 初始化获取奖励图片几星级
		/// </summary>
		public string getBouncePicybkName (BoxUserBean boxUserBean)
		{
			if(boxUserBean.OpsBonuceType.Equals("card")){//卡牌
				string cardfigurecode = boxUserBean.OpsPara1;							
				CardSysBean card = (CardSysBean)BeanManager.getManagerInstance (typeof(CardSysManager)).getBeanWithOutNet (cardfigurecode);
				return CardSysBasic.getInstance ().getCardWK(card);
			}else{
				// A non-card reward gets fire_wk, the same value the ShakeBean overload produces
				// for it.
				return "fire_wk";
			}
		}
		/// <summary>
		/// 初始化获取奖励图片
		/// </summary>
		public string getBouncePicName (ShakeBean shakeBean)
		{
			if(shakeBean.OpsBonuceType.Equals("card")){//卡牌
				string cardfigurecode = shakeBean.OpsPara1;				
				CardSysBean card = (CardSysBean)BeanManager.getManagerInstance (typeof(CardSysManager)).getBeanWithOutNet (cardfigurecode);
				return CardSysBasic.getInstance ().getCardSprite (card);
			}else if(shakeBean.OpsBonuceType.Equals("money")){//金币
				return "money";
			}else if(shakeBean.OpsBonuceType.Equals("gold")){//钻石
				return "gold";
			}else if(shakeBean.OpsBonuceType.Equals("sprite")){//精力
				return "sprite";
			}else if(shakeBean.OpsBonuceType.Equals("paycard")){//卡券
				return "paycard";
			}
			return "money";
		}
		
		/// <summary>
		/// 初始化获取奖励图片几星级
		/// </summary>
		public string getBouncePicLocName (ShakeBean shakeBean)
		{
			if(shakeBean.OpsBonuceType.Equals("card")){//卡牌
				string cardfigurecode = shakeBean.OpsPara1;				
				CardSysBean card = (CardSysBean)BeanManager.getManagerInstance (typeof(CardSysManager)).getBeanWithOutNet (cardfigurecode);
				return CardSysBasic.getInstance ().getCardLoc(card);
			}else{
				return "fire";
			}
		}
		
		/// <summary>
		/// 初始化获取奖励图片几星级
		/// </summary>
		public string getBouncePicybkName (ShakeBean shakeBean)
		{
			// Unlike the BoxUserBean overload, which asks getCardWK for cards, this appends _wk to
			// the frame name, so a non-card shake reward gives fire_wk.
			return getBouncePicLocName(shakeBean) + "_wk";
		}
		
		/// <summary>
		/// 初始化获取奖励数量
		/// </summary>
		public string getBounceNumStr (BoxUserBean boxUserBean)
		{
			if(boxUserBean.OpsBonuceType.Equals("card")){//卡牌
				return boxUserBean.OpiNums + "张";
			}else if(boxUserBean.OpsBonuceType.Equals("money")){//金币
				// Amounts of 10000 or more are shown in units of 10000 using integer division, so
				// 25000 becomes 2 plus the unit and the remainder is dropped.
				if(boxUserBean.OpiNums >= 10000){
					return (boxUserBean.OpiNums/10000) + "万";
				}
				return boxUserBean.OpiNums + "";
			}else if(boxUserBean.OpsBonuceType.Equals("gold")){//钻石
				return boxUserBean.OpiNums + "钻";
			}else if(boxUserBean.OpsBonuceType.Equals("sprite")){//精力
				return boxUserBean.OpiNums + "个";
			}else if(boxUserBean.OpsBonuceType.Equals("paycard")){//卡券
				return boxUserBean.OpiNums + "元";
			}
			// Unknown types show the bare number.
			return boxUserBean.OpiNums + "";
		}
	}
}
