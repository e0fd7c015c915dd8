/*
 * Holds one friend prize entry: the friend ID, name, levels, fight score, rounds, score and bonus
 * money. The constructor, setKey and opsFriendID all write the same sFriendID field, so the bean
 * key and the friend ID always match. getManagerName ties these beans to FriendPrizeManager.
 */
namespace AssemblyCSharp
{
		//好友信息类。
		public class FriendPrizeBean : Bean
		{
				public FriendPrizeBean (string sKey) : base (sKey)
				{
						sFriendID = sKey;
				}
				
				string sFriendID = string.Empty;
				public string opsFriendID {
						set{ 
								sFriendID = value;
						}
						get {
								return sFriendID;
						}
				}
				int iFightScore=0;
				public int OpiFightScore {
					set{
							iFightScore = value;
						}

					get {
							return iFightScore;
					}
				}

				int iRound=0;
				public int OpiRound {
					set{
							iRound = value;
					}
					get {
							return iRound;
					}
				}
              
                int iLevel = 0;
				public int  opiLevel {
						set {
								iLevel = value;
						} 
						get {
								return iLevel;
						} 
				}
				string sName = string.Empty;
				public string  opsName {
						set {
								sName = value;
						} 
						get {
								return sName;
						} 
				}
				/// <summary>
				/// Unlike the other string fields, sCardID has no initializer, so OpsCardID is null
				/// until it is set.
				/// </summary>
				string sCardID;
				public string OpsCardID {
						set {
								sCardID = value;
						} 
						get {
								return sCardID;
						} 
				}
				int iCardLevel = 0;
				public int OpiCardLevel {
						set {
								iCardLevel = value;
						} 
						get {
								return iCardLevel;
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
	
				/// <summary>
				/// FriendPrizeListShow sorts by this value and shows it on each row's prize button.
				/// </summary>
				int iAddMoney = 0;
				public int OpiAddMoney {
						set{
								iAddMoney = value;
						}
						get{
								return iAddMoney;
						}
				}
		
					public override void setKey (string skey)
						{
								sFriendID = skey;
						}
		        
					public override string getKey ()
						{
								return sFriendID;
						}

					public override string getManagerName ()
						{
								return "FriendPrizeManager";
						}
		} 
}
