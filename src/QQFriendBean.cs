/*
 * Friend record keyed by sFriendSub, which the constructor and setKey write and getKey returns. It
 * holds name, image URL, score, rank, round and state, and getManagerName ties it to
 * QQFriendManager.
 */
using UnityEngine;


namespace AssemblyCSharp
{
	public class QQFriendBean:Bean
	{
		/// <summary>
		/// Defaults to 0. QQFriendListShow.fresh only acts when this value is 0.
		/// </summary>
		private int isOff=0;
		private int iState;

		private int iScore;
		private int iTop;
		private int iRound;
		
		private string sFriendSub = string.Empty;
		private string sName = string.Empty;
		private string sImgUrl = string.Empty;
		private string sSmallSessionID = string.Empty;
		
		
		public QQFriendBean(string sKey):base(sKey)
		{
			sFriendSub = sKey;
		}
		
		
		
		public string opsFriendSub
		{
			get{return sFriendSub;}
			set{sFriendSub = value;}
		}	
		public string opsName
		{
			get{return sName;}
			set{sName = value;}
		}
		/// <summary>
		/// The raw value is stored and URLDecode runs on every read. A URL set without any of the
		/// escapes that URLDecode replaces comes back unchanged.
		/// </summary>
		public string opsImgUrl
		{
			get{return QQFriendManager.URLDecode(sImgUrl);}
			set{sImgUrl = value;}
		}	
		
		
		public int OpisOff
		{
			get{return isOff;}
			set{isOff = value;}
		}
		
		public int OpiState
		{
			get{return iState;}
			set{iState = value;}
		}
		
		public int OpiScore
		{
			get{return iScore;}
			set{iScore = value;}
		}	
		public int OpiTop
		{
			get{return iTop;}
			set{iTop = value;}
		}	
		public string OpsSmallSessionID
		{
			get{return sSmallSessionID;}
			set{sSmallSessionID = value;}
		}

		public int OpiRound
		{
			get{return iRound;}
			set{iRound = value;}
		}

		public override void setKey (string skey)
		{
			sFriendSub = skey;
		}
		public override string getKey ()
		{
			return sFriendSub;
		}
		public override string getManagerName ()
		{
			return "QQFriendManager";
		}
	}
}
