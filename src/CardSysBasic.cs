/*
 * Answers questions about a card from the static card data. Methods that take a user CardBean look
 * up its CardSysBean in CardSysManager by OpsCardID, then use the CardSysBean overload. Stats come
 * from CardAttributeManager by card ID, the top level from CardStarEffManager by star, skills from
 * SkillSysManager, and the needed score from CardScoreManager. Failed lookups on the CardBean
 * paths give "0", an empty string, false or 10000000, depending on the method. One shared instance
 * is created on the first getInstance call.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

namespace AssemblyCSharp
{

	public class CardSysBasic : BeanBasic
	{
	
		protected CardSysBasic ()
		{
			
		}
		public static CardSysBasic instance = null;
	
		public static CardSysBasic getInstance ()
		{
			if (instance == null) {
				instance = new CardSysBasic ();
			}
			return instance;
		}
	
	
		/// <summary>
		/// Returns "0" for a null card or for one whose card ID has no system entry.
		/// </summary>
		public string getCardSprite (CardBean cardBean)
		{
			if ((Bean)cardBean == null) {
				return "0";
			}
			Bean bean = BeanManager.getManagerInstance ("CardSysManager").getBean (cardBean.OpsCardID);
			if (bean == null) {
				return "0";
			}
			return getCardSprite ((CardSysBean)bean);
		
		}
	
		public string getCardSprite (CardSysBean cardSysBean)
		{
	
			return cardSysBean.OpsCardResourceID;
		
		}
	
		public int getINum (CardSysBean cardSysBean)
		{
			// Expects an attribute entry keyed by the card ID; the value is read without a null
			// check.
			CardAttributeBean cab = (CardAttributeBean)((CardAttributeManager)BeanManager.getManagerInstance ("CardAttributeManager")).getBean (cardSysBean.getKey ());
			int iNum = cab.OpiNum;
			return iNum;
		}
		public string cardDropDesc (CardSysBean cardSysBean)
		{
	
		   // Builds a source text for a card. It takes every drop level whose OpiDropPropsID
		   // equals the card ID, then every session drop whose OpiSpecialDrop equals that drop
		   // level's key.
		   CardDropLevelManager cdlm= (CardDropLevelManager)BeanManager.getManagerInstance(typeof(CardDropLevelManager));
		SessionDropManager sdm= (SessionDropManager)BeanManager.getManagerInstance(typeof(SessionDropManager));
		SmallSessionManager ssm= (SmallSessionManager)BeanManager.getManagerInstance(typeof(SmallSessionManager));
		BigSessionManager bsm= (BigSessionManager)BeanManager.getManagerInstance(typeof(BigSessionManager));
		List<Bean> lscdl= cdlm.getListFromCollection(string.Empty, OrderType.Asc, null,null);
		List<Bean> lssd= sdm.getListFromCollection(string.Empty, OrderType.Asc, null,null);
		// Keyed by session drop key, so a session reached through several drop levels is listed
		// once.
		Hashtable sessionTable=new Hashtable();
			for(int i=0;i<lscdl.Count;i++)		
			{
				CardDropLevelBean cdlb=(CardDropLevelBean)lscdl[i] ;
				if(cdlb.OpiDropPropsID.Equals( cardSysBean.OpsCardID))
				{
					
			for(int j=0;j<lssd.Count;j++)
			{
				SessionDropBean sdb= (SessionDropBean)lssd[j];
				if(sdb.OpiSpecialDrop.Equals(cdlb.getKey())){
				if(!sessionTable.ContainsKey(sdb.getKey())){
					sessionTable.Add(sdb.getKey(),sdb);}
				}
			}}}
			string result="可从摇一摇、球星招募";
			if(sessionTable.Count>0){
			// Each session drop key is used as a small session key, and that small session's
			// OpsBigSessionID gives the big session. Each pair adds "big-small" after the fixed
			// opening text. Hashtable key order is not fixed, so the listed order can vary.
			foreach(object sKey in sessionTable.Keys){
				SmallSessionBean ssb= (SmallSessionBean)ssm.getBeanWithOutNet(sKey+string.Empty) ;
				BigSessionBean bsb= (BigSessionBean)bsm.getBeanWithOutNet(ssb.OpsBigSessionID) ;
				result=result+"、"+bsb.OpsName+"-"+ssb.OpsName;
				
			
			}}
			result=result+"获得";
			return result;
		
		}
		public string getCardLoc (CardSysBean cardSysBean)
		{
			// Cuts the text from the first "score" onward, so "firescore" becomes "fire". Types
			// without "score" come back unchanged.
			string position = cardSysBean.OpsCardAttType;
			if (position.IndexOf ("score") > -1) {
				position = position.Substring (0, position.IndexOf ("score"));
			}
			return position;
		
		}
		public string getCardWK (CardSysBean cardSysBean)
		{
			// Adds "_wk" to the location, so "fire" gives "fire_wk".
			string position = getCardLoc (cardSysBean);
			position = position + "_wk";
			return position;
		}
	
		public string getCardLoc (CardBean cardBean)
		{
			if ((Bean)cardBean == null) {
				return "0";
			}
			Bean bean = BeanManager.getManagerInstance ("CardSysManager").getBean (cardBean.OpsCardID);
			if (bean == null) {
				return "0";
			}
			return getCardLoc ((CardSysBean)bean);
		
		}
		public string getCardWK (CardBean cardBean)
		{
			// When the card is missing, getCardLoc returns "0", so this gives "0_wk".
			string position = getCardLoc (cardBean);
			position = position + "_wk";
			return position;
		}
		public string getCardSite (CardBean cardBean)
		{
			if ((Bean)cardBean == null) {
				return "0";
			}
			Bean bean = BeanManager.getManagerInstance ("CardSysManager").getBean (cardBean.OpsCardID);
			if (bean == null) {
				return "0";
			}
			return getCardSite ((CardSysBean)bean);
		
		}
		public string getCardSite (CardSysBean cardSysBean)
		{
		// Maps six exact attack types to position labels. Anything else, including a type with a
		// "score" suffix, gives an empty string.
		string position = cardSysBean.OpsCardAttType;
		if(position.Equals("light")){
			return "门将";	
		}else if(position.Equals("wind")){
			return "中场";	
		}else if(position.Equals("water")){
			return "后腰";	
		}else if(position.Equals("dark")){
			return "边锋";	
		}else if(position.Equals("land")){
			return "后卫";	
		}else if(position.Equals("fire")){
			return "前锋";	
		}
		return string.Empty;	
		}
		public bool isBoss (CardBean cardBean)
		{
			if ((Bean)cardBean == null) {
				return false;
			}

			Bean bean = BeanManager.getManagerInstance ("CardSysManager").getBean (cardBean.OpsCardID);
			if (bean == null) {
				return false;
			}
			return isBoss ((CardSysBean)bean);
		
		}
		public bool isBoss (CardSysBean cardSysBean)
		{
			// A card counts as a boss when its OpsBossPic starts with "boss".
			if (cardSysBean.OpsBossPic.StartsWith ("boss")) {
				return true;
			}
			return false;
		
		}
		/// <summary>
		/// Scans the system cards for the first one with the given star and OpiOriginalCardID. It
		/// returns that card's ID, or an empty string when none match.
		/// </summary>
		public string getCardIDBy (int iStar, string iOriginalID)
	{
		CardSysManager csm=(CardSysManager)BeanManager.getManagerInstance(typeof(CardSysManager));
		foreach(object sKey in csm.keys()){
			
			CardSysBean csb=(CardSysBean)csm.getBeanWithOutNet(sKey+string.Empty);
			if(iStar==csb.OpiStar){
				if(csb.OpiOriginalCardID.Equals(iOriginalID)){
					return csb.OpsCardID;
				}
			}
			
			
		}
		return string.Empty;
	}
		public bool isScoreCard (CardSysBean cardSysBean)
		{
		if ((Bean)cardSysBean == null) {
				
		return false;
		}  
		// Any occurrence of "score" in the attack type counts; this is the same test getCardLoc
		// uses to cut the suffix.
		if (cardSysBean.OpsCardAttType.IndexOf ("score") >= 0) {
				return true;
				
		}
		return false;
		
		}
		public int getCardAtt (CardSysBean cardsysBean)
		{
			CardAttributeBean cab = (CardAttributeBean)((CardAttributeManager)BeanManager.getManagerInstance ("CardAttributeManager")).getBean (cardsysBean.getKey ());
			int iAtt = cab.OpiAttack;
			return iAtt;
		}
		public int getCardUpAtt (CardSysBean cardsysBean)
		{
			CardAttributeBean cab = (CardAttributeBean)((CardAttributeManager)BeanManager.getManagerInstance ("CardAttributeManager")).getBean (cardsysBean.getKey ());
			int iAtt = cab.OpiUpAttack;
			return iAtt;
		}
		public int getCardDef (CardSysBean cardsysBean)
		{
			
			CardAttributeBean cab = (CardAttributeBean)((CardAttributeManager)BeanManager.getManagerInstance ("CardAttributeManager")).getBean (cardsysBean.getKey ());
			int iDef = cab.OpiDefence;
			return iDef;
		}
		public int getCardUpDef (CardSysBean cardsysBean)
		{
			
			CardAttributeBean cab = (CardAttributeBean)((CardAttributeManager)BeanManager.getManagerInstance ("CardAttributeManager")).getBean (cardsysBean.getKey ());
			int iDef = cab.OpiUpDefence;
			return iDef;
		}
		public int getCardHP (CardSysBean cardsysBean)
		{
			CardAttributeBean cab = (CardAttributeBean)((CardAttributeManager)BeanManager.getManagerInstance ("CardAttributeManager")).getBean (cardsysBean.getKey ());
			int iHP = cab.OpiHP;
			return iHP;
		}
		public int getCardUpHP (CardSysBean cardsysBean)
		{
			CardAttributeBean cab = (CardAttributeBean)((CardAttributeManager)BeanManager.getManagerInstance ("CardAttributeManager")).getBean (cardsysBean.getKey ());
			int iHP = cab.OpiUpHP;
			return iHP;
		}
		public int getCardMaxLevel (CardSysBean cardSysBean)
		{
			// The star number is turned into text to match CardStarEff keys. The entry must exist,
			// because it is read without a null check.
			CardStarEff cab = (CardStarEff)((CardStarEffManager)BeanManager.getManagerInstance ("CardStarEffManager")).getBean (cardSysBean.OpiStar + string.Empty);
			
			int iLevel = cab.OpiTopLevel;
			return iLevel;
		}
	
	
		public string getCardSkillName (CardBean cardBean)
		{
			if ((Bean)cardBean == null) {
				return string.Empty;
			}
			// The system lookup is not checked here; the CardSysBean overload returns an empty
			// string for null.
			CardSysBean cardSysBean = (CardSysBean)BeanManager.getManagerInstance ("CardSysManager").getBean (cardBean.OpsCardID);
				
			return getCardSkillName (cardSysBean);
		
		}
		public string getCardSkillName (CardSysBean cardSysBean)
		{
			if ((Bean)cardSysBean == null) {
				return string.Empty;
			}
			
			string skillId = cardSysBean.OpsSkillId;
			
			// A card without a skill ID, or whose skill is not in SkillSysManager, gets an empty
			// skill name.
			if (StringDeal.isNull (skillId)) {
				return string.Empty;
			}
			Bean bean = BeanManager.getManagerInstance ("SkillSysManager").getBean (skillId);
			if (bean == null) {
				return string.Empty;
			}
			
			return ((SkillSysBean)bean).OpsSkillName;
		}
	
		public string getCardSkillIntro (CardBean cardBean)
		{
			if ((Bean)cardBean == null) {
				return string.Empty;
			}
			Bean bean = BeanManager.getManagerInstance ("CardSysManager").getBean (cardBean.OpsCardID);
			if (bean == null) {
				return string.Empty;
			}
			
			string skillId = ((CardSysBean)bean).OpsSkillId;
			
			if (StringDeal.isNull (skillId)) {
				return string.Empty;
			}
			Bean skillBean = BeanManager.getManagerInstance ("SkillSysManager").getBean (skillId);
			if (skillBean == null) {
				return string.Empty;
			}
			
			return ((SkillSysBean)skillBean).OpsSkillIntro;
		}
	
	
		/// <summary>
		/// Returns the score still needed for the next level: the CardScore entry for
		/// "star|level+1" minus the card's current score. A star 2 card at level 4 looks up "2|5";
		/// with 500 needed and 320 held, the result is 180. A missing card, system entry or score
		/// entry gives 10000000.
		/// </summary>
		public int iNeedScore (CardBean cardBean)
		{
			if ((Bean)cardBean == null) {
				return 10000000;
			}
			
			Bean bean = BeanManager.getManagerInstance ("CardSysManager").getBean (cardBean.OpsCardID);
			if (bean == null) {
				return 10000000;
			}
			
			int iStar = ((CardSysBean)bean).OpiStar;
			int iLevel1 = cardBean.OpiLevel + 1;
			Bean scoreBean = BeanManager.getManagerInstance ("CardScoreManager").getBean (iStar + "|" + iLevel1);
			if (scoreBean == null) {
				return 10000000;
			}
			
			return ((CardScore)scoreBean).OpiNeedScore - cardBean.OpiScore;
		}
	}
}
