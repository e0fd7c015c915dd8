/*
 * Holds one friend-search result as a Bean keyed by the friend ID. Each field is reached through
 * an Op-prefixed property. getManagerName ties the bean to FriendSearchManager, which stores it
 * and queues its avatar download. The image URL is stored raw and decoded each time it is read.
 */
namespace AssemblyCSharp
{
    public class FriendSearchBean : Bean
    {
        /// <summary>
        /// This field doubles as the bean key: the constructor, setKey, getKey and opsFriendID all
        /// read or write it, so changing the friend ID changes the key.
        /// </summary>
        string sFriendID = string.Empty;
        string iOnline = string.Empty;
        string sFriendSub = string.Empty;
        string sName = string.Empty;
        /// <summary>
        /// No initializer, so it starts at 0 like the other int fields.
        /// </summary>
        int iFightScore;
        int iState = 0;
        int iRound = 0;
        int iLevel = 0;
        /// <summary>
        /// Starts as null rather than empty, so OpsCardID on a bean that was never filled returns
        /// null.
        /// </summary>
        string sCardID = null;
        int isOff = 0;
        int iCardLevel = 0;
        int iScore = 0;
        string sCardInfo = string.Empty;
        string sSmallSessionID = string.Empty;
        string sImgUrl = string.Empty;

        public FriendSearchBean(string sKey) : base(sKey)
        {
            sFriendID = sKey;
        }
        public string opsFriendID
        {
            set { sFriendID = value; }
            get { return sFriendID; }
        }                           // = 用户好友ID

        public string OpiOnline
        {
            set { iOnline = value; }
            get { return iOnline; }
        }      // 好友自己的ID，用于加好友的时候
        public int OpiFightScore
        {
            set { iFightScore = value; }
            get { return iFightScore; }
        }           // 战斗力
        public int OpiState
        {
            set { iState = value; }
            get { return iState; }
        }             // 是否添加为好友，未加好友状态
        public string opsFriendSub
        {
            set { sFriendSub = value; }
            get { return sFriendSub; }
        }          // QQ的登陆ID

        public int OpiRound
        {
            get { return iRound; }
            set { iRound = value; }
        }                     // circle

        public int opiLevel
        {
            get { return iLevel; }
            set { iLevel = value; }
        }                   // 等级

        public string opsName
        {
            get { return sName; }
            set { sName = value; }
        }                    // 名字

        public string OpsCardID
        {
            get { return sCardID; }
            set { sCardID = value; }
        }                 // = cardTable

        public int OpisOff
        {
            get { return isOff; }
            set { isOff = value; }
        }

        public int OpiCardLevel
        {
            get { return iCardLevel; }
            set { iCardLevel = value; }
        }               // 最强卡等级

        public int OpiScore
        {
            get { return iScore; }
            set { iScore = value; }
        }                 // 积分用来计算战胜了我百分之几的用户

        public string OpsCardInfo
        {
            get { return sCardInfo; }
            set { sCardInfo = value; }
        }

        public string OpsSmallSessionID
        {
            get { return sSmallSessionID; }
            set { sSmallSessionID = value; }
        }//级别开放

        /// <summary>
        /// The setter keeps the raw value, but the getter runs QQFriendManager.URLDecode on every
        /// read, so all callers, FriendSearchManager.putBean included, see the decoded URL.
        /// </summary>
        public string OpsImgUrl
        {
            get { return QQFriendManager.URLDecode(sImgUrl); }
            set { sImgUrl = value; }
        }

        public override void setKey(string skey)
        {
            sFriendID = skey;
        }

        public override string getKey()
        {
            return sFriendID;
        }

        /// <summary>
        /// The returned string matches FriendSearchManager's class name, which is what ties this
        /// bean to that manager.
        /// </summary>
        public override string getManagerName()
        {
            return "FriendSearchManager";
        }        

    }
}
