/*
 * Keeps big session rows from tbl_big_session in a Hashtable-backed collection. Before login it
 * loads every row, but only while the collection is empty, and initBeanBySDR turns each row into a
 * BigSessionBean. myCreateTable describes the table, and getNextCreateIMP passes table creation on
 * to the next manager. getAllBigSessionList returns the groups of one session type.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	public class BigSessionManager : BeanManager, LoginIMP
	{
		public BigSessionManager ()
		{
			sTableName = "tbl_big_session";
			sConllectionName = "BigSessionManager,sColName";
			iConllectioninitNum = 15;
			collectiontype = typeof(Hashtable);
			initConllection ();
		}
		
		public bool DosthBeforeLogin ()
		{
			// Only a call that finds the collection empty reads the table, and the method reports
			// success either way.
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
			BigSessionBean bean = new BigSessionBean(sqReader.getStr("sBigSessionID")){
				OpsName = sqReader.getStr("sName"),//session name,
				OpsSessionType = sqReader.getStr("sSessionType"),
				OpsIntro = sqReader.getStr("sIntro"),//json：{“info”:””,”pic”:[“a”,b,”c”]},
				OpsTime = sqReader.getStr("sTime")
			};
			return bean;
		}
		
		public override void myCreateTable (List<DBparameter> dbpara)
		{
			// An exception here is caught and discarded, which leaves this table out of dbpara.
			try{
				DBparameter dbp = new DBparameter ();
				dbp.tableName = sTableName;
				// Declares every column that initBeanBySDR reads.
				dbp.cols = new string[]{"sBigSessionID","sName","sSessionType","sIntro","sTime"};
				dbp.colType = new string[]{"text","text","text","text","text"};
				dbpara.Add(dbp);
			}catch(Exception e){
				e.ToString();
			}
		}
		
		public List<Bean> getAllBigSessionList(string sSessionType)
		{
			return getAllBigSessionList(sSessionType, OrderType.Asc);
		}
		public List<Bean> getAllBigSessionList(string sSessionType,OrderType orderType)
		{
			// An empty type returns every group sorted by ID. Otherwise the filter compares type
			// text with surrounding spaces trimmed, and the result is sorted by ID as well.
			if(StringDeal.isNull(sSessionType))
			{//找出全部
				return base.getListFromCollection("OpsBigSessionID",orderType, null, null);
			}else{
				// Filtering reads the Hashtable directly. A collection of any other type gives
				// null instead of a list.
				if (ih != null && ih.GetType() == typeof(Hashtable)) {
					List<Bean> rlist = new List<Bean> (((Hashtable)ih).Count);
					foreach ( Bean bean in ((Hashtable)ih).Values ) {
						if(sSessionType.Trim().Equals(((BigSessionBean)bean).OpsSessionType.Trim())){
							rlist.Add ( bean );
						}
					}
					rlist.Sort(new CompareIMPData<Bean>(new string[]{"OpsBigSessionID"},typeof(BigSessionBean),new OrderType[]{orderType}));
					return rlist;
				}else{
					return null;
				}
			}
		}
		
		public override CreateTableIMP getNextCreateIMP ()
		{
			// Table creation chains from big sessions on to small sessions.
			return BeanManager.getManagerInstance("SmallSessionManager");
		}
		
		public override string getBeanName ()
		{
			return "AssemblyCSharp.BigSessionBean";
		}
   }
}
