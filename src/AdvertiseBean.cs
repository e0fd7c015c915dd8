/*
 * Holds one advertisement entry as a Bean. Its key doubles as the advertisement ID, and the detail
 * text is what gets displayed. The constructor, setKey, getKey and OpsAdvertiseID all read and
 * write the same sAdvertiseID field, so changing the ID also changes the key.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class AdvertiseBean:Bean
	{
		private string sAdvertiseID= string.Empty;
		private string sDetail = string.Empty;
		
		public AdvertiseBean(string sKey):base(sKey)
		{
			sAdvertiseID = sKey;
		}

		/******处理各属性的get和set开始*********/
		public string OpsAdvertiseID
     	{
			set{sAdvertiseID = value;}
			get {return sAdvertiseID;}
     	}

		public string OpsDetail
     	{
			set{sDetail = value;}
			get {return sDetail;}
     	}
     	/******处理各属性的get和set完毕*********/
		/// <summary>
		/// 集合中的bean的key 必须要和bean对象中的属性名称相同
		/// </summary>
		/// <param name="skey">Skey.</param>
		public override void setKey(string skey)
		{
			sAdvertiseID= skey;
		}
		/// <summary>
		/// 获取Key
		/// </summary>
		/// <returns>The key.</returns>
		public override string getKey()
		{
			return sAdvertiseID;
		}
		/// <summary>
		/// 获取BeanManager的全名
		/// </summary>
		/// <returns>The manager name.</returns>
		public override string getManagerName()
		{
			// Returns the namespace-qualified manager type name, the counterpart of
			// AdvertiseManager.getBeanName.
			return "AssemblyCSharp" +"."+"AdvertiseManager";
		}
	}
}
