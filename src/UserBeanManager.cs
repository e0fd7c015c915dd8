using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Holds the player's UserBean in memory. It has no table: the bean comes only from server
	/// pushes, so nothing is loaded at login. Being user data, it is dropped with the other user
	/// collections on a new login.
	/// </summary>
	public class UserBeanManager : BeanManager
	{
		public UserBeanManager()
		{
			this.sConllectionName = "UserBeanManager,sColName";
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
			return "AssemblyCSharp.UserBean";
		}

		/// <summary>
		/// FirstCreateManager starts the table-creation chain here. This manager adds no table and
		/// hands on to SkillSysManager, the one chain start that no other manager points to.
		/// </summary>
		public override CreateTableIMP getNextCreateIMP()
		{
			return BeanManager.getManagerInstance("SkillSysManager");
		}
	}
}
