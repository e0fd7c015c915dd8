/*
 * Holds one prop owned by a user: its own ID as key, the user ID, the prop key, a start and end
 * time as strings, and a count. It names PropUserBeanManager as its manager.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class PropUserBean : Bean
	{
		private string sId = string.Empty;

		private string sUID = string.Empty;

		private string PropKey = string.Empty;

		private string sTime = string.Empty;

		private string sEndTime = string.Empty;

		/// <summary>
		/// Public, so callers can change the count directly as well as through OpiNums.
		/// </summary>
		public int iNums;

		public string OpsId
		{
			get
			{
				return this.sId;
			}
			set
			{
				this.sId = value;
			}
		}

		public string OpsUID
		{
			get
			{
				return this.sUID;
			}
			set
			{
				this.sUID = value;
			}
		}

		public string OpPropKey
		{
			get
			{
				return this.PropKey;
			}
			set
			{
				this.PropKey = value;
			}
		}

		public string OpsTime
		{
			get
			{
				return this.sTime;
			}
			set
			{
				this.sTime = value;
			}
		}

		public string OpsEndTime
		{
			get
			{
				return this.sEndTime;
			}
			set
			{
				this.sEndTime = value;
			}
		}

		public int OpiNums
		{
			get
			{
				return this.iNums;
			}
			set
			{
				this.iNums = value;
			}
		}

		/// <summary>
		/// The key goes to the base constructor and, through OpsId, into sId, which getKey returns.
		/// </summary>
		public PropUserBean(string sKey) : base(sKey)
		{
			this.OpsId = sKey;
		}

		public override void setKey(string skey)
		{
			this.sId = skey;
		}

		public override string getKey()
		{
			return this.sId;
		}

		public override string getManagerName()
		{
			return "AssemblyCSharp.PropUserBeanManager";
		}
	}
}
