/*
 * Holds per-star values, the top level and a starting score, keyed by the star as text.
 * getCardMaxLevel looks an entry up by the star number as a string, for example "3".
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class CardStarEff : Bean
	{
		private int iTopLevel = 0;
	
		public int OpiTopLevel {
			get {
				return iTopLevel;
			}
			set {
				iTopLevel = value;
			}
		}
	
		public int OpiStartScore {
			get {
				return iStartScore;
			}
			set {
				iStartScore = value;
			}
		}
		private int iStartScore = 0;
	
		private string sStar = string.Empty;
	
		public CardStarEff (string sKey)
			: base(sKey)
		{
			this.sStar = sKey;
		}
	
		public override void setKey (string skey)
		{
			sStar = skey;
		}

		public override string getKey ()
		{
			return sStar;
			
		}
	
		public override string getManagerName ()
		{
			return "CardStarEffManager";
		}
	}
}
