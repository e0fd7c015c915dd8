/*
 * Keeps lucky draw beans in a Hashtable collection backed by tbl_lucky_draw. DosthBeforeLogin
 * loads every row while the collection is empty, and initBeanBySDR turns each row into a
 * LuckyDrawBean. putBeanDb updates or inserts the row for one bean by sKey before caching it with
 * putBean. myCreateTable supplies the three-column schema.
 */
using System;
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	public class LuckyDrawManager : BeanManager, LoginIMP
	{
		public LuckyDrawManager()
		{
			this.sTableName = "tbl_lucky_draw";
			this.sConllectionName = "LuckyDrawManager,sColName";
			this.iConllectioninitNum = 2;
			this.collectiontype = typeof(Hashtable);
			this.initConllection();
		}

		public override bool isSystemData()
		{
			return true;
		}

		public bool DosthBeforeLogin()
		{
			// Loading happens only while the collection is empty, so later calls do nothing.
			if (this.size() <= 0)
			{
				DBparameter dBparameter = new DBparameter();
				dBparameter.tableName = this.sTableName;
				dBparameter.cols = new string[]
				{
					"*"
				};
				this.initBeanFromTable(dBparameter);
			}
			return true;
		}

		/// <summary>
		/// Quotes a text value for SQL, doubling any single quote and turning null into ''.
		/// </summary>
		private static string quoteSql(string value)
		{
			return "'" + (value == null ? string.Empty : value.Replace("'", "''")) + "'";
		}

		public override void putBeanDb(object obean)
		{
			DBManager2 dBManager = new DBManager2();
			DBparameter dBparameter = new DBparameter();
			dBparameter.tableName = this.sTableName;
			dBparameter.cols = new string[]
			{
				"*"
			};
			dBparameter.selectcols = new string[]
			{
				"sKey"
			};
			dBparameter.selectcolsvalues = new string[]
			{
				LuckyDrawManager.quoteSql(((LuckyDrawBean)obean).getKey())
			};
			dBparameter.selectcolOP = new string[]
			{
				"="
			};
			// Set when the select on sKey returns a row, and it decides between Update and Insert.
			bool exists = false;
			using (mySqliteReader mySqliteReader = dBManager.SelectWhere(dBparameter))
			{
				if (mySqliteReader.Read())
				{
					exists = true;
				}
				mySqliteReader.Dispose();
			}
			if (exists)
			{
				dBparameter.selectcols = new string[]
				{
					"sKey"
				};
				dBparameter.selectcolsvalues = new string[]
				{
					LuckyDrawManager.quoteSql(((LuckyDrawBean)obean).getKey())
				};
				dBparameter.selectcolOP = new string[]
				{
					"="
				};
				dBparameter.cols = new string[]
				{
					"iTimes",
					"iGolds"
				};
				// Integers are written bare, not quoted, so an opiTimes of 10 appears as 10 in the
				// SQL, while the key goes through quoteSql.
				dBparameter.colsvalues = new string[]
				{
					((LuckyDrawBean)obean).opiTimes + string.Empty,
					((LuckyDrawBean)obean).opiGolds + string.Empty
				};
				dBparameter.Opdotype = DO_TYPE.Update;
			}
			else
			{
				dBparameter.cols = new string[]
				{
					"sKey",
					"iTimes",
					"iGolds"
				};
				dBparameter.colsvalues = new string[]
				{
					LuckyDrawManager.quoteSql(((LuckyDrawBean)obean).getKey()),
					((LuckyDrawBean)obean).opiTimes + string.Empty,
					((LuckyDrawBean)obean).opiGolds + string.Empty
				};
				dBparameter.Opdotype = DO_TYPE.Insert;
			}
			dBManager.DoSql(dBparameter);
			// The bean is cached only after DoSql returns, so if DoSql throws, the collection
			// stays unchanged.
			this.putBean(obean);
		}

		public override Bean initBeanBySDR(mySqliteReader sqReader, DBManager2 db2, DBManager2 db3)
		{
			string sKey = sqReader.getStr("sKey");
			// An empty sKey yields null instead of a bean, and iTimes and iGolds are read as
			// integers.
			if (!StringDeal.isNull(sKey))
			{
				return new LuckyDrawBean(sKey)
				{
					opiTimes = sqReader.getInt("iTimes"),
					opiGolds = sqReader.getInt("iGolds")
				};
			}
			return null;
		}

		public override void myCreateTable(System.Collections.Generic.List<DBparameter> dbpara)
		{
			try
			{
				DBparameter dBparameter = new DBparameter();
				dBparameter.tableName = this.sTableName;
				dBparameter.cols = new string[]
				{
					"sKey",
					"iTimes",
					"iGolds"
				};
				// Column types line up by position with cols: sKey is text, and iTimes and iGolds
				// are integer.
				dBparameter.colType = new string[]
				{
					"text",
					"integer",
					"integer"
				};
				dbpara.Add(dBparameter);
			}
			catch (System.Exception ex)
			{
				ex.ToString();
			}
		}
		
		public override string getBeanName()
		{
			return "AssemblyCSharp.LuckyDrawBean";
		}
	}
}
