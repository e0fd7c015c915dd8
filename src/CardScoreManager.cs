/*
 * Loads the read-only level score table tbl_card_score into CardScore beans before login. Unlike
 * the card system managers, it reads every row on each DosthBeforeLogin call without checking
 * whether the collection is already filled. Table creation passes on to CardDropLevelManager.
 */
using System;
using System.Collections.Generic;

using System.Collections;
using UnityEngine;


namespace AssemblyCSharp
{
	public class CardScoreManager : BeanManager, LoginIMP
	{
		public CardScoreManager ()
		{
			sTableName = "tbl_card_score";
			sConllectionName = "CardScoreManager,sColName";
			iConllectioninitNum = 5;
			collectiontype = typeof(Hashtable);
			
			initConllection ();
		}
		public override bool isSystemData ()
		{
			return true;
		}
	
		public bool DosthBeforeLogin ()
		{
	
			DBparameter dbpara = new DBparameter ();
			dbpara.tableName = sTableName;
			dbpara.cols = new string[]{"*"};
	
			initBeanFromTable (dbpara);
			return true;
		}
		public override Bean initBeanBySDR (mySqliteReader sqReader, DBManager2 db2, DBManager2 db3)
		{
			// The key is built from iLevel and then iStar; iNeedScore is the only other value
			// kept.
			return new CardScore (sqReader.getInt ("iLevel"), sqReader.getInt ("iStar")) {
				OpiNeedScore = sqReader.getInt ("iNeedScore")
			};
	
		}
	
		public override void myCreateTable (List<DBparameter> dbpara)
		{
	
			try {
				DBparameter dbpr = new DBparameter ();
				dbpr.tableName = sTableName;
				dbpr.cols = new string[3]{
			
				"iLevel", "iStar","iNeedScore"
			
			
			};
				// All three columns are integers, matching the getInt reads.
				dbpr.colType = new string[]{"integer", "integer","integer"};
			
				dbpara.Add (dbpr);
			} catch (Exception e) {
				e.ToString ();
			}
		}
	
		public override CreateTableIMP getNextCreateIMP ()
		{
	
			return getManagerInstance ("CardDropLevelManager");
		}
		public override string getBeanName ()
		{
			return "AssemblyCSharp.CardScore";
		}
	}
}
