/*
 * Records which cards the current user owns, using CardIdentifyManager entries keyed "cardID|UID".
 * addCardIdentify calls isOwnedCard first, so an existing entry is not written again. Both methods
 * ignore a null card.
 */
using UnityEngine;


namespace AssemblyCSharp
{
	public class CardIdentifyBasic : BeanBasic
	{
	  
		protected CardIdentifyBasic()
		{
			
		}
	    
		public static CardIdentifyBasic instance=null;
	    
		public static CardIdentifyBasic getInstance()
		{
		if(instance==null)
		{
		    instance = new CardIdentifyBasic();
		}
	           return instance;
		}	
		
		public bool isOwnedCard (CardSysBean cardSysBean)
		{
		if ((Bean)cardSysBean == null) {
				
		return false;
		}  
		
		// Looks the entry up through getBeanWithOutNet; any entry found counts as owned.
		Bean bean = BeanManager.getManagerInstance ("CardIdentifyManager").getBeanWithOutNet (cardSysBean.OpsCardID+"|"+GlobalGame.sUID);
		if (bean == null) {
			return false;
		}
		return true;
		}	
		
		public void addCardIdentify (CardSysBean cardSysBean)
		{
		if ((Bean)cardSysBean == null) {
				
		return;
		}  
		bool isOwner=isOwnedCard (cardSysBean);
			if(isOwner){
				return;
			}
	
			CardIdentify card = new CardIdentify (cardSysBean.OpsCardID+"|"+GlobalGame.sUID);
				card.OpsCardID = cardSysBean.OpsCardID;
			card.OpsOwnUID = GlobalGame.sUID;

			BeanManager.getManagerInstance ("CardIdentifyManager").putBeanDb (card);
		
		}		
		
	}
}
