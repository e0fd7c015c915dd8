/*
 * Record for one pending friend request, owned by FriendConfirmManager as getManagerName reports.
 * The key passed to the constructor doubles as the friend ID, and setKey, getKey and opsFriendID
 * all use that one field, so changing opsFriendID changes the bean's key. The properties are plain
 * get/set pairs except OpsImgUrl, which decodes the stored URL with QQFriendManager.URLDecode on
 * every read.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class FriendConfirmBean : Bean
    {
    	private int iFightScore;
    	private int iRound;
    	private int iState;
    	private int iLevel;

    	private string sCardID;
    	private int iCardLevel;
    	private int iScore;
    	private int isOff;

    	private string sFriendID=string.Empty;
    	/// <summary>
    	/// Held as a string, unlike the int status fields around it.
    	/// </summary>
    	private string iOnline=string.Empty;
    	private string sFriendSub=string.Empty;
    	private string sName=string.Empty;
    	private string sCardInfo = string.Empty;
    	private string sSmallSessionID=string.Empty;
    	private string sImgUrl=string.Empty;

        public FriendConfirmBean(string sKey)
            : base(sKey)
        {
            // The key is stored as the friend ID, which getKey returns.
            this.sFriendID = sKey;
        }

    	public string opsFriendID
    	{
    		get {return sFriendID;}
    		set {sFriendID=value;}
    	}
    	
    	public string OpiOnline
    	{
    		get {return iOnline;}
    		set {iOnline=value;}
    	}
    	
    	public int OpiFightScore
    	{
    		get {return iFightScore;}
    		set {iFightScore=value;}
    	}

    	public int OpiRound
    	{
    		get {return iRound;}
    		set {iRound=value;}
    	}
    	
    	public int OpiState
    	{
    		get {return iState;}
    		set {iState=value;}
    	}
    	
    	public string opsFriendSub
    	{
    		get {return sFriendSub;}
    		set {sFriendSub=value;}
    	}
    	
    	public int opiLevel
    	{
    		get {return iLevel;}
    		set {iLevel=value;}
    	}
    	
    	public string opsName
    	{
    		get {return sName;}
    		set {sName=value;}
    	}

    	public string OpsCardID {
    		get {
    			return this.sCardID;
    		}
    		set {
    			sCardID = value;
    		}
    	}
    	
    	public int OpiCardLevel {
    		get {
    			return this.iCardLevel;
    		}
    		set {
    			iCardLevel = value;
    		}
    	}
    	
    	public int OpiScore {
    		get {
    			return this.iScore;
    		}
    		set {
    			iScore = value;
    		}
    	}

    	public string OpsCardInfo {
    		get {
    			return this.sCardInfo;
    		}
    		set {
    			sCardInfo = value;
    		}
    	}

    	public string OpsSmallSessionID
    	{
    		get {return sSmallSessionID;}
    		set {sSmallSessionID=value;}
    	}

    	public int OpisOff {
    		get {return this.isOff;}
    		set {isOff = value;}
    	}
    	
    	public string OpsImgUrl
    	{
    		// The stored value is decoded on each read, so an already-decoded URL assigned here
    		// would be decoded a second time.
    		get {return QQFriendManager.URLDecode(sImgUrl);}
    		set {sImgUrl=value;}
    	}

        /// <summary>
        /// Replaces the friend ID as well, since the key and the friend ID are the same field.
        /// </summary>
        public override void setKey(string skey)
        {
            sFriendID = skey;
        }

        public override string getKey()
        {
            return sFriendID;
        }

        public override string getManagerName()
        {
            // Must match the name FriendConfirmManager is looked up by elsewhere.
            return "FriendConfirmManager";
        }
    }
}
