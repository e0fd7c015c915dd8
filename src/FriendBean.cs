/*
 * Holds one friend's record as a keyed bean. The friend ID is both the key given to the
 * constructor and the value that setKey and getKey read and write, so setting opsFriendID also
 * changes the key. Each property is a plain get/set pair over a private field, except OpsImgUrl,
 * whose getter returns the URL-decoded form of the stored text.
 */
namespace AssemblyCSharp
{
	public class FriendBean : Bean
	{
		private string sFriendID = string.Empty;

		private string iOnline = string.Empty;

		private string sName = string.Empty;

		private int iFightScore;

        private int iRound;

		private int iLevel;

		/// <summary>
		/// Starts as null, unlike the other string fields, which start empty.
		/// </summary>
		private string sCardID;

		private int iCardLevel;

		private int iScore;

		private int iState;

		private string sFriendSub = string.Empty;

		private string sCardInfo = string.Empty;

		private string sSmallSessionID = string.Empty;

		private int isOff;

		private string sImgUrl = string.Empty;

		/// <summary>
		/// Passes the key to the base bean and also stores it as the friend ID, so getKey returns
		/// it straight away.
		/// </summary>
		public FriendBean(string sKey):base(sKey)
		{
			this.sFriendID = sKey;
		}
		
		public string opsFriendID
		{
			set
			{
				this.sFriendID = value;
			}
			get
			{
				return this.sFriendID;
			}
		}
		
		public string OpiOnline
		{
			set
			{
				this.iOnline = value;
			}
			get
			{
				return this.iOnline;
			}
		}
		
		public int OpiFightScore
		{
			set
			{
				this.iFightScore = value;
			}
			get
			{
				return this.iFightScore;
			}
		}

        public int OpiRound
        {
            set
            {
                this.iRound = value;
            }
            get
            {
                return this.iRound;
            }
        }

		public int opiLevel
		{
			set
			{
				this.iLevel = value;
			}
			get
			{
				return this.iLevel;
			}
		}
		
		public string opsName
		{
			set
			{
				this.sName = value;
			}
			get
			{
				return this.sName;
			}
		}
		
		public string OpsCardID
		{
			set
			{
				this.sCardID = value;
			}
			get
			{
				return this.sCardID;
			}
		}
		
		public int OpiCardLevel
		{
			set
			{
				this.iCardLevel = value;
			}
			get
			{
				return this.iCardLevel;
			}
		}
		
		public int OpiScore
		{
			set
			{
				this.iScore = value;
			}
			get
			{
				return this.iScore;
			}
		}
		
		public int OpiState
		{
			set
			{
				this.iState = value;
			}
			get
			{
				return this.iState;
			}
		}
		
		public int OpisOff
		{
			set
			{
				this.isOff = value;
			}
			get
			{
				return this.isOff;
			}
		}
		
		public string opsFriendSub
		{
			set
			{
				this.sFriendSub = value;
			}
			get
			{
				return this.sFriendSub;
			}
		}

		public string OpsCardInfo
		{
			set
			{
				this.sCardInfo = value;
			}
			get
			{
				return this.sCardInfo;
			}
		}

		public string OpsSmallSessionID
		{
			set
			{
				this.sSmallSessionID = value;
			}
			get
			{
				return this.sSmallSessionID;
			}
		}
		
		/// <summary>
		/// The setter stores the value as given and only the getter decodes it, so an encoded URL
		/// is kept raw and decoded on every read.
		/// </summary>
		public string OpsImgUrl
		{
			set
			{
				this.sImgUrl = value;
			}
			get
			{
				return QQFriendManager.URLDecode(this.sImgUrl);
			} 
		}
		
		public override void setKey(string skey)
		{
			sFriendID = skey;
		}
		
		public override string getKey()
		{
			return this.sFriendID;
		}
		
		/// <summary>
		/// Returns a fixed manager name string for this bean type.
		/// </summary>
		public override string getManagerName()
		{
			return "FriendManager";
		}
	}

}
