/*
 * Records the user's current big and small session IDs, keyed by user ID. The constructor and
 * setKey write the same sUID field that getKey returns.
 */
namespace AssemblyCSharp
{
	public class UserSession : Bean
	{
		public UserSession(string sKey):base(sKey)
		{
			sUID = sKey;
		}
		
		public override void setKey(string skey)
		{
			sUID = skey;
		}
		public override string getKey()
		{
			return sUID;
		}
		
		public string OpsBigSessionID
		{
			get{
				return sBigSessionID;
			}
			set{
				sBigSessionID = value;
			}
		}
		
		public string OpsSmallSessionID
		{
			get{
				return sSmallSessionID;
			}
			set{
				sSmallSessionID = value;
			}
		}

		private string sUID = string.Empty;
		
		//大关卡id
		private string sBigSessionID = string.Empty;
		
		//小关卡id
		private string sSmallSessionID = string.Empty;
		
		public override string getManagerName ()
		{
			return "UserSessionManager";
		}
	}
}
