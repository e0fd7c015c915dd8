/*
 * Loads the static card catalogue from tbl_card_sys into CardSysBean beans keyed by sCardID; every
 * CardSysBasic lookup depends on these beans. The table is read before login, and only while the
 * collection is empty. Table creation continues from here to CardStarEffManager, then CardManager,
 * then CardAttributeManager.
 */
using System;
using System.Collections.Generic;

using System.Collections;
using UnityEngine;


namespace AssemblyCSharp
{
	public class CardSysManager : BeanManager, CreateTableIMP, LoginIMP
	{
		public CardSysManager ()
		{
			sTableName = "tbl_card_sys";
			sConllectionName = "CardSysManager,sColName";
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
			
		
			// Skips the read when beans are already loaded, so later calls keep the current
			// collection.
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
			// Each column is read by name, so the order here does not need to follow the cols
			// list.
			return new CardSysBean (sqReader.getStr ("sCardID")) {
				OpiStar = sqReader.getInt ("iStar"), 
				OpiMaxStar = sqReader.getInt ("iMaxStar"), 
				OpsCardAttType = sqReader.getStr ("sCardAttType"),
				OpsCardID = sqReader.getStr ("sCardID"),
				OpsCardName = sqReader.getStr ("sCardName"),
				OpsIntro = sqReader.getStr ("sIntro"),
				OpsSkillId = sqReader.getStr ("sSkillId"),
				OpsAtlasNameForTK2D = sqReader.getStr ("sAtlasNameForTK2D"),
				OpsCardResourceID = sqReader.getStr ("sCardResourceID"),
				OpsBossPic = sqReader.getStr ("sBossPic"),
				OpcardPrice = sqReader.getStr ("cardPrice"),
				OpiOriginalCardID = sqReader.getStr ("iOriginalCardID")
			};
			
		}
		public override void myCreateTable (List<DBparameter> dbpara)
		{
			
			try {
				DBparameter dbpr = new DBparameter ();
				dbpr.tableName = sTableName;
				// The names must stay aligned with the types below.
				dbpr.cols = new string[]{
					
					"sCardID","iStar","sCardAttType","sCardName","sIntro","sSkillId","sAtlasNameForNGUI","sAtlasNameForTK2D","sCardResourceID","iMaxStar","iOriginalCardID","sBossPic","cardPrice"
					
					
				};
				dbpr.colType = new string[]{"text","integer","text","text","text","text","text","text","text","integer","integer","text","text"};
				
				dbpara.Add (dbpr);
			} catch (Exception e) {
				e.ToString ();
			} finally {
        }
		}
		public override CreateTableIMP getNextCreateIMP ()
		{
			return getManagerInstance ("CardStarEffManager");
		}
		public override int getComparePara ()
		{
			return 1;
		}
		public override string getBeanName ()
		{
			return "AssemblyCSharp.CardSysBean";
		}
	}
}
