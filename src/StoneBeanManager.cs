/*
 * Loads stone rows from table "tbl_stone" into a Hashtable-backed collection of StoneBean objects,
 * and supplies that table's column schema for table creation. DosthBeforeLogin fills the
 * collection only when it is empty, and only with rows whose sSmallSessionID equals '0'.
 * initBeanBySDR maps each row to a StoneBean keyed by sStoneID. myCreateTable appends the schema
 * to a shared list, and getNextCreateIMP passes creation on to "CardScoreManager".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
		public class StoneBeanManager:BeanManager,LoginIMP
		{
				public StoneBeanManager ()
				{
						sTableName = "tbl_stone";
						sConllectionName = "StoneBeanManager,sColName";
						iConllectioninitNum = 10;
						collectiontype = typeof(Hashtable);
						initConllection ();
			
				}
		
			
				public override bool isSystemData ()
				{
						return true;
				}
			
				#region LoginIMP implementation
		
				public bool DosthBeforeLogin ()
				{
						// Once any rows are loaded, later calls skip the read.
						if (size () <= 0) {
								
								DBparameter dbp = new DBparameter ();
								dbp.tableName = sTableName;
								dbp.cols = new string[] { "*" };
								//无标号id读取
								dbp.selectcols = new string[]{"sSmallSessionID"};
								// The value is written as the quoted SQL literal '0'. The
								// selectcols, selectcolsvalues and selectcolOP arrays are
								// parallel, so entry i of each forms one condition:
								// sSmallSessionID = '0'.
								dbp.selectcolsvalues = new string[]{"'0'"};
								dbp.selectcolOP = new string[]{"="};
								
								initBeanFromTable (dbp);
						} 

						return true;
				}
			
		
		
				#endregion
			
				public override Bean initBeanBySDR (mySqliteReader sqReader, DBManager2 db2, DBManager2 db3)
				{			
						// The reader's column names must match those declared in myCreateTable.
						return new StoneBean (sqReader.getStr ("sStoneID")) {
								OpiCow = sqReader.getInt ("iCow"),
								OpiRow = sqReader.getInt ("iRow"),
								OpiSessionRound = sqReader.getInt ("iSessionRound"),
								OpsPrefabName = sqReader.getStr ("sPrefabName"),
								OpsSmallSessionID = sqReader.getStr ("sSmallSessionID")
						};
				}	
		
				/// <summary>
				/// cols and colType are parallel arrays, for example "iRow" with "integer". Any
				/// exception is caught and its text discarded, in which case dbpara gets no entry
				/// for this table.
				/// </summary>
				public override void myCreateTable (List<DBparameter> dbpara)
				{
						DBManager2 dbManager = null;
		
						try {
								dbManager = new DBManager2 ();
								DBparameter dbp = new DBparameter ();
						
								dbp.tableName = sTableName;
								dbp.cols = new string[] { "sStoneID", "iRow", "iCow","sSmallSessionID", "iSessionRound", "sPrefabName" };
								dbp.colType = new string[] { "text", "integer", "integer", "text", "integer", "text" };	
								dbpara.Add (dbp);
						} catch (Exception ex) {
								ex.ToString ();
						} finally {
								// The DBManager2 created in the try is closed here on every path.
								if (dbManager != null) {
										dbManager.CloseSqlConnection ();
								}
						}
			
				}
		
		
				public override CreateTableIMP getNextCreateIMP ()
				{
						// Returns the manager registered as "CardScoreManager", cast to
						// CreateTableIMP, as the next step of table creation.
						return (CreateTableIMP)BeanManager.getManagerInstance ("CardScoreManager");
				}
		
				public override string getBeanName ()
				{
						return "AssemblyCSharp.StoneBean";
				}

		}
}
