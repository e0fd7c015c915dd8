/*
 * Holds one login prize row, with its ID as key, a foreign ID, a name and a count, and names
 * LoginPrizeManager as its manager. LoginPrizeManager fills it from tbl_login_prize and writes it
 * back there.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class LoginPrizeBean : Bean
	{
		private string sPrizeID = string.Empty;

		private string sForeignID = string.Empty;

		private string sPrizeName = string.Empty;

		private int iPriceNum;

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

		public string opsForeignID
		{
			get
			{
				return this.sForeignID;
			}
			set
			{
				this.sForeignID = value;
			}
		}

		public string opsPrizeName
		{
			get
			{
				return this.sPrizeName;
			}
			set
			{
				this.sPrizeName = value;
			}
		}

		public int opiPriceNum
		{
			get
			{
				return this.iPriceNum;
			}
			set
			{
				this.iPriceNum = value;
			}
		}

		/// <summary>
		/// The key given to the base constructor is also kept in sPrizeID, which setKey and getKey
		/// write and read.
		/// </summary>
		public LoginPrizeBean(string sKey) : base(sKey)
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
			return "LoginPrizeManager";
		}
	}
}
