/*
 * Computes team totals and per-slot display values from fight slot records. Each CardFight slot
 * holds a user card key. The methods look that key up in CardManager, then pass the CardBean to
 * CardBasic for stats or to CardSysBasic for the sprite. Slot keys have the form
 * "order|UID|teamID", the same form CardFightManager builds when it reads rows. One shared
 * instance is created lazily by getInstance.
 */
using UnityEngine;
using System;

namespace AssemblyCSharp
{
	public class CardFightBasic : BeanBasic
	{
	
		protected CardFightBasic ()
		{
			
		}
		public static CardFightBasic instance = null;
	
		/// <summary>
		/// Lazy singleton without locking: the first call creates the instance and later calls
		/// return it.
		/// </summary>
		public static CardFightBasic getInstance ()
		{
			if (instance == null) {
				instance = new CardFightBasic ();
			}
			return instance;
		}
	
		/// <summary>
		/// Looks up the current user's slot by "sOrder|UID|iTeamID". If the slot exists, only its
		/// card key is replaced. Otherwise a new CardFight is built with the order, the card key,
		/// the card's owner and the team.
		/// </summary>
		public void changeCardFight (CardBean cardbean, string sOrder, int iTeamID)
		{
			Bean bean = BeanManager.getManagerInstance ("CardFightManager").getBean (sOrder + "|" + GlobalGame.sUID + "|" + iTeamID);
			if (bean != null) {
				((CardFight)bean).OpsCardId = cardbean.getKey ();
			} else {
				bean = new CardFight (sOrder + "|" + GlobalGame.sUID + "|" + iTeamID);
				((CardFight)bean).OpsSeq = sOrder;
				((CardFight)bean).OpsCardId = cardbean.getKey ();
				((CardFight)bean).OpsOwnUID = cardbean.OpsOwnUID;
				((CardFight)bean).OpiTeamID = iTeamID;
	
			}
		}
		/// <summary>
		/// Sums HP over all slots. Null slots and slots whose card key is not in CardManager add
		/// nothing. A null array logs an error and gives 0.
		/// </summary>
		public float getAllCardHp (Bean[] cardBean)
		{
			float att = 0;
			if (cardBean == null) {
				Debug.LogError ("error:cardBean is null");
				return 0;
			}
			for (int i = 0; i<cardBean.Length; i++) {
				if (cardBean [i] != null) {
					CardFight slot = (CardFight)cardBean [i];
					Bean bean = BeanManager.getManagerInstance ("CardManager").getBean (slot.OpsCardId);
					if (bean != null) {
						att = att + CardBasic.getInstance ().getCardHP ((CardBean)bean);
					}
				}
			}
			return att;
		}
		/// <summary>
		/// Averages defence only over slots whose card resolves. For example, defences 10 and 20
		/// plus one unresolved slot give 30 / 2 = 15. When no slot resolves the result is 0, so
		/// there is no division by zero.
		/// </summary>
		public float getAllCardDef (Bean[] cardBean)
		{
			float att = 0;
			int count = 0;
			if (cardBean == null) {
				Debug.LogError ("error:cardBean is null");
				return 0;
			}
			for (int i = 0; i<cardBean.Length; i++) {
				if (cardBean [i] != null) {
					CardFight slot = (CardFight)cardBean [i];
					Bean bean = BeanManager.getManagerInstance ("CardManager").getBean (slot.OpsCardId);
					if (bean != null) {
						count = count + 1;
						att = att + CardBasic.getInstance ().getCardDef ((CardBean)bean);
					}
				}
			}
			if (count == 0) {
				return 0;
			}
			return att / count;
		}
		/// <summary>
		/// Adds attack only for cards whose system entry's attack type equals sAttribute exactly,
		/// so "firescore" does not match "fire". Cards with no system entry are skipped.
		/// </summary>
		public float getAttributeAttack (Bean[] cardBean, string sAttribute)
		{
			float att = 0;
			if (cardBean == null) {
				Debug.LogError ("error:cardBean is null");
				return 0;
			}
			for (int i = 0; i<cardBean.Length; i++) {
				if (cardBean [i] != null) {
					CardFight slot = (CardFight)cardBean [i];
					Bean bean = BeanManager.getManagerInstance ("CardManager").getBean (slot.OpsCardId);
					if (bean != null) {
						Bean sysBean = BeanManager.getManagerInstance ("CardSysManager").getBean (((CardBean)bean).OpsCardID);
						if (sysBean == null) {
							continue;
						}
						if (((CardSysBean)sysBean).OpsCardAttType.Equals (sAttribute)) {
							att = att + CardBasic.getInstance ().getCardAtt ((CardBean)bean);
						}
					}
				}
			}
			return att;
		}
		/// <summary>
		/// Returns the card level as text, or "0" when the slot's card key is not found.
		/// </summary>
		public string getCardLevel (CardFight cardFightBean1)
		{
			Bean bean = BeanManager.getManagerInstance ("CardManager").getBean (cardFightBean1.OpsCardId);
			if (bean == null) {
				return "0";
			}
			return ((CardBean)bean).OpiLevel + string.Empty;
		}
		public string getCardSprite (CardFight cardFightBean1)
		{
			Bean bean = BeanManager.getManagerInstance ("CardManager").getBean (cardFightBean1.OpsCardId);
			if (bean == null) {
				return "0";
			}
			return CardSysBasic.getInstance ().getCardSprite ((CardBean)bean);
		}
	
	}
}
