/*
 * Tracks endless-mode progress for one user, keyed by user ID, holding a round and a maximum
 * round. UserEndlessSessionManager manages it.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class UserEndlessSession : Bean
	{
		private int iRound;

		private int iMaxRound;

		private string sUID = string.Empty;
		
		public UserEndlessSession (string sKey) : base (sKey)
		{
			sUID = sKey;
		}

		public override void setKey (string skey)
		{
			sUID = skey;
		}
		
		public override string getKey ()
		{
			return sUID;
		}

		public int OpiRound {
			get{
				return iRound;
			}
			set{
				iRound = value;
			}
		}

		public int OpiMaxRound {
			get{
				return iMaxRound;
			}
			set{
				iMaxRound = value;
			}
		}

		public override string getManagerName ()
		{
			return "UserEndlessSessionManager";
		}

	}
}
