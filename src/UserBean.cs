using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// The player's own record, keyed by sUID. The server pushes it (at login and after userLogic,
	/// shop and pay requests); some pages also change it locally and store it again through
	/// putBeanDbByFresh so the HUD refreshes.
	/// </summary>
	public class UserBean : Bean
	{
		private string sUID = string.Empty;

		private string sName = string.Empty;

		/// <summary>
		/// Gems (diamonds), the currency bought with real money.
		/// </summary>
		private int iGold;

		/// <summary>
		/// Coins, earned in fights and spent on merges and items.
		/// </summary>
		private int iMoney;

		/// <summary>
		/// Energy; entering a fight costs some, and it comes back one point per energy timer.
		/// </summary>
		private int iSprite;

		private int iLevel;

		/// <summary>
		/// Total experience; UserBeanBasic.getLevelScore gives the total at which each level starts.
		/// </summary>
		private int iScore;

		/// <summary>
		/// The number shown to the player as "您的ID" (myFriendID).
		/// </summary>
		private int iOnline;

		public string OpsName
		{
			get
			{
				return this.sName;
			}
			set
			{
				this.sName = value;
			}
		}

		public int OpiGold
		{
			get
			{
				return this.iGold;
			}
			set
			{
				this.iGold = value;
			}
		}

		public int OpiMoney
		{
			get
			{
				return this.iMoney;
			}
			set
			{
				this.iMoney = value;
			}
		}

		public int OpiSprite
		{
			get
			{
				return this.iSprite;
			}
			set
			{
				this.iSprite = value;
			}
		}

		public int OpiLevel
		{
			get
			{
				return this.iLevel;
			}
			set
			{
				this.iLevel = value;
			}
		}

		public int OpiScore
		{
			get
			{
				return this.iScore;
			}
			set
			{
				this.iScore = value;
			}
		}

		public int OpiOnline
		{
			get
			{
				return this.iOnline;
			}
			set
			{
				this.iOnline = value;
			}
		}

		public UserBean(string sKey) : base(sKey)
		{
			this.sUID = sKey;
		}

		public override void setKey(string skey)
		{
			this.sUID = skey;
		}

		public override string getKey()
		{
			return this.sUID;
		}

		public override string getManagerName()
		{
			return "AssemblyCSharp.UserBeanManager";
		}
	}
}
