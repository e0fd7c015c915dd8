/*
 * Stores the user's cards in tbl_card_user and keeps the in-memory CardBean collection in step
 * with that table. putBeanDb first checks for a row with the card's sId and then chooses update or
 * insert. removeBean drops the bean from memory, then deletes its row. Loaded beans take their
 * owner from the current GlobalGame.sUID. In the table creation chain this manager hands on to
 * CardAttributeManager.
 */
using System;
using System.Collections.Generic;

using System.Collections;
using UnityEngine;


namespace AssemblyCSharp
{
	public class CardManager : BeanManager, CreateTableIMP, LoginIMP
	{
		public CardManager ()
		{
			sTableName = "tbl_card_user";
			sConllectionName = "CardManager,sColName";
			iConllectioninitNum = 10;
			collectiontype = typeof(Hashtable);
			
			initConllection ();
		}
		public override bool isSystemData ()
		{
			return false;
		}
	
		public bool DosthBeforeLogin ()
		{
	
	
			return true;
		}
		public override void putBeanDb (object obean)
		{
			DBManager2 db = new DBManager2 ();
			CardBean cardBean = (CardBean)obean;
	
	            DBparameter dbpara = new DBparameter();
	            dbpara.tableName = sTableName;
	            dbpara.cols = new string[] { "*" };
	            dbpara.selectcols = new string[] {"sId" };
	            dbpara.selectcolsvalues = new string[] { "'" + cardBean.getKey() + "'"};
	            dbpara.selectcolOP = new string[] { "="};
	            bool bdata = false;
				// Any row with this sId means the card already exists; only the first Read is
				// checked.
				using (mySqliteReader msr = db.SelectWhere(dbpara)){
		            if (msr.Read())
		            {
		                bdata = true;
		
		            }
		            msr.Dispose();
				}
		
	            // Update targets the row by sId and rewrites all five columns, the key included.
	            // Insert writes the same five values.
	            if (bdata)
	            {
	                dbpara.selectcols = new string[] { "sId"};
	                dbpara.selectcolsvalues = new string[] {"'" + cardBean.getKey() + "'"};
	                dbpara.selectcolOP = new string[] { "=" };
	                dbpara.cols = new string[] { "sId",
										"iLevel",
										"sCardID",
										"sOwnUID",
	                                    "iScore"
									    };
					dbpara.colsvalues=new string[]{
											 "'"+cardBean.getKey()+"'",
										    cardBean.OpiLevel+string.Empty,
										    "'"+cardBean.OpsCardID+"'",
										    "'"+cardBean.OpsOwnUID+"'",
											cardBean.OpiScore+string.Empty
										    
										   };
					dbpara.Opdotype= DO_TYPE.Update;
	            }
	            else
	            {
					dbpara.cols=new string[]{"sId",
										"iLevel",
										"sCardID",
										"sOwnUID","iScore"
									    };
					dbpara.colsvalues=new string[]{"'"+cardBean.getKey()+"'",
										    cardBean.OpiLevel+string.Empty,
										    "'"+cardBean.OpsCardID+"'",
										    "'"+cardBean.OpsOwnUID+"'",
											cardBean.OpiScore+string.Empty
										    
										   };
					dbpara.dotype= DO_TYPE.Insert;
	            }
		
	            db.DoSql(dbpara);
			// This runs after DoSql, so an exception from the write leaves the in-memory
			// collection unchanged.
			putBean (obean);
		}
		public override Bean initBeanBySDR (mySqliteReader sqReader, DBManager2 db2, DBManager2 db3)
		{
			// The owner is set from the current GlobalGame.sUID; the stored sOwnUID column is not
			// read.
			return new CardBean (sqReader.getStr ("sId")) {
				OpiLevel = sqReader.getInt ("iLevel"),
				OpsCardID = sqReader.getStr ("sCardID"),
				OpiScore = sqReader.getInt ("iScore"),
				OpsOwnUID = GlobalGame.sUID
			};
		}
		public override void removeBean (string sKey)
		{
			// Because this is an override, every removeBean call on this manager also deletes the
			// database row whose sId equals the key.
			base.removeBean (sKey);
			DBManager2 db = new DBManager2 ();
	
	        DBparameter dbpara = new DBparameter();
	        dbpara.tableName = sTableName;
	        dbpara.selectcols = new string[] { "sId" };
	        dbpara.selectcolsvalues = new string[] { "'" + sKey + "'"};
	        dbpara.selectcolOP = new string[] { "=" };
			dbpara.dotype=DO_TYPE.Delete;
		
	        db.DoSql(dbpara);
		}
		public override void myCreateTable (List<DBparameter> dbpara)
		{
	
			try {
				DBparameter dbpr = new DBparameter ();
				dbpr.tableName = sTableName;
				dbpr.cols = new string[5]{
			
				"sId", "iLevel",
				"sCardID", "sOwnUID","iScore"
			
			};
				// Types follow cols position by position: sId text, iLevel integer, sCardID text,
				// sOwnUID text, iScore integer.
				dbpr.colType = new string[]{"text", "integer", "text", "text","integer"};
			
				dbpara.Add (dbpr);
			} catch (Exception e) {
				e.ToString ();
			} finally {
	        }
		}
	
		public override CreateTableIMP getNextCreateIMP ()
		{
	
	
			return getManagerInstance ("CardAttributeManager");
		}
		public override int getComparePara ()
		{
			return 2;
		}
		public override string getBeanName ()
		{
			return "AssemblyCSharp.CardBean";
		}
	}
}
