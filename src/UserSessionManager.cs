/*
 * Keeps each user's session position in a Hashtable collection and writes it to tbl_user_session.
 * putBeanDb checks whether the user's row exists, updates or inserts it, and then stores the bean
 * in memory. initBeanBySDR builds beans from rows. getNextCreateIMP continues table creation with
 * CardFightManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class UserSessionManager : BeanManager, LoginIMP
	{
		public UserSessionManager()
		{
			sTableName = "tbl_user_session";
			sConllectionName = "UserSessionManager,sColName";
			iConllectioninitNum = 10;
			collectiontype = typeof(Hashtable);
			initConllection();
		}
		public override bool isSystemData()
		{
			return false;
		}
		
		public bool DosthBeforeLogin ()
		{
			return true;
		}
		
		public override Bean initBeanBySDR (mySqliteReader sqReader, DBManager2 db2, DBManager2 db3)
		{
			string uid = sqReader.getStr("sUID");
			// Rows with an empty sUID give null instead of a bean.
			if(!StringDeal.isNull(uid))
			{
				UserSession bean = new UserSession(uid){
				OpsBigSessionID = sqReader.getStr("sBigSessionID"),
				OpsSmallSessionID = sqReader.getStr("sSmallSessionID")
				};
				return bean;
			}
			return null;
		}
		
		private static string quote(string value)
		{
			// Builds an SQL string literal by doubling single quotes, so it's becomes 'it''s', and
			// null becomes ''.
			return "'" + (value == null ? string.Empty : value.Replace("'", "''")) + "'";
		}
		
		public override void putBeanDb (object obean)
		{
			DBManager2 db = new DBManager2();
			UserSession userSession = (UserSession) obean;
			DBparameter dbp = new DBparameter();
			dbp.cols = new string[]{"*"};
			dbp.tableName = sTableName;
			dbp.selectcols = new string[]{"sUID"};
			dbp.selectcolsvalues = new string[]{quote(userSession.getKey())};
			dbp.selectcolOP = new string[]{"="};
			// The select by sUID only decides between update and insert, and no matching row means
			// a new user.
			bool exsit = false;
			using (mySqliteReader reader = db.SelectWhere(dbp))
			{
				if (reader.Read())
				{
					exsit  = true;
				}
				reader.Dispose();
			}
			if(exsit)
			{
				// The update reuses the where clause on sUID and rewrites all three columns.
				dbp.selectcols = new string[]{"sUID"};
				dbp.selectcolsvalues = new string[]{quote(userSession.getKey())};
				dbp.selectcolOP = new string[]{"="};
				dbp.cols = new string[]{"sUID","sBigSessionID","sSmallSessionID"};
				dbp.colsvalues = new string[]{quote(userSession.getKey()),quote(userSession.OpsBigSessionID),quote(userSession.OpsSmallSessionID)};
				dbp.Opdotype = DO_TYPE.Update;
			}
			else
			{
				dbp.cols = new string[]{"sUID","sBigSessionID","sSmallSessionID"};
				dbp.colsvalues = new string[]{quote(userSession.getKey()),quote(userSession.OpsBigSessionID),quote(userSession.OpsSmallSessionID)};
				dbp.dotype = DO_TYPE.Insert;
			}
			db.DoSql(dbp);
			// The in-memory collection changes only after the database write.
			putBean(obean);
		}
		
		public override void myCreateTable (System.Collections.Generic.List<DBparameter> dbpara)
		{
			DBManager2 db = null;
			try{
				db = new DBManager2();
				DBparameter dbp = new DBparameter ();
				dbp.tableName = sTableName;
				dbp.cols = new string[]{"sUID","sBigSessionID","sSmallSessionID"};
				dbp.colType = new string[]{"text","text","text"};
				dbpara.Add(dbp);
			}catch(Exception e){
				e.ToString();
			}finally{
				// The connection opened in the try is closed even when building the descriptor
				// fails.
				if(db!=null)
				{
					db.CloseSqlConnection();
				}
			}
		}
		
		public override CreateTableIMP getNextCreateIMP ()
		{
			return BeanManager.getManagerInstance("CardFightManager");
		}
		
		public override string getBeanName ()
		{
			return "AssemblyCSharp.UserSession";
		}
	}
}
