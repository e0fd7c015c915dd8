/*
 * Holds the score needed for one level and star combination, keyed "iLevel|iStar". For level 3 and
 * star 2 the key is "3|2".
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class CardScore : Bean
	{
		private int iLevel = 0;
	
		public int OpiLevel {
			get { return iLevel; }
			set { iLevel = value; }
		}
	
		private int iStar = 0;
	
		public int OpiStar {
			get { return iStar; }
			set { iStar = value; }
		}
	
		private int iNeedScore = 0;
	
		public int OpiNeedScore {
			get { return iNeedScore; }
			set { iNeedScore = value; }
		}
	
		public CardScore (int iLevel, int iStar)
			: base(iLevel + "|" + iStar)
		{
			this.ig = iLevel + "|" + iStar;
	
		}
	
		public override void setKey (string skey)
		{
			ig = skey;
		}

		/// <summary>
		/// The key comes from ig, which the constructor or setKey sets.
		/// </summary>
		public override string getKey ()
		{
			return ig;
			
		}
	
		public override string getManagerName ()
		{
			return "CardScoreManager";
		}
	}
}
