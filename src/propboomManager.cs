/*
 * Stores an attack value and a property string for each small session from tbl_propboom, as
 * propboomBean objects keyed by sSmallSessionID. propboomManager declares the three columns for
 * creation and fills its Hashtable once before login if it is empty. It converts each row to a
 * bean and passes table creation on to PropManage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace AssemblyCSharp
{
    //道具Bean的运作基础
    class propboomBean : Bean
    {	private int iAttack;	private string sSmallSessionID = string.Empty;	private string iProperty = string.Empty;
        /// <summary>
        /// The key is kept in sSmallSessionID, which getKey returns and setKey replaces.
        /// </summary>
        public propboomBean(string sKey) : base(sKey) { sSmallSessionID = sKey; }
        //设置key值（重载函数）
        public override void setKey(string skey) { sSmallSessionID = skey; }
        //得到key值（重载函数）
        public override string getKey() {return sSmallSessionID;}
		
		public int OpiAttack{get { return iAttack;}set { iAttack = value;}}
		public string OpiProperty{get { return iProperty;}set { iProperty = value;}}
        
        //获得管理者的名称
		public override string getManagerName() {return "propboomManager";}        
    }
	
	
    //道具Manager运作的基础
    public class propboomManager : BeanManager, LoginIMP
    {
        public propboomManager()
        {
            sTableName = "tbl_propboom";
            // Evaluates to "propboomManage,sColName", without the final r of the class name.
            sConllectionName = "propboomManage"+",sColName";
            iConllectioninitNum = 15;
            collectiontype = typeof(Hashtable);
            initConllection();
        }
	
        public override bool isSystemData() { return true; }
        //重载父类方法
        public bool DosthBeforeLogin()
        {
            // Reads the table only while the collection is empty, and returns true in every case.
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
                // The columns attack and property fill OpiAttack and OpiProperty; a failed read is
                // logged and null is returned.
                return new propboomBean(sqReader.getStr("sSmallSessionID")){OpiAttack=sqReader.getInt("attack"),OpiProperty=sqReader.getStr("property")};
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
                // Matched by index with colType, so attack is the only integer column.
                dbPara.cols = new string[] {"sSmallSessionID","attack","property"};
                dbPara.colType = new string[] { "text","integer","text"};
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
        	// Table creation continues with the manager registered as PropManage.
        	return getManagerInstance("PropManage");
        }
        //获得本manager负责管理的class名(子类必须重写此方法)
        public override string getBeanName()
        {
            return "AssemblyCSharp.propboomBean";
        }
    }
}
