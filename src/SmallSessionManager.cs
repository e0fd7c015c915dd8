/*
 * Keeps small session rows from tbl_small_session in a Hashtable collection. Before login it loads
 * every row if nothing is held yet, and initBeanBySDR maps each row onto a SmallSessionBean.
 * myCreateTable declares the columns, and getNextCreateIMP continues table creation with
 * UserSessionManager.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	public class SmallSessionManager : BeanManager, LoginIMP
	{
		public SmallSessionManager ()
		{
			sTableName = "tbl_small_session";
			sConllectionName = "SmallSessionManager,sColName";
			iConllectioninitNum = 15;
			collectiontype = typeof(Hashtable);
			initConllection ();
		}
		
		public bool DosthBeforeLogin ()
		{
			// Loads only once, because later calls find a non-empty collection and skip the read.
			if(size()<=0){
				DBparameter dbp = new DBparameter();
				dbp.tableName = sTableName;
				dbp.cols = new string[]{"*"};
				initBeanFromTable(dbp);
			}
			return true;
		}

		public override Bean initBeanBySDR (mySqliteReader sqReader, DBManager2 db2, DBManager2 db3)
		{
			try{
				// The column names must match myCreateTable. iBackPicID is declared integer there
				// but is read as a string here.
				SmallSessionBean bean = new SmallSessionBean(sqReader.getStr("sSmallSessionID")){
					OpsBackPicID = sqReader.getStr("iBackPicID"),
					
					OpsAtlas = sqReader.getStr("sAtlas"),
					
					OpsBigSessionID = sqReader.getStr("sBigSessionID"),
					
					OpsName = sqReader.getStr("sName"),//session name,
					
					OpiAllRound = sqReader.getInt("iAllRound"),

					OpiSprite = sqReader.getInt("iSprite"),

					OpiScore = sqReader.getInt("iScore"),

					OpiMoney = sqReader.getInt("iMoney"),
					
					OpsCoefficient = sqReader.getStr("sCoefficient"),

					OpiRecAtt = sqReader.getInt("iRecAtt"),

					OpiRecDef = sqReader.getInt("iRecDef"),

					OpsDes = sqReader.getStr("sDes"),

					OpsDefeatDes = sqReader.getStr("sDefeatDes"),

					OpiLimitFightPerDay = sqReader.getInt("iLimitFightPerDay"),

					OpsTime = sqReader.getStr("sTime"),

					OpsSceneSkillID =  sqReader.getStr("sSceneSkillID"),

					OpsSceneCallSkillID =  sqReader.getStr("sSceneCallSkillID")
				};
				return bean;
			}catch(Exception e){
				Debug.LogError(e.ToString());
			}
			return null;
		}

		public override void myCreateTable (List<DBparameter> dbpara)
		{
			// An exception while building the descriptor is caught and discarded, so this table is
			// left out of dbpara.
			try{
				DBparameter dbp = new DBparameter ();
				dbp.tableName = sTableName;
				// Column order must match the colType array one-for-one; iLimitFightPerDay, sTime
				// and sDefeatDes are declared at the end.
				dbp.cols = new string[]{"sSmallSessionID","iBackPicID","sAtlas","sBigSessionID","sName",
					"iAllRound","iSprite","iScore","iMoney","sCoefficient","iRecAtt","iRecDef","sDes",
					"sSceneSkillID","sSceneCallSkillID","iLimitFightPerDay","sTime","sDefeatDes"};
				dbp.colType = new string[]{"text","integer","text","text","text","integer","integer","integer","integer","text",
					"integer","integer","text","text","text","integer","text","text"};
				dbpara.Add(dbp);
			}catch(Exception e){
				e.ToString();
			}
		}
		
		public override CreateTableIMP getNextCreateIMP ()
		{
			// Creation order continues from small sessions to the user session table.
			return BeanManager.getManagerInstance("UserSessionManager");
		}
		
		public override string getBeanName ()
		{
			return "AssemblyCSharp.SmallSessionBean";
		}
	}
}
