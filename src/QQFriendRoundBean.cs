/*
 * Holds one friend's round data as a Bean. The key is sFriendSub: the constructor, setKey, getKey
 * and opsFriendSub all read or write that same field, so the key and opsFriendSub are always the
 * same value. getManagerName links the bean to QQFriendRoundManager.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class QQFriendRoundBean : Bean
	{
		private string sFriendSub = string.Empty;
		public string opsFriendSub {
				set {
						sFriendSub = value;
				}
				get {
						return sFriendSub;
				}
		}
		
		string sName = string.Empty;
		
		public string opsName {
				set {
						sName = value;
				}
				get {
						return sName;
				}
		}



		string sImgUrl = string.Empty;
		public string opsImgUrl {
				set {
						sImgUrl = value;
				}
				// The URL is stored as given and decoded on every read. Callers such as
				// QQFriendRoundManager.putBean therefore see the decoded form, while the field
				// keeps the encoded one.
				get {
						return QQFriendManager.URLDecode (sImgUrl);
				}
		}
		int isOff = 0;
		
		public int OpisOff {
				set {
						isOff = value;
				}
				get {
						return isOff;
				}
		}
		int iState = 0;
		
		public int OpiState {
				set {
						iState = value;
				}
				get {
						return iState;
				}
		}
		int iScore = 0;
		
		public int OpiScore {
				set {
						iScore = value;
				}
				get {
						return iScore;
				}
		}
		int iTop = 0;
		
		public int OpiTop {
				set {
						iTop = value;
				}
				get {
						return iTop;
				}
		}
		int iRound=0;
		
		public int OpiRound {
				set {
						iRound = value;
				}
				get {
						return iRound;
				}
		}
		/// <summary>
		/// Also stores the key in sFriendSub, the field that getKey reads.
		/// </summary>
		public QQFriendRoundBean (string sKey): base(sKey)
		{
				sFriendSub = sKey;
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
				
				return "QQFriendRoundManager";
		}
		

		
	}
}
