/*
 * Keeps per-session drop settings from tbl_loopsession_drop in the manager's Hashtable, one
 * LoopSessionDropBean per sSmallSessionID. The manager lists the table's five columns for creation
 * and loads all rows once before login if its collection is empty. It maps each row to a bean and
 * names propboomManager as the next manager for table creation. Each bean reports
 * LoopSessionDropManager as its manager name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace AssemblyCSharp
{
    //掉落道具数据的理解
    class LoopSessionDropBean : Bean
    {		//爆 点    先随机取 几张卡 然后取出卡的id和点数 给爆点数据  
			/// <summary>
			/// Card star, draw count and money come from integer columns; sSmallSessionID is the
			/// key and sSpecialID is a text column.
			/// </summary>
			private int iCardStar;	private int iDrawCardNum;	private int iDropMoney;
			private string sSmallSessionID = string.Empty;	private string sSpecialID = string.Empty;
			
			
        /// <summary>
        /// The key passed to the base constructor is also stored in sSmallSessionID, which getKey
        /// returns and setKey replaces.
        /// </summary>
        public LoopSessionDropBean(string sKey) : base(sKey) { sSmallSessionID = sKey; }
        //设置key值（重载函数）
        public override void setKey(string skey) { sSmallSessionID = skey; }
        //得到key值（重载函数）
        public override string getKey() {return sSmallSessionID;}
		
		public int OpiCardStar{get { return iCardStar;}set { iCardStar = value;}}
		/// <summary>
		/// Filled from the column iDropCardNum, which is not the name this property suggests.
		/// </summary>
		public int OpiDrawCardNum{get { return iDrawCardNum;}set { iDrawCardNum = value;}}
		public string OpsSpecialID{get { return sSpecialID;}set { sSpecialID = value;}}
		public int OpiDropMoney{get { return iDropMoney;}set { iDropMoney = value;}}

		 //获得管理者的名称
        public override string getManagerName()
        {
            return "LoopSessionDropManager";
        }
		
		
    }
	
    //掉落道具的关系的操作
    public class LoopSessionDropManager : BeanManager, LoginIMP
    {
        public LoopSessionDropManager()
        {
            sTableName = "tbl_loopsession_drop";
            // Evaluates to "LoopSessionDropManager,sColName".
            sConllectionName = "LoopSessionDropManager"+",sColName";
            iConllectioninitNum = 15;
            collectiontype = typeof(Hashtable);
            initConllection();
        }
	
        public override bool isSystemData() { return true; }
        //重载父类方法
        public bool DosthBeforeLogin()
        {
            // Skips the query when beans are already loaded, and returns true in every case.
            if (size() <= 0)
            {
                DBparameter dbPara = new DBparameter();
                dbPara.tableName = sTableName;
                dbPara.cols = new string[] { "*" };
                initBeanFromTable(dbPara);
            }
            return true;
        }
        //根据数据库查询的结果，创建bean（重载方法）
        public override Bean initBeanBySDR(mySqliteReader sqReader, DBManager2 db2, DBManager2 db3)
        {
            try
            {
                // Any read failure is logged, and null is returned for that row.
                return new LoopSessionDropBean(sqReader.getStr("sSmallSessionID")){OpiCardStar=sqReader.getInt("iCardStar"),OpiDrawCardNum=sqReader.getInt("iDropCardNum"),OpsSpecialID=sqReader.getStr("sSpecialID"),OpiDropMoney=sqReader.getInt("iDropMoney")};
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
                // Matched by index with colType below: sSmallSessionID and sSpecialID are text,
                // and the other three are integers.
                dbPara.cols = new string[] {"sSmallSessionID","iCardStar","iDropCardNum","sSpecialID","iDropMoney"};
                dbPara.colType = new string[] { "text","integer","integer","text","integer" };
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
        	// Table creation moves on to propboomManager.
        	return getManagerInstance("propboomManager");
        }
        //获得本manager负责管理的class名(子类必须重写此方法)
        public override string getBeanName()
        {
            return "AssemblyCSharp.LoopSessionDropBean";
        }
    }
}
