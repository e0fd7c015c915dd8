/*
 * Persists fight slot records in tbl_card_fight and rebuilds them from its rows. Each row maps to
 * a CardFight keyed "sSeq|sUID|iTeamID", and deletes match on the same three columns for the
 * current user. In the table creation chain this manager passes on to StoneBeanManager.
 */
using System;
using System.Collections.Generic;

using System.Collections;
using UnityEngine;


namespace AssemblyCSharp
{
	public class CardFightManager : BeanManager, LoginIMP
	{
		public CardFightManager ()
		{
			sTableName = "tbl_card_fight";
			sConllectionName = "CardFightManager,sColName";
			iConllectioninitNum = 5;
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
		public override void removeBeanDb (string sKey)
		{
			// The bean is fetched before removeBean so its sequence and team can still be read to
			// build the delete condition.
			Bean bean = getBean (sKey);
			removeBean (sKey);
			DBparameter dbpara = new DBparameter ();
			dbpara.tableName = sTableName;
		
			dbpara.selectcols = new string[]{"sUID", "sSeq", "iTeamID"};
			// Three equality tests joined by the two "and" operators cover sUID, sSeq and iTeamID;
			// the team id is left unquoted as a number.
			dbpara.selectcolsvalues = new string[]{"'" + GlobalGame.sUID + "'", "'" + ((CardFight)bean).OpsSeq + "'", ((CardFight)bean).OpiTeamID + string.Empty};
			dbpara.selectcolOP = new string[]{"=", "=", "="};
			dbpara.selectOp = new string[]{"and", "and"};
			DBManager2 db2 = new DBManager2 ();
			db2.Delete (dbpara);
		}
		public override void putBeanDb (object obean)
		{
			// Only adds the object to the in-memory collection; no DBManager2 write happens here.
			putBean (obean);
		}
		public override Bean initBeanBySDR (mySqliteReader sqReader, DBManager2 db2, DBManager2 db3)
		{
	
			string sUid = sqReader.getStr ("sUID");
	
			// Rows whose sUID StringDeal.isNull rejects produce no bean.
			if (!StringDeal.isNull (sUid)) {
	
				return new CardFight (sqReader.getStr ("sSeq") + "|" + sUid + "|" + sqReader.getInt ("iTeamID")) {
					OpsCardId = sqReader.getStr ("sCardId"),
					OpsSeq = sqReader.getStr ("sSeq"),
					OpsOwnUID = sUid,
					OpiTeamID = sqReader.getInt ("iTeamID")
				};
			}
			return null;
		}
	
		public override void myCreateTable (List<DBparameter> dbpara)
		{
	
			try {
				DBparameter dbpr = new DBparameter ();
				dbpr.tableName = sTableName;
				dbpr.cols = new string[4]{
			
				"sUID", "sSeq",
				"sCardId", "iTeamID"
			
			};
				dbpr.colType = new string[]{"text", "text", "text", "integer"};
			
				dbpara.Add (dbpr);
			} catch (Exception e) {
				e.ToString ();
			}
		}
	
		public override CreateTableIMP getNextCreateIMP ()
		{
	
			return getManagerInstance ("StoneBeanManager");
		}
		public override string getBeanName ()
		{
			return "AssemblyCSharp.CardFight";
		}
	}
}
