/*
 * Keeps system prop definitions from tbl_prop_sys in a Hashtable collection. It loads every row
 * before login while the collection is empty and turns each row into a PropSysBean.
 */
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	public class PropSysBeanManager : BeanManager, LoginIMP
	{
		public PropSysBeanManager()
		{
			this.sTableName = "tbl_prop_sys";
			this.sConllectionName = "PropSysBeanManager,sColName";
			this.iConllectioninitNum = 2;
			this.collectiontype = typeof(Hashtable);
			this.initConllection();
		}

		public override bool isSystemData()
		{
			return true;
		}
		
		public override string getBeanName()
		{
			return "AssemblyCSharp.PropSysBean";
		}
		
		public bool DosthBeforeLogin()
		{
			if (this.size() <= 0)
			{
				DBparameter dBparameter = new DBparameter();
				dBparameter.tableName = this.sTableName;
				dBparameter.cols = new string[]
				{
					"*"
				};
				this.initBeanFromTable(dBparameter);
			}
			return true;
		}

		/// <summary>
		/// There is no empty-key check here, unlike the lucky draw and login prize managers, so a
		/// row with a blank PropKey still becomes a bean.
		/// </summary>
		public override Bean initBeanBySDR(mySqliteReader sqReader, DBManager2 db2, DBManager2 db3)
		{
			return new PropSysBean(sqReader.getStr("PropKey"))
			{
				OpsPara1 = sqReader.getStr("sPara1"),
				OpsPara2 = sqReader.getStr("sPara2"),
				OpiGoldPrice = sqReader.getInt("iGoldPrice"),
				OpiMoneyPrice = sqReader.getInt("iMoneyPrice"),
				Opsdetail = sqReader.getStr("detail"),
				OpsType = sqReader.getStr("sType"),
				OpsAlterPara = sqReader.getStr("sAlterPara")
			};
		}
	}
}
