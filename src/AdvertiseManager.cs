/*
 * Configures a Hashtable-typed collection for advertisement beans and hands out their detail texts
 * one at a time for display. getAdvertiseShowText consumes a cached list from the front and
 * reloads it from the collection once it is empty, so entries come round again in the order the
 * base query returns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class AdvertiseManager:BeanManager{

		/// <summary>
		/// Working copy consumed from the front; it is reloaded only when null or empty.
		/// </summary>
		private List<Bean> list;
		private object thisLock = new object();//锁对象
		public AdvertiseManager()
		{
			sConllectionName = "AdvertiseManager"+",sColName";
			iConllectioninitNum = 1;
            collectiontype = typeof(Hashtable);
			initConllection();
		}

		public override bool isSystemData()
		{
			return true;
		}
		/// <summary>
		/// 获取Bean的全名
		/// </summary>
		/// <returns>The bean name.</returns>
		public override string getBeanName()
		{
			return "AssemblyCSharp" +"."+"AdvertiseBean";
		}
		/// <summary>
		/// 获取显示文本
		/// </summary>
		/// <returns>The advertise show text.</returns>
		public string getAdvertiseShowText()
		{
			string s = string.Empty;
			// The lock makes the check, reload and removal one step, so two callers never receive
			// the same entry.
			lock (thisLock) 
			{
				if(list == null || list.Count == 0)
				{
					list = base.getListFromCollection(null,OrderType.Desc,null,null);
					if(list == null ||list.Count <= 0)
					{
						return string.Empty;
					}					
				}

				// Takes the first cached entry's detail and removes it. For example, with three
				// entries the fourth call reloads the list before reading.
				s = ((AdvertiseBean)list[0]).OpsDetail;
                list.RemoveAt(0);	
			}
			return s;
		}
	}
}
