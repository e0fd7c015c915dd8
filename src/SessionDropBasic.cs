/*
 * Holds per-session drop settings from tbl_session_drop, one SessionDropBean per SmallSessionID.
 * Each bean carries money amounts and ranges, a card level and card count range, a special drop
 * and a drop attribute. SessionDropManager declares the nine columns for creation, loads every row
 * once before login if its collection is empty, and builds a bean for each row. Table creation
 * then continues with CardDropLevelManager. SessionDropBasic has only an empty constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// 关卡掉卡基准
    /// </summary>
    class SessionDropBasic
    {
        public SessionDropBasic()
        { 
        }
    }

    /// <summary>
    /// 关卡掉卡数据模型(跟怪物有关系)
    /// </summary>
    class SessionDropBean : Bean
    {	private int sMoney;	private int sMoneyMax;	private int sMoneyMin;	private int sCardLevel;	private int iCardMax;	private int iCardMin;
        /// <summary>
        /// sSmallSessionID is the key: the constructor and setKey set it, and getKey returns it.
        /// The six int fields above come from integer columns, even where their names carry an s
        /// prefix.
        /// </summary>
        private string sSmallSessionID = string.Empty;	private string iSpecialDrop = string.Empty;	private string sDropAttribute = string.Empty;
        /// <summary>
        /// 自定义构造方法
        /// </summary>
        /// <param name="sKey">由iCardID组成的主键</param>
        public SessionDropBean(string sKey) : base(sKey) { sSmallSessionID = sKey; }
        //设置key值（重载函数）
        public override void setKey(string skey) { sSmallSessionID = skey; }
        //得到key值（重载函数）
        public override string getKey() {return sSmallSessionID;}

		public int OpMoney{get { return sMoney;}set { sMoney = value;}}
		public int OpMoneyMax{get { return sMoneyMax;}set { sMoneyMax = value;}}//目前特指给玩家的最大钱数，以后还可以用到要给怪物钱的地方
		public int OpMoneyMin{get { return sMoneyMin;}set { sMoneyMin = value;}}//目前特指给玩家的最小钱数，以后还可以用到要给怪物钱的地方
		
		public int OpCardLevel{get { return sCardLevel;}set { sCardLevel = value;}}
		public int OpCardMax{get { return iCardMax;}set { iCardMax = value;}}
		public int OpCardMin{get { return iCardMin;}set { iCardMin = value;}}
		
		public string OpiSpecialDrop{get { return iSpecialDrop;}set { iSpecialDrop = value;}}
		public string OpsDropAttribute{get { return sDropAttribute;}set { sDropAttribute = value;}}
		
		//获得管理者的名称
        public override string getManagerName()
        {
            return "SessionDropManager";
        }
    }

    /// <summary>
    /// 关卡掉卡管理者
    /// </summary>
    public class SessionDropManager : BeanManager, LoginIMP
    {
        public SessionDropManager()
        {
            sTableName = "tbl_session_drop";
            // Evaluates to "SessionDropManager,sColName".
            sConllectionName = "SessionDropManager"+",sColName";
            iConllectioninitNum = 15;
            
            // Assigned before initConllection() runs, so that call sees these values.
            collectiontype = typeof(Hashtable);
            initConllection();
        }
		
		public override bool isSystemData() { return true; }
        //重载父类方法
        public bool DosthBeforeLogin()
        {
            // Loads only when nothing is held yet, and returns true whether or not any rows were
            // read.
            if (size() <= 0)
            {
                DBparameter dbPara = new DBparameter();
                dbPara.tableName = sTableName;
                
                dbPara.cols = new string[] { "*" };
                //子类构造Bean对象
                initBeanFromTable(dbPara);
            }
            return true;
        }
        //根据数据库查询的结果，创建bean（重载方法）
        public override Bean initBeanBySDR(mySqliteReader sqReader, DBManager2 db2, DBManager2 db3)
        {
            try
            {
                // Column names here drop the prefixes used by the properties, for example Money
                // fills OpMoney. A read error is logged, and the row gives null.
                return new SessionDropBean(sqReader.getStr("SmallSessionID")){OpMoney=sqReader.getInt("Money"),OpMoneyMax=sqReader.getInt("Moneymax"),OpMoneyMin=sqReader.getInt("Moneymin"),OpCardLevel=sqReader.getInt("CardLevel"),OpCardMax=sqReader.getInt("CardMax"),OpCardMin=sqReader.getInt("CardMin"),OpiSpecialDrop=sqReader.getStr("iSpecialDrop"),OpsDropAttribute=sqReader.getStr("sDropAttribute")};
            }
            catch (Exception e) { Debug.LogException(e); }
            return null;
        }
        //初始化创建数据库的参数（重载方法）
        public override void myCreateTable(System.Collections.Generic.List<DBparameter> dbpara)
        {
            try
            {
                DBparameter dbPara = new DBparameter();
                dbPara.tableName = sTableName;
                // Nine names are matched by index with nine types: SmallSessionID, iSpecialDrop
                // and sDropAttribute are text, and the rest are integers. Adding a column means
                // adding to both arrays at the same position.
                dbPara.cols = new string[] {"SmallSessionID","Money","MoneyMax","MoneyMin","CardLevel","CardMax","CardMin","iSpecialDrop","sDropAttribute"};
                dbPara.colType = new string[] { "text","integer","integer","integer","integer","integer","integer","text","text" };
                dbpara.Add(dbPara);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        //获得下一个创建数据库表的Manager（重载方法）
        public override CreateTableIMP getNextCreateIMP()
        {
        	// The next manager in table creation is CardDropLevelManager.
        	return getManagerInstance("CardDropLevelManager");
        }
        //获得本manager负责管理的class名(子类必须重写此方法)
        public override string getBeanName()
        {
            return "AssemblyCSharp.SessionDropBean";
        }
    }
}
