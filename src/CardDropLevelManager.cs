/*
 * Loads per-level card drop rows from the SQLite table tbl_card_level into beans that the manager
 * keeps in a Hashtable. CardDropLevelManager declares the table's five columns for creation and
 * loads every row once before login if its collection is still empty. It turns each reader row
 * into a CardDropLevelBean keyed by iSpecialDrop, and names LoopSessionDropManager as the next
 * manager for table creation. CardDropLevelBasic has no members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// 关卡掉卡概率基础
    /// </summary>
    class CardDropLevelBasic
    {
    }

    /// <summary>
    /// 关卡掉卡概率数据模型
    /// </summary>
    class CardDropLevelBean : Bean
    {	//-----------------

		 /// <summary>
		 /// Read from the integer column iMorB and exposed through OpiMorB; it is the only non-text
		 /// field of this bean.
		 /// </summary>
		 private int iMorB;	//-----------------
		
			/// <summary>
			/// Holds the key: the constructor and setKey both write it and getKey returns it, so
			/// calling setKey changes the bean's key.
			/// </summary>
			private string iSpecialDrop = string.Empty;	//掉卡ID
            private string iDropPropsID = string.Empty;	//特殊道具掉落
            private string sDropProbability = string.Empty;	//道具掉落概率
            private string iDropNum = string.Empty;	//道具掉落数量

        /// <summary>
        /// 自定义构造方法
        /// </summary>
        /// <param name="sKey">由iCardID组成的主键</param>
        public CardDropLevelBean(string sKey) : base(sKey) { iSpecialDrop = sKey; ig=sKey;}
        //设置key值（重载函数）
        public override void setKey(string skey) { iSpecialDrop = skey; }
        //得到key值（重载函数）
        public override string getKey() {return iSpecialDrop;}
        
        
        
        public string OpiDropPropsID{get { return iDropPropsID;}set { iDropPropsID = value;}}
        public string OpsDropProbability{get { return sDropProbability;}set { sDropProbability = value;}}
        public string OpiDropNum{get { return iDropNum;}set { iDropNum = value;}}
		//-----------------
		 public int OpiMorB{get { return iMorB;}set { iMorB = value;}}
        //-----------------
    }

    /// <summary>
    /// 卡片掉落的关卡概率管理者
    /// </summary>
    public class CardDropLevelManager : BeanManager, LoginIMP
    {
        public CardDropLevelManager()
        {
            sTableName = "tbl_card_level";
            // Evaluates to "CardDropLevelManager,sColName".
            sConllectionName = "CardDropLevelManager"+",sColName";
            iConllectioninitNum = 15;
            
            // These inherited fields are assigned before initConllection() runs, so that call sees
            // the table name, the Hashtable type and the value 15.
            collectiontype = typeof(Hashtable);
            initConllection();
        }
		
		public override bool isSystemData() { return true; }
        //重载父类方法
        public bool DosthBeforeLogin()
        {
            // Loads only while the collection is empty, so a second call after a load reads
            // nothing; it returns true either way.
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
                // Column names here must match those in myCreateTable. A missing column or bad
                // value throws, is logged, and that row yields null instead of a bean.
                return new CardDropLevelBean(sqReader.getStr("iSpecialDrop")){OpiDropPropsID=sqReader.getStr("iDropPropsID"),OpsDropProbability=sqReader.getStr("sDropProbability"),OpiDropNum=sqReader.getStr("iDropNum"),OpiMorB=sqReader.getInt("iMorB")};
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
                // cols and colType pair up by index, so iMorB is the integer column and the other
                // four are text; keep both arrays the same length and order.
                dbPara.cols = new string[] {"iSpecialDrop","iDropPropsID","sDropProbability","iDropNum","iMorB"};
                dbPara.colType = new string[] { "text","text","text","text","integer" };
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
        	// Table creation continues from this manager to the one registered as
        	// LoopSessionDropManager.
        	return getManagerInstance("LoopSessionDropManager");
        }
        //获得本manager负责管理的class名(子类必须重写此方法)
        public override string getBeanName()
        {
            // Must be the full name of CardDropLevelBean, including its namespace.
            return "AssemblyCSharp.CardDropLevelBean";
        }
    }
}
