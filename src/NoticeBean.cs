/*
 * Holds one notice's ID, title, full text, pin flag and display order, keyed by sNoticeID and tied
 * to NoticeManager by name.
 */
using UnityEngine;

namespace AssemblyCSharp
{ 
/// <summary>
    /// 公告数据实体
    /// </summary>
    public class NoticeBean : Bean{
    
	    private int iTop=0; //是否置顶 0-否，1- 是，系统通知
	    
	    private int iNoticeOrder = 0;//公告出现的顺序
        /// <summary>
        /// The text fields start as string.Empty, so NoticeBasic.noticeShow skips a notice only if
        /// something sets them to null.
        /// </summary>
        private string sNoticeID = string.Empty; //公告ID信息
        private string sTitle = string.Empty; //公告标题
        private string sIntro = string.Empty; // 公告的详细内容
    
        public NoticeBean(string sKey):base(sKey){
        	sNoticeID = sKey;
        }
    
	    public string opsNoticeID{get { return sNoticeID;}set { sNoticeID = value;}}
	    
	    public string opsTitle{get { return sTitle;}set { sTitle = value;}}
	    
	    public int opIsTop{get { return iTop;}set { iTop = value;}}
	    
	    public int opiNoticeOrder{get { return iNoticeOrder;}set { iNoticeOrder = value;}}

	    public string opsIntro{get { return sIntro;}set { sIntro = value;}}

        /// <summary>
        /// setKey rewrites sNoticeID, so it also changes what opsNoticeID returns.
        /// </summary>
        public override void setKey(string skey) { sNoticeID = skey; }
        public override string getKey() { return sNoticeID; }

	    public override string getManagerName() {  return "NoticeManager";}
    }
}
