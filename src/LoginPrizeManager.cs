/*
 * Keeps login prize beans in a Hashtable collection backed by the tbl_login_prize table. Before
 * login, DosthBeforeLogin fills an empty collection with every row, and initBeanBySDR turns each
 * row into a LoginPrizeBean. putBeanDb writes one bean back, updating the row whose sKey matches
 * or inserting a new one, and then caches the bean through putBean. myCreateTable adds this
 * table's column list to the caller's schema list.
 */
using System;
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	public class LoginPrizeManager : BeanManager, LoginIMP
	{
		public LoginPrizeManager()
		{
			this.sTableName = "tbl_login_prize";
			this.sConllectionName = "LoginPrizeManager,sColName";
			this.iConllectioninitNum = 6;
			this.collectiontype = typeof(Hashtable);
			this.initConllection();
		}

		public override bool isSystemData()
		{
			return true;
		}

		public bool DosthBeforeLogin()
		{
			// Rows are read only while the collection is empty, so a call after a successful load
			// does nothing.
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
		/// Builds an SQL string literal by doubling embedded single quotes, so it's becomes
		/// 'it''s', and null becomes ''.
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
				LoginPrizeManager.quoteSql(((LoginPrizeBean)obean).getKey())
			};
			dBparameter.selectcolOP = new string[]
			{
				"="
			};
			// The row counts as present if the select on sKey returns at least one record, and
			// that choice picks Update or Insert below.
			bool rowExists = false;
			using (mySqliteReader mySqliteReader = dBManager.SelectWhere(dBparameter))
			{
				if (mySqliteReader.Read())
				{
					rowExists = true;
				}
				mySqliteReader.Dispose();
			}
			if (rowExists)
			{
				dBparameter.selectcols = new string[]
				{
					"sKey"
				};
				dBparameter.selectcolsvalues = new string[]
				{
					LoginPrizeManager.quoteSql(((LoginPrizeBean)obean).getKey())
				};
				dBparameter.selectcolOP = new string[]
				{
					"="
				};
				dBparameter.cols = new string[]
				{
					"foreignKey",
					"sName",
					"sNum"
				};
				// The count is written as a quoted string, so an opiPriceNum of 5 is stored as
				// '5'.
				dBparameter.colsvalues = new string[]
				{
					LoginPrizeManager.quoteSql(((LoginPrizeBean)obean).opsForeignID),
					LoginPrizeManager.quoteSql(((LoginPrizeBean)obean).opsPrizeName),
					LoginPrizeManager.quoteSql(((LoginPrizeBean)obean).opiPriceNum.ToString())
				};
				dBparameter.Opdotype = DO_TYPE.Update;
			}
			else
			{
				dBparameter.cols = new string[]
				{
					"sKey",
					"foreignKey",
					"sName",
					"sNum"
				};
				dBparameter.colsvalues = new string[]
				{
					LoginPrizeManager.quoteSql(((LoginPrizeBean)obean).getKey()),
					LoginPrizeManager.quoteSql(((LoginPrizeBean)obean).opsForeignID),
					LoginPrizeManager.quoteSql(((LoginPrizeBean)obean).opsPrizeName),
					LoginPrizeManager.quoteSql(((LoginPrizeBean)obean).opiPriceNum.ToString())
				};
				dBparameter.Opdotype = DO_TYPE.Insert;
			}
			// The database write happens before the bean enters the in-memory collection, so a
			// throwing DoSql leaves the collection unchanged.
			dBManager.DoSql(dBparameter);
			this.putBean(obean);
		}

		public override Bean initBeanBySDR(mySqliteReader sqReader, DBManager2 db2, DBManager2 db3)
		{
			string @string = sqReader.getStr("sKey");
			// A row whose sKey StringDeal.isNull reports as empty yields null instead of a bean.
			if (!StringDeal.isNull(@string))
			{
				// sNum is parsed with Convert.ToInt32, so text that is not a whole number throws.
				return new LoginPrizeBean(@string)
				{
					opsForeignID = sqReader.getStr("foreignKey"),
					opsPrizeName = sqReader.getStr("sName"),
					opiPriceNum = System.Convert.ToInt32(sqReader.getStr("sNum"))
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
					"foreignKey",
					"sName",
					"sNum"
				};
				dBparameter.colType = new string[]
				{
					"text",
					"text",
					"text",
					"texts"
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
			return "AssemblyCSharp.LoginPrizeBean";
		}
	}
}
