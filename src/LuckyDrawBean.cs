/*
 * Holds one lucky draw option, keyed by sPrizeID, with a times value and a gold value, and names
 * LuckyDrawManager as its manager. LuckyDrawManager loads it from tbl_lucky_draw and stores it
 * there.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class LuckyDrawBean : Bean
	{
		private string sPrizeID = string.Empty;

		private int iTimes;

		private int iGolds;

		public string opsPrizeID
		{
			get
			{
				return this.sPrizeID;
			}
			set
			{
				this.sPrizeID = value;
			}
		}

		public int opiTimes
		{
			get
			{
				return this.iTimes;
			}
			set
			{
				this.iTimes = value;
			}
		}

		public int opiGolds
		{
			get
			{
				return this.iGolds;
			}
			set
			{
				this.iGolds = value;
			}
		}

		public LuckyDrawBean(string sKey) : base(sKey)
		{
			this.sPrizeID = sKey;
		}

		public override void setKey(string skey)
		{
			this.sPrizeID = skey;
		}

		public override string getKey()
		{
			return this.sPrizeID;
		}

		public override string getManagerName()
		{
			return "LuckyDrawManager";
		}
	}
}
