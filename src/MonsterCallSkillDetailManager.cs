/*
 * Loads call-skill detail rows from table "tbl_callskill_detail" into a Hashtable-backed bean
 * collection, and turns position strings into Vector3 points. The constructor sets the table and
 * collection settings before calling initConllection. DosthBeforeLogin reads every column of the
 * table, but only while the collection is empty. initBeanBySDR maps each reader row to a
 * MonsterCallSkillDetialBean keyed by sMonsterID. positionAnalyzer is static and does not use the
 * loaded rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
		public class MonsterCallSkillDetailManager:BeanManager,LoginIMP
		{
				public MonsterCallSkillDetailManager ()
				{
						sTableName = "tbl_callskill_detail";
						sConllectionName = "MonsterCallSkillDetailManager,sColName";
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
						// The size check makes repeat calls do nothing once rows are loaded, so
						// the table is read at most once while the collection keeps its contents.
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
						// The bean key comes from column sMonsterID, so two rows with the same
						// monster ID share one key in the keyed collection.
						return new MonsterCallSkillDetialBean (sqReader.getStr ("sMonsterID")) {
								opsType = sqReader.getStr ("sType"),
								opsPosition = sqReader.getStr ("sPosition"),
								opsCallMonsterNum = sqReader.getStr ("sCallMonsterNum"),
								opiCallMonsterTimes = sqReader.getInt ("iCallTimes"),
								opsCallMonsterID = sqReader.getStr ("sCallMonsterID"),
						};
				}
			
				public override string getBeanName ()
				{
						return "AssemblyCSharp.MonsterCallSkillDetialBean";
				}
			
				/// <summary>
				/// Splits on '|' into "x,y" pairs and looks each pair up in MCallSkillDo.Arr at [x,
				/// y]; for example "1,2|3,4" yields Arr[1,2] then Arr[3,4]. A piece that does not
				/// have exactly two comma parts is skipped, a non-numeric part makes
				/// Convert.ToInt32 throw, and a null sPosition throws at Split.
				/// </summary>
				public static List<Vector3>positionAnalyzer (string sPosition)
				{		
						List<Vector3> vectorList = new List<Vector3> ();
						string[] vectorStr = sPosition.Split ('|');
						for (int i = 0; i < vectorStr.Length; i++) {
								
								string[] parts = vectorStr [i].Split (',');
								if (parts.Length == 2) {
										int tempX = Convert.ToInt32 (parts [0]);
										int tempY = Convert.ToInt32 (parts [1]);
										vectorList.Add (MCallSkillDo.Arr [tempX, tempY]);
								}

						}

						return vectorList;
				}
		}


}
