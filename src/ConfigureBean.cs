/*
 * Holds one configuration record, found by key, mostly as plain get/set properties. Others read it
 * by the key "basicconf": the merge price thresholds, invite and share text, and shake limits. The
 * setter for OpsUser_Score_Conf also refreshes a shared static array.
 */
using System;
using System.Xml.XPath;
using System.Security.Cryptography;
using UnityEngine;

namespace AssemblyCSharp
{
	/**
	 * 
	 * 配置信息
	 */
	public class ConfigureBean : Bean
	{

		//配置的key
		private string sConfigureID = string.Empty;
		//钻石设定-最后收益
		private int iTopGetGift = 0;
		//钻石设定-基本的购买数
		private int iBasicNum = 0;
		//好友PK送
		private int iFriendFightMoney = 1000;
		//补给的配置信息10000,14000,18000,20000,50000,100000,500000,1000000,2000000,5000000
		private string sUser_Score_Conf = string.Empty;
		//补给的值
		private int iReload_Gold = 0;

		//客户端版本号
		private string sClientVersion = string.Empty;

		/// <summary>
		/// Database version string, stored as given.
		/// </summary>
		private string sDBVersion = string.Empty;

		/// <summary>
		/// Invite text, which QQInvite sends as the share description.
		/// </summary>
		private string invitewords = string.Empty;

		/// <summary>
		/// Text that QQInviteWithConf uses as the default share description when none is set.
		/// </summary>
		private string showwinwords = string.Empty;

		//晃动阀值
		private string shakeSTDX = "0.0";

		/// <summary>
		/// The shake thresholds for each axis are kept as strings, with a default of "0.0".
		/// </summary>
		private string shakeSTDY = "0.0";

		private string shakeSTDZ = "0.0";

		private int iShakeTimeLimit = 1;

		/// <summary>
		/// Shake limit values, stored as a raw string.
		/// </summary>
		private string sAddShakeLimit = string.Empty;

		// 登录进入游戏赠送次数
		private int iLimit_Enter_Times = 0;
		//连对奖励的金币
		private string iBonuceGold = string.Empty;
		//连对奖励的第一张卡
		private string iBonuceCard1 = string.Empty;
		private string iBonuceCard2 = string.Empty;
		private string iBonuceCard3 = string.Empty;
		private string iBonuceCard4 = string.Empty;
		private string iBonuceCard5 = string.Empty;
		private string iBonuceCard6 = string.Empty;
		private string iBonuceCard7 = string.Empty;
		private string iBonuceCard8 = string.Empty;
	
		/// <summary>
		/// Raw string value, stored and returned unchanged.
		/// </summary>
		private string iRoundLevel = string.Empty;
	

		//合卡的价格配置
		private string CardUpPrice = string.Empty;
		/// <summary>
		/// Merge and card-level settings, kept as raw strings with no parsing here.
		/// </summary>
		private string MERGE_CARD_ADD_SCORE = string.Empty;
		private string CardUpLevelScore = string.Empty;
		private string carddelmoney = string.Empty;

		/// <summary>
		/// Session ID limit, stored as a raw string.
		/// </summary>
		private string sLimitUpSessionID = string.Empty;

		/// <summary>
		/// Text for a test-version tip, stored as given.
		/// </summary>
		private string stestVersionTip = string.Empty;

		/// <summary>
		/// The key is passed to the base constructor and also kept in sConfigureID, which is what
		/// getKey returns.
		/// </summary>
		public ConfigureBean (string sKey) : base (sKey)
		{
			sConfigureID = sKey;
		}
		//key

		public string OpsConfigureID {
			get {
				return sConfigureID; 
			}
			set {
				sConfigureID = value;
			}
		}
		//最后收益

		public int OpiTopGetGift {
			get {
				return iTopGetGift; 
			}
			set {
				iTopGetGift = value;
			}
		}
		//基本的购买数

		public int OpiBasicNum {
			get {
				return iBasicNum; 
			}
			set {
				iBasicNum = value;
			}
		}
		//好友PK送

		public int OpiFriendFightMoney {
			get {
				return iFriendFightMoney; 
			}
			set {
				iFriendFightMoney = value;
			}
		}
		//补给的值

		public int OpiReload_Gold {
			get {
				return iReload_Gold; 
			}
			set {
				iReload_Gold = value;
			}
		}
		//补给的配置信息10000,14000,18000,20000,50000,100000,500000,1000000,2000000,5000000

		public string OpsUser_Score_Conf {
			get {
				return sUser_Score_Conf; 
			}
			set {
				sUser_Score_Conf = value;
				// Each assignment also replaces the shared UserBeanBasic.user_Score_Conf array
				// with the comma-split parts of the new value.
				UserBeanBasic.user_Score_Conf = sUser_Score_Conf.Split (',');
			}
		}
		//客户端版本号

