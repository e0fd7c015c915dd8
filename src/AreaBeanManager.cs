/*
 * Sets the collection name, an initial capacity of 6 and the Hashtable type before initConllection
 * runs, and reports AreaBean data as non-system data.
 */
using UnityEngine;
using System.Collections;

namespace AssemblyCSharp
{
	public class AreaBeanManager:BeanManager{
		public AreaBeanManager()
		{
			sConllectionName = "AreaBeanManager"+",sColName";
			iConllectioninitNum = 6;
            collectiontype = typeof(Hashtable);
			initConllection();
		}

		public override bool isSystemData()
		{
			return false;
		}
		/// <summary>
		/// 获取Bean的全名
		/// </summary>
		/// <returns>The bean name.</returns>
		public override string getBeanName()
		{
			return "AssemblyCSharp.AreaBean";
		}
	}
}
