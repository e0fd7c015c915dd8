/*
 * Marks that a user has a card. CardIdentifyBasic keys it "cardID|UID", CardIdentifyManager stores
 * it, and the card ID and owner are kept as fields.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class CardIdentify : Bean
	{
		private string sCardID = string.Empty;
		public string sOwnUID = string.Empty;
		
		public string OpsCardID {
			get {
				return sCardID;
			}
			set {
				sCardID = value;
			}
		}
		
		public string OpsOwnUID {
			get {
				return sOwnUID;
			}
			set {
				sOwnUID = value;
			}
		}
		
		public CardIdentify (string sKey)
			: base(sKey)
		{
			ig = sKey;
		}
				
		public override string getManagerName ()
		{
			return "CardIdentifyManager";
		}
	}
}
