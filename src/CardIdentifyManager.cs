/*
 * Manages CardIdentify beans for the current user. They live in user memory and load from and save
 * to the SQLite table tbl_card_identify, whose text columns are sCardID and sOwnUID. Each is keyed
 * as card id and user id joined by a pipe, for example abc|u7. In the CreateTable chain it hands
 * on to CardScoreManager.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	//恋牌子牌ID管理器
	public class CardIdentifyManager : BeanManager,LoginIMP
	{		
		public CardIdentifyManager():base()
		{
			sTableName = "tbl_card_identify";//数据表名称
			sConllectionName = "CardIdentifyManager,sColName";
			iConllectioninitNum = 5;//分配的空间大小
			collectiontype = typeof(Hashtable);
			initConllection();
		}
		
		//是否是系统数据，
		public override bool isSystemData()
		{
			return false;
		}
		
		//登陆前需要做的事情
		public bool DosthBeforeLogin()
		{
			return true;
		}
		
		//转换为SQL的文本值
		private static string toSqlText(string svalue)
		{
			// Wraps a value as a SQL string literal, doubling single quotes: a'b becomes 'a''b',
			// and null becomes ''.
			return "'"+(svalue ?? string.Empty).Replace("'","''")+"'";
		}
		
		/*----------------表数据相关的Oper method 开始 -------------------------*/
		//***根据游标进行实例化对象
		public override Bean initBeanBySDR(mySqliteReader sqReader,DBManager2 db2,DBManager2 db3)
		{
			// Only sCardID is read from the row; the owner and the key use the current
			// GlobalGame.sUID.
			return new CardIdentify(sqReader.getStr("sCardID")+"|"+GlobalGame.sUID)
			{
				OpsOwnUID = GlobalGame.sUID,
				OpsCardID = sqReader.getStr("sCardID")
			};
		}
		//***将实例化后的对象加入集合内
		public override void putBeanDb(System.Object obean)
		{
			DBManager2 db = new DBManager2();
			
			CardIdentify itemp = (CardIdentify)obean;
			//插入数据
			DBparameter dbpara = new DBparameter();
			dbpara.cols = new string[]{"*"};
			dbpara.tableName = sTableName;
			// Looks for a row with the same card id and owner; a match means the pair is already
			// stored.
			dbpara.selectcols = new string[2]{  "sCardID"   , "sOwnUID"     };
			dbpara.selectcolsvalues = new string[2]{ toSqlText(itemp.OpsCardID), toSqlText(itemp.OpsOwnUID) };
			dbpara.selectcolOP = new string[2]{   "="   ,   "="   };
			dbpara.selectOp = new string[1]{   "and"  };
			bool ishave = false;
			using(mySqliteReader sr = db.SelectWhere(dbpara))
			{
				if(sr.Read())
				{
					ishave = true;
				}
				sr.Dispose();			
			}
			// Only a missing pair is inserted, so repeated saves write one row, but the bean is
			// put in memory either way.
			if(!ishave)
			{	
				dbpara.cols = new string[]{  "sCardID"              ,   "sOwnUID"             };
				dbpara.colsvalues = new string[]{ toSqlText(((CardIdentify)obean).OpsCardID)   , toSqlText(((CardIdentify)obean).OpsOwnUID) };
				dbpara.dotype = DO_TYPE.Insert;
				db.DoSql(dbpara);
			}
			putBean(obean);//将数据加入到集合内
		}
		
		//***新建表的数据定义
		public override void myCreateTable(List<DBparameter> dbpara)
		{
			try
			{
				DBparameter dbp = new DBparameter();
				dbp.tableName = sTableName;
				dbp.cols = new string[]{ "sCardID"     , "sOwnUID"     };
				dbp.colType = new string[]{ "text"      , "text"      };
				dbpara.Add(dbp);
			}
			catch(Exception e)
			{
				e.ToString();
			}
		}
		
		//***得到下一个创建表对象
		public override CreateTableIMP getNextCreateIMP()
		{
			return (CreateTableIMP)BeanManager.getManagerInstance("CardScoreManager");
		}
		//***Bean对象的的名称
		public override string getBeanName()
		{
			return "AssemblyCSharp.CardIdentify";
		}
		/*----------------表数据相关的Oper method 结束 -------------------------*/
	}
	
}
