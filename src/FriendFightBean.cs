/*
 * Record for one friend entry, owned by FriendFightManager as getManagerName reports. Its key
 * lives in its own sKey field, separate from opsFriendID, and setKey, getKey and opsKey all share
 * that field. The properties are plain get/set pairs except opsImgUrl, which decodes the stored
 * URL with QQFriendManager.URLDecode on every read.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class FriendFightBean : Bean
    {	
    	private string sKey=string.Empty;
    	private string sSubno=string.Empty;
    	private string sFriendID=string.Empty;
    	private int iFightScore;
    	private int isFriend;
    	private string sSmallSessionID=string.Empty;
    	
    	private string sName=string.Empty;
    	private int iLevel;
    	
    	private string sCardID;
    	private int iCardLevel;
    	private int iScore;
    	private string sCardInfo = string.Empty;
    	
    	private string sImgUrl=string.Empty;

        public FriendFightBean(string sKey)
            : base(sKey)
        {
            // Only the key is set here; opsFriendID stays empty until assigned separately.
            this.sKey = sKey;
        }

    	public string opsKey
    	{
    		get {return sKey;}
    		set {sKey=value;}
    	}
    	
    	public string OpsSubno
    	{
    		get {return sSubno;}
    		set {sSubno=value;}
    	}
    	
    	public string opsFriendID
    	{
    		get {return sFriendID;}
    		set {sFriendID=value;}
    	}
    	
    	public int OpiFightScore
    	{
    		get {return iFightScore;}
    		set {iFightScore=value;}
    	}
    	
    	/// <summary>
    	/// Held as an int rather than a bool.
    	/// </summary>
    	public int opisFriend
    	{
    		get {return isFriend;}
    		set {isFriend=value;}
    	}
    	
    	public int opiLevel
    	{
    		get {return iLevel;}
    		set {iLevel=value;}
    	}
    	
    	public string OpsSmallSessionID
    	{
    		get {return sSmallSessionID;}
    		set {sSmallSessionID=value;}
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
    	
    	public string opsCardInfo {
    		get {
    			return this.sCardInfo;
    		}
    		set {
    			sCardInfo = value;
    		}
    	}
    	
    	public string opsImgUrl
    	{
    		// Stored raw and decoded on each read, so assigning an already-decoded URL would
    		// decode it twice.
    		get {return QQFriendManager.URLDecode(sImgUrl);}
    		set {sImgUrl=value;}
    	}

        /// <summary>
        /// Changes the same field opsKey exposes, leaving opsFriendID unchanged.
        /// </summary>
        public override void setKey(string skey)
        {
            sKey = skey;
        }

        public override string getKey()
        {
            return sKey;
        }

        public override string getManagerName()
        {
            return "FriendFightManager";
        }
    }
}
