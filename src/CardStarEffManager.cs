/*
 * Loads star settings from tbl_card_stareff into CardStarEff beans keyed by sStar. Loading happens
 * before login and only when the collection is empty, so repeated calls do not reload it. Table
 * creation moves on to CardManager.
 */
using System;
using System.Collections.Generic;

using System.Collections;
using UnityEngine;


namespace AssemblyCSharp
{
	public class CardStarEffManager : BeanManager, LoginIMP
	{
		public CardStarEffManager ()
		{
			sTableName = "tbl_card_stareff";
			sConllectionName = "CardStarEffManager,sColName";
			iConllectioninitNum = 15;
			collectiontype = typeof(Hashtable);
			
			initConllection ();
		}
		public override bool isSystemData ()
		{
			return true;
		}
		public bool DosthBeforeLogin ()
		{
			
		
			// A size of zero or less means nothing is loaded yet; otherwise the existing beans are
			// kept as they are.
			if (size () <= 0) {
				DBparameter dbpara = new DBparameter ();
				dbpara.tableName = sTableName;
				dbpara.cols = new string[]{"*"};
				
				initBeanFromTable (dbpara);
			}
			return true;
		}
		public override Bean initBeanBySDR (mySqliteReader sqReader, DBManager2 db2, DBManager2 db3)
		{
			return new CardStarEff (sqReader.getStr ("sStar")){
				OpiTopLevel = sqReader.getInt ("iTopLevel"), 
				OpiStartScore = sqReader.getInt ("iStartScore")
			};
			
		}
		public override void myCreateTable (List<DBparameter> dbpara)
		{
			
			try {
				DBparameter dbpr = new DBparameter ();
				dbpr.tableName = sTableName;
				dbpr.cols = new string[3]{
					
					"sStar","iTopLevel","iStartScore"
					
					
				};
				// sStar is a text column even though it holds a star number, so lookups convert
				// the star to a string.
				dbpr.colType = new string[]{"text","integer","integer"};
				dbpara.Add (dbpr);
			} catch (Exception e) {
				e.ToString ();
			}
		}
		public override CreateTableIMP getNextCreateIMP ()
		{
			return getManagerInstance ("CardManager");
		}
		public override int getComparePara ()
		{
			return 5;
		}
		public override string getBeanName ()
		{
			return "AssemblyCSharp.CardStarEff";
		}
	}
}
