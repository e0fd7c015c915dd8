/*
 * Describes a fight opponent keyed by user ID. It holds name, subno, the big and small session,
 * card info, round, level and a change time kept as text. The image URL is stored as given and
 * decoded when read.
 */
namespace AssemblyCSharp
{
	public class SessionFightUser : Bean
	{
		public SessionFightUser (string sKey) : base (sKey)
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
		
		public string OpsSubno {
			get {
				return sSubno;
			}
			set {
				sSubno = value;
			}
		}
		
		public string OpsName {
			get {
				return sName;
			}
			set {
				sName = value;
			}
		}
		
		public string OpsBigSessionID {
			get{
				return sBigSessionID;
			}
			set{
				sBigSessionID = value;
			}
		}
		
		public string OpsSmallSessionID {
			get{
				return sSmallSessionID;
			}
			set{
				sSmallSessionID = value;
			}
		}
		
		/// <summary>
		/// Only the getter decodes, so the field keeps the raw text that was set.
		/// </summary>
		public string OpsImgUrl {
			get{
				return QQFriendManager.URLDecode(sImgUrl);
			}
			set{
				sImgUrl = value;
			}
		}
		
		public string OpsCardInfo {
			get{
				return sCardInfo;
			}
			set{
				sCardInfo = value;
			}
		}
		
		/// <summary>
		/// Kept as a string rather than a DateTime, so its format is whatever the caller sets.
		/// </summary>
		public string OpdChangeDataTime {
			get{
				return dChangeDataTime;
			}
			set{
				dChangeDataTime = value;
			}
		}
		
		public int OpiRound {
			get{
				return iRound;
			}
			set{
				iRound = value;
			}
		}

		public int OpiLv {
			get{
				return iLv;
			}
			set{
				iLv = value;
			}
		}

		public override string getManagerName ()
		{
			return "SessionFightUserManager";
		}

		private int iRound;
				
		private int iLv;
		
		private string sUID = string.Empty;
		
		private string sSubno = string.Empty;
		
		private string sName = string.Empty;
		private string sBigSessionID = string.Empty;
		private string sSmallSessionID = string.Empty;
		private string sImgUrl = string.Empty;
		private string sCardInfo = string.Empty;
		
		private string dChangeDataTime = string.Empty;
	}
}
