/*
 * Records the player's result on one small session: score, stars, fight count and last time. Its
 * key is the small session ID, and opsBigSessionID decides which group SessionScoreManager files
 * it under.
 */
namespace AssemblyCSharp
{
	public class SessionScoreBean : Bean
	{
		private int iSessionScore;
		private int iSessionStar;
		private int iFightTimes;
		private string sSmallSessionID = string.Empty;
		private string sBigSessionID = string.Empty;
		private string sTime = string.Empty;//最后一次时间
		
		public SessionScoreBean (string sKey) : base (sKey)
		{
			// The constructor and setKey both write the small session ID, so getKey and
			// opsSmallSessionID always agree.
			sSmallSessionID = sKey;
		}
		
		public string opsSmallSessionID {
			get {
				return sSmallSessionID;
			}
			set {
				sSmallSessionID = value;
			}
		}

		public string opsBigSessionID {
			get{
				return sBigSessionID;
			}
			set{
				sBigSessionID = value;
			}
		}
		
		public int OpiSessionScore {
			get{
				return iSessionScore;
			}
			set{
				iSessionScore = value;
			}
		}
		
		public int OpiSessionStar {
			get{
				return iSessionStar;
			}
			set{
				iSessionStar = value;
			}
		}
		
		/// <summary>
		/// SmallSessionBasic.getRestTimeToday reads this as the number of fights already used
		/// against the daily limit.
		/// </summary>
		public int OpiFightTimes {
			get{
				return iFightTimes;
			}
			set{
				iFightTimes = value;
			}
		}

		public string opsTime {
			get{
				return sTime;
			}
			set{
				sTime = value;
			}
		}
		
		public override void setKey (string skey)
		{
			sSmallSessionID = skey;
		}
		
		public override string getKey ()
		{
			return sSmallSessionID;
		}
		
		public override string getManagerName ()
		{
			return "SessionScoreManager";
		}
	}
}
