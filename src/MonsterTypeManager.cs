/*
 * Loads monster type rows from table "tbl_monster_type" into a Hashtable-backed collection of
 * MonsterType beans, and supplies that table's column schema for table creation. DosthBeforeLogin
 * reads all columns, but only when the collection is empty. initBeanBySDR maps each row to a
 * MonsterType keyed by sMonsterTypeID. myCreateTable appends the schema to a shared list, and
 * getNextCreateIMP hands creation on to the "MonsterBeanManager" instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
		public class MonsterTypeManager:BeanManager,LoginIMP
		{
				public MonsterTypeManager ()
				{
						sTableName = "tbl_monster_type";
						sConllectionName = "MonsterTypeManager,sColName";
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
						// An empty collection triggers a full-table read; once rows are loaded,
						// later calls leave the data as it is.
						if (size () <= 0) {
								
								DBparameter dbp = new DBparameter ();
								dbp.tableName = sTableName;
								dbp.cols = new string[] { "*" };
								initBeanFromTable (dbp);
						}

						return true;
				}
			
		
		
				#endregion
			
				public override Bean initBeanBySDR (mySqliteReader sqReader, DBManager2 db2, DBManager2 db3)
				{			
						return new MonsterType (sqReader.getStr ("sMonsterTypeID")) {
								OPiAttack = sqReader.getInt("iAttack"),
								OPiHP =sqReader.getInt("iHP"),
								OPiDefence =sqReader.getInt("iDefence"),
								OPrange =sqReader.getStr("range"),
								OPimstar=sqReader.getInt("mstar")
						};
				}	
		
				/// <summary>
				/// cols and colType are parallel arrays, so position i of one describes position i
				/// of the other, for example "iHP" with "integer". The column names must match the
				/// ones initBeanBySDR reads. Any exception is caught and its text discarded, in
				/// which case dbpara gets no entry for this table.
				/// </summary>
				public override void myCreateTable (List<DBparameter> dbpara)
				{
						DBManager2 dbManager = null;
		
						try {
								dbManager = new DBManager2 ();
								DBparameter dbp = new DBparameter ();
						
								dbp.tableName = sTableName;
								dbp.cols = new string[] { "sMonsterTypeID", "iHP", "iDefence", "iAttack", "range" ,"mstar"};
								dbp.colType = new string[] { "text", "integer", "integer", "integer", "text" ,"integer"};	
								dbpara.Add (dbp);
						} catch (Exception ex) {
								ex.ToString ();
						} finally {
								// The DBManager2 created in the try is closed here on both the
								// normal and the exception path.
								if (dbManager != null) {
										dbManager.CloseSqlConnection ();
								}
						}
			
				}
		
		
				/// <summary>
				/// Returns the manager registered as "MonsterBeanManager", cast to CreateTableIMP,
				/// as the next step of table creation.
				/// </summary>
				public override CreateTableIMP getNextCreateIMP ()
				{
						return (CreateTableIMP)BeanManager.getManagerInstance ("MonsterBeanManager");
				}
		
				public override string getBeanName ()
				{
						return "AssemblyCSharp.MonsterType";
				}

		}
}