		public string OpsClientVersion {
			get {
				return sClientVersion; 
			}
			set {
				sClientVersion = value;
			}
		}

		public string OpsDBVersion {
			get {
				return sDBVersion; 
			}
			set {
				sDBVersion = value;
			}
		}

		public string Opinvitewords {
			get {
				return invitewords; 
			}
			set {
				invitewords = value;
			}
		}

		public string Opshowwinwords {
			get {
				return showwinwords; 
			}
			set {
				showwinwords = value;
			}
		}
		//晃动阀值

		public string OpshakeSTDX {
			get {
				return shakeSTDX; 
			}
			set {
				shakeSTDX = value;
			}
		}

		public string OpshakeSTDY {
			get {
				return shakeSTDY; 
			}
			set {
				shakeSTDY = value;
			}
		}

		public string OpshakeSTDZ {
			get {
				return shakeSTDZ; 
			}
			set {
				shakeSTDZ = value;
			}
		}

		public int OpiShakeTimeLimit {
			get {
				return iShakeTimeLimit; 
			}
			set {
				iShakeTimeLimit = value;
			}
		}

		public string OpsAddShakeLimit {
			get {
				return sAddShakeLimit; 
			}
			set {
				sAddShakeLimit = value;
			}
		}

		public int OpiLimit_Enter_Times {
			get {
				return iLimit_Enter_Times; 
			}
			set {
				iLimit_Enter_Times = value;
			}
		}

		public string OpiBonuceGold {
			get {
				return iBonuceGold; 
			}
			set {
				iBonuceGold = value;
			}
		}

		public string OpiBonuceCard1 {
			get {
				return iBonuceCard1; 
			}
			set {
				iBonuceCard1 = value;
			}
		}

		public string OpiBonuceCard2 {
			get {
				return iBonuceCard2; 
			}
			set {
				iBonuceCard2 = value;
			}
		}

		public string OpiBonuceCard3 {
			get {
				return iBonuceCard3; 
			}
			set {
				iBonuceCard3 = value;
			}
		}

		public string OpiBonuceCard4 {
			get {
				return iBonuceCard4; 
			}
			set {
				iBonuceCard4 = value;
			}
		}

		public string OpiBonuceCard5 {
			get {
				return iBonuceCard5; 
			}
			set {
				iBonuceCard5 = value;
			}
		}

		public string OpiBonuceCard6 {
			get {
				return iBonuceCard6; 
			}
			set {
				iBonuceCard6 = value;
			}
		}

		public string OpiBonuceCard7 {
			get {
				return iBonuceCard7; 
			}
			set {
				iBonuceCard7 = value;
			}
		}

		public string OpiBonuceCard8 {
			get {
				return iBonuceCard8; 
			}
			set {
				iBonuceCard8 = value;
			}
		}

		public string OpiRoundLevel {
			get {
				return iRoundLevel; 
			}
			set {
				iRoundLevel = value;
			}
		}

		/// <summary>
		/// A comma-separated list of total price thresholds, one per star, in 万 units. PriceBit and
		/// StarAllPrice read up to index 5, so they need at least six entries for stars of 6 or
		/// more.
		/// </summary>
		public string OpCardUpPrice {
			get {
				return CardUpPrice; 
			}
			set {
				CardUpPrice = value;
			}
		}

		public string OpMERGE_CARD_ADD_SCORE {
			get {
				return MERGE_CARD_ADD_SCORE; 
			}
			set {
				MERGE_CARD_ADD_SCORE = value;
			}
		}

		public string OpCardUpLevelScore {
			get {
				return CardUpLevelScore; 
			}
			set {
				CardUpLevelScore = value;
			}
		}

		public string Opcarddelmoney {
			get {
				return carddelmoney; 
			}
			set {
				carddelmoney = value;
			}
		}

		public string OpsLimitUpSessionID {
			get {
				return sLimitUpSessionID; 
			}
			set {
				sLimitUpSessionID = value;
			}	
		}

		public string OptestVersionTip {
			get {
				return stestVersionTip; 
			}
			set {
				stestVersionTip = value;
			}	
		}

		/// <summary>
		/// Changes only the local key, not anything held by the base class.
		/// </summary>
		public override void setKey (string skey)
		{
			sConfigureID = skey;
		}

		public override string getKey ()
		{
			return sConfigureID;
		}

		/// <summary>
		/// Names the manager type that owns this bean.
		/// </summary>
		public override string getManagerName ()
		{
			return "AssemblyCSharp.ConfigureManager";
		}


	}
}
