/*
 * Keeps a user's props from tbl_prop_user in a Hashtable collection. Unlike the system tables, it
 * is not marked as system data, and nothing is loaded before login.
 */
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	public class PropUserBeanManager : BeanManager, LoginIMP
	{
		public PropUserBeanManager()
		{
			this.sTableName = "tbl_prop_user";
			this.sConllectionName = "PropUserBeanManager,sColName";
			this.iConllectioninitNum = 2;
			this.collectiontype = typeof(Hashtable);
			this.initConllection();
		}

		public override bool isSystemData()
		{
			return false;
		}
		
		public override string getBeanName()
		{
			return "AssemblyCSharp.PropUserBean";
		}
	
		public bool DosthBeforeLogin()
		{
			return true;
		}
	}
}
