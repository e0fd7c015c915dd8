/*
 * Maps rows of the user benefit table into BenefitBean objects and describes that table's columns
 * so the BeanManager base can create and load it. The constructor sets table and collection
 * settings before calling initConllection, and each row is keyed by its user id and benefit key
 * joined with "|".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DataBaseSystem;
namespace AssemblyCSharp
{
	public class BenefitBeanManager : BeanManager,LoginIMP
	{
		public BenefitBeanManager()
		{
		sTableName = "tbl_user_benefit";
		sConllectionName = "BenefitBeanManager,sColName";
		iConllectioninitNum=2;
		collectiontype = typeof(Hashtable);
		initConllection();
        }
        public override bool isSystemData()
        {
            return false;
        }
        public bool DosthBeforeLogin()
        {
            return true;
        }
		public override Bean initBeanBySDR(mySqliteReader  sqReader,DBManager2 db2,DBManager2 db3)
		{
			try
			{
                // For example, sUID "u1" and benKey "b2" give the id "u1|b2", so one user can hold
                // several distinct benefits.
                BenefitBean benefitBean=new BenefitBean(sqReader.getStr("sUID") +"|"+ sqReader.getStr("benKey"));
                    benefitBean.OpsUID=sqReader.getStr ("sUID");
                   benefitBean.OpbenKey=sqReader.getStr ("benKey");
                    benefitBean.OpbenSchedule=sqReader.getStr ("benSchedule");
                    benefitBean.OpbenState=sqReader.getInt ("benState");
                    benefitBean.OpsType=sqReader.getStr ("sType");
                    return benefitBean;
			}
			catch(Exception e)
			{
				Debug.LogException (e);
			}
			// Reached only when a column read throws; the exception is logged first.
			return null;
		}
		public override string getBeanName()
		{
            return "AssemblyCSharp.BenefitBean";
		}
		public override void myCreateTable (List<DBparameter> dbpara)
		{
			try
			{
				DBparameter  tempDB1 = new DBparameter ();
				tempDB1.tableName=sTableName;
				tempDB1.cols=new string[]{"sUID","benKey","benState","benSchedule","sType"};
				// Each type pairs with the column at the same index in cols, so both arrays must
				// keep the same length and order.
				tempDB1.colType=new string[]{"text","text","integer","integer","text"};
				dbpara.Add(tempDB1);
			}
			catch (Exception ex) 
			{
				ex.ToString ();
			}
			
		}
	}

}
