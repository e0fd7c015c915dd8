/*
 * Bean for one item record, keyed by skey. QQFriendSpriteShow uses opsTSub to match the logged-in
 * uid, opsMySub to find the sending friend, OpisGet as the received flag (0 means still
 * collectable), and OpiBeforeDay as the sort field. getManagerName links the bean to
 * QQFriendSpriteManager.
 */
using UnityEngine;

namespace AssemblyCSharp
{
		public class QQFriendSpriteBean:Bean
		{	
				/// <summary>
				/// Field initializers run before the base constructor, so this assignment in the
				/// body is what leaves skey equal to the given key.
				/// </summary>
				public QQFriendSpriteBean (string sKey): base(sKey)
				{
						skey = sKey;
				}
	
				string skey = string.Empty;
				
				public string opskey {
						set {
								skey = value;
						}
						get {
								return skey;
						}
				}

				string sTSub = string.Empty;
		
				public string opsTSub {
						set {
								sTSub = value;
						}
						get {
								return sTSub;
						}
				}
		
				string sMySub = string.Empty;
		
				public string opsMySub {
						set {
								sMySub = value;
						}
						get {
								return sMySub;
						}
				}
				
				int iBeforeDay=0;
				
				public int OpiBeforeDay {
						set {
								iBeforeDay = value;
						}
						get {
								return iBeforeDay;
						}
				}

				int isGet = 0;
				
				public int OpisGet {
						set {
								isGet = value;
						}
						get {
								return isGet;
						}
				}
		
				public override void setKey (string skey)
				{
						this.skey = skey;
				}
		
				public override string getKey ()
				{
						return skey;
				}
				
				public override string getManagerName ()
				{
						
						return "QQFriendSpriteManager";
				}
				
		}
}
