/*
 * Applies the same registration and lookup rules as SysMemoryManager, but for user data read
 * through U.getConllection. It adds two cleanup methods. removeAllMemData empties every registered
 * Hashtable but keeps it registered. removeAllMemBysUID asks the matching BeanManager to drop one
 * user's entry from each Hashtable that holds it. Both copy the keys into an array and loop over
 * that copy.
 */
using System;
using System.Collections;

namespace AssemblyCSharp
{
	/// <summary>
	/// U内存管理（整个游戏期间存放的静态数据（主动加载获取的数据））
	/// </summary>
	public static class UserMemoryManager{
		
		#region 内存注册方法
		
		/**------------------------内存注册方法-----------------------------------**/
		/// <summary>
		/// 内存注册.（注册的键值必须保证不重复，否则返回false，存放数据时所使用的key值为数据管理类的管理名称）
		/// </summary>
		/// <param name='sMemName'>数据管理类的管理名称,conllection名称</param>
		/// <param name='iCollectionNum'>数据集合初始容量.</param>
		/// <param name='type'>Collection的类型.</param>
		public static bool regeditMem(string sMemName, int iCollectionNum,System.Type type)
		{ 
			object conllection= null;

			// Registering a name twice returns false and keeps the first collection.
			if (hREGEDIT_MEMORY.ContainsKey(sMemName))
			{
				return false;
			}
			else if(type == typeof(Hashtable))
			{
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
				return false;
			}

			// True is returned even when no collection was produced and nothing was stored.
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
			object o = null;
			// An unregistered name gives null.
			if(hREGEDIT_MEMORY.ContainsKey(sMemName))
			{
				o = hREGEDIT_MEMORY[sMemName];
			}
			return o;
		}

        /// <summary>
        /// 删除全部内存数据
        /// </summary>
        public static void removeAllMemData()
        {
            if (hREGEDIT_MEMORY == null)
            {
                return;
            }
			object [] keyAry = new object[hREGEDIT_MEMORY.Count] ;
			try
			{
				// The loop runs over a fixed snapshot of the keys, and each collection is then
				// read by key.
				hREGEDIT_MEMORY.Keys.CopyTo(keyAry,0);
				
				foreach(string key in keyAry)
				{ 
					
					object o = hREGEDIT_MEMORY[key];
					
					// The type must match Hashtable exactly; ArrayList and SortedList collections
					// keep their contents.
					if(o.GetType() == typeof(Hashtable))
					{
						((Hashtable)o).Clear();	
					}					
				}
			}
			catch(System.Exception Ex)
			{
				// An exception is logged and ends the loop, so the collections after the failing
				// key are left as they were.
				UnityEngine.Debug.Log(Ex.ToString());
			}
        }

		public static void removeAllMemBysUID(string sUID)
		{
            if (hREGEDIT_MEMORY == null)
            {
                return;
            }
			object [] keyAry = new object[hREGEDIT_MEMORY.Count] ;
			try
			{
				
				hREGEDIT_MEMORY.Keys.CopyTo(keyAry,0);
				
				foreach(string key in keyAry)
				{ 
					
					object o = hREGEDIT_MEMORY[key];
					
					if(o.GetType() == typeof(Hashtable))
					{
						// The test is on the Hashtable's keys, so only tables that hold sUID as a
						// key are touched.
						if( ((Hashtable)o).ContainsKey(sUID))
						{
							// The registry name is passed as the collection name, so it must have
							// the "ClassName,suffix" form that U.beanManager parses. Otherwise
							// beanManager returns null, and the call throws into the catch below.
							U.beanManager(key).removeUID(sUID);
						}					
					}
				}
			}
			catch(System.Exception Ex)
			{
				UnityEngine.Debug.Log(Ex.ToString());
			}            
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
