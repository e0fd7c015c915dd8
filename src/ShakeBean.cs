/*
 * Plain data record for one player's shake state, keyed by UID. It holds counts of shakes done and
 * available, plus the reward won: its name, type, two extra parameters and reward ID.
 * getManagerName ties the record back to ShakeBeanManager, which stores these records.
 */
namespace AssemblyCSharp
{
	public class ShakeBean:Bean
	{
		string sUID = string.Empty;
		string sShakeTime =string.Empty;
		int iShakeTime = 0; 
		int iCanShakeTime =0;
		string sAddShakeTime = string.Empty;
		string sShakeBounce = string.Empty;
		string sName = string.Empty;
		int iNums =0;
		string sBonuceType = string.Empty;//获奖类型
		string sPara1 = string.Empty;//备用1
		string sPara2 = string.Empty;//备用2
		int iBonuceID = 0;//奖品的ID
		public ShakeBean (string sKey):base(sKey)
		{
			// The key given to the base is also stored as the UID, so OpsUID starts equal to the
			// lookup key.
			OpsUID =sKey;
		}

		public string OpsUID {
			get { return sUID;}
			set { sUID = value; }
		}
		public string OpsShakeTime {
			get { return sShakeTime;}
			set { sShakeTime = value; }
		}
		public int OpiShakeTime {
			get { return iShakeTime;}
			set { iShakeTime = value; }
		}
		public int OpiCanShakeTime {
			get { return iCanShakeTime;}
			set { iCanShakeTime = value; }
		}
		public string OpsAddShakeTime {
			get { return sAddShakeTime;}
			set { sAddShakeTime = value; }
		}
		public string OpsShakeBounce {
			get { return sShakeBounce;}
			set { sShakeBounce = value; }
		}
		public string OpsName {
			get { return sName;}
			set { sName = value; }
		}
		public int OpiNums {
			get { return iNums;}
			set { iNums = value; }
		}
		
		/// <summary>
		/// When this is "card", ReceiveButton treats OpsPara1 as the card's key.
		/// </summary>
		public string OpsBonuceType {
			get { return sBonuceType;}
			set { sBonuceType = value; }
		}

		public string OpsPara1 {
			get { return sPara1;}
			set { sPara1 = value; }
		}

		public string OpsPara2 {
			get { return sPara2;}
			set { sPara2 = value; }
		}

		/// <summary>
		/// ShakeButton uses this as the wheel slot to stop on, compared against slots 1 to 8.
		/// </summary>
		public int OpiBonuceID{
			get { return iBonuceID;}
			set { iBonuceID = value; }
		}

		/// <summary>
		/// Returned as a full type name string, matching ShakeBeanManager in this namespace.
		/// </summary>
		public override string getManagerName ()
		{
			return "AssemblyCSharp.ShakeBeanManager";
		}
	}
}
