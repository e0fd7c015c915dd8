/*
 * Reads user-data collections through UserMemoryManager. It also builds BeanManager objects from a
 * collection name such as "AreaBeanManager,sColName" and caches each one in ManagerInstance under
 * the full name, so later calls reuse it.
 */
using System;
using System.Collections;

namespace AssemblyCSharp
{
	/// <summary>
	/// U内存（整个游戏期间存放的静态数据（主动加载获取的数据））
	/// </summary>
	public static class U {
		public static Hashtable ManagerInstance = new Hashtable(10);
		/// <summary>
		/// 获取Conllection集合
		/// </summary>
		/// <param name="collectionName">Conllection名称</param>
		/// <returns>The conllection.</returns>
		public static System.Object getConllection(System.String collectionName) {
			return UserMemoryManager.getMem(collectionName);
		}
        public static BeanManager beanManager(System.String collectionName)
        {
			if(ManagerInstance.ContainsKey(collectionName))
			{
				return (BeanManager)ManagerInstance[collectionName];
			}

			string[] colKey = collectionName.Split(new char[]{','});

			// A name without a comma yields a single part, and null is returned.
			if(colKey.Length >=2)
			{
				if(colKey[0].IndexOf(".") < 0)
				{
					// A class name without a dot gets the namespace added, so AreaBeanManager
					// becomes AssemblyCSharp.AreaBeanManager.
					colKey[0] = "AssemblyCSharp"+"."+colKey[0];
				}
				object i = T.getInstance(colKey[0],null);

				if(i is BeanManager)
				{
					// Only BeanManager results are cached; any other object is dropped, and null
					// is returned.
					ManagerInstance.Add(collectionName,i);
					return (BeanManager)i;
				}
			}
			return null;
        }
			
	}
}
