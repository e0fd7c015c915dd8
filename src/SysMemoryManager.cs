/*
 * Keeps a process-wide registry of named collections for system data. regeditMem creates them and
 * getMem reads them back; S.getConllection forwards here. Each name can be registered once, and
 * the collection class is chosen from the Type passed in. No method here removes an entry, so a
 * registered collection stays for the whole run.
 */
using System;
using System.Collections;

namespace AssemblyCSharp
{
	/// <summary>
	/// S内存管理（整个游戏期间存放的静态数据（主动加载获取的数据））
	/// </summary>
	public static class SysMemoryManager{
		
		#region 内存注册区
		
		/**------------------------内存注册区-----------------------------------**/
		/// <summary>
		/// 内存注册.（注册的键值必须保证不重复，否则返回false，存放数据时所使用的key值为数据管理类的管理名称）
		/// </summary>
		/// <param name='sMemName'>数据管理类的管理名称,conllection名称</param>
		/// <param name='iCollectionNum'>数据集合初始容量.</param>
		/// <param name='type'>Collection的类型.</param>
		public static bool regeditMem(string sMemName, int iCollectionNum,System.Type type)
		{ 
			object conllection= null;

			// A name that is already registered returns false and keeps its existing collection
			// untouched.
			if (hREGEDIT_MEMORY.ContainsKey(sMemName))
			{
				return false;
			}
			else if(type == typeof(Hashtable))
			{
				// The count passed in is only the initial capacity; the collection grows as
				// needed.
				conllection = new Hashtable(iCollectionNum);
			}
			else if(type == typeof(ArrayList))
			{
				conllection = new ArrayList(iCollectionNum);
			}
			else if(type == typeof(SortedList))
			{
				conllection = new SortedList(iCollectionNum);
			}
			else if(type == typeof(System.Collections.ICollection))
			{
				//建立ICollection的项
				conllection = T.getInstanceByType(type,new object[]{iCollectionNum});
			}
			else
			{
				// Any other Type, such as a generic collection, is rejected with false.
				return false;
			}

			// If no collection was produced, nothing is stored, yet true is still returned.
			if(conllection != null)
			{
				hREGEDIT_MEMORY.Add(sMemName, conllection);
			}
			return true;
		}
		
		/**-----------------------------------------------------------------**/
		#endregion
		
		#region 内存存取区
		
		/**-----------------------内存存取区--------------------------------**/
		/// <summary>
		/// 获取内存
		/// </summary>
		/// <returns>The mem.</returns>
		/// <param name="sMemName">data manage</param>
		public static object getMem(string sMemName)
		{
			// An unregistered name gives null instead of throwing.
			object o = null;
			if(hREGEDIT_MEMORY.ContainsKey(sMemName))
			{
				o = hREGEDIT_MEMORY[sMemName];
			}
			return o;
		}
		/**-----------------------------------------------------------------**/
		#endregion
		
		#region 内存注册集合
		
		/**-----------------------内存注册集合--------------------------------**/
		private static System.Collections.Hashtable hREGEDIT_MEMORY = new System.Collections.Hashtable(20);
		/**-----------------------------------------------------------------**/
		#endregion
	}
}
