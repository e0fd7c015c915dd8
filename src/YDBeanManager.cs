using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Holds the tutorial steps still to show, in memory only: they come from server pushes and
	/// are removed once shown (or all cleared by FriendAddOK).
	/// </summary>
	public class YDBeanManager : BeanManager
	{
		public YDBeanManager()
		{
			this.sConllectionName = "YDBeanManager,sColName";
			this.iConllectioninitNum = 4;
			this.collectiontype = typeof(Hashtable);
			this.initConllection();
		}

		public override bool isSystemData()
		{
			return false;
		}

		public override string getBeanName()
		{
			return "AssemblyCSharp.YDBean";
		}
	}
}
