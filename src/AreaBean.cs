/*
 * Describes one server area: its ID, type, name, status code, and the server address and port to
 * connect to. The area ID is also the bean key, so the constructor, setKey, getKey and opsAreaID
 * all share one field.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class AreaBean:Bean
	{
        private string sAreaID = "";//区域编号
        private int iAreaType;//区域类型
        private string sAreaName = "";//区域名称
        private string sStatus = "";//区域状态
        private string sServerLinkIP = "";//服务器连接IP地址
        private int iLinkPort;//服务器连接端口号
		
		/// <summary>
		/// The key passed in becomes the area ID; the other fields keep their defaults until set.
		/// </summary>
		public AreaBean(string sKey):base(sKey)
		{
            sAreaID = sKey;
		}

		/******处理各属性的get和set开始*********/
        public string opsAreaID //区域编号
     	{
            set { sAreaID = value; }
            get { return sAreaID; } 
     	}
        
        /// <summary>
        /// Read by AreaBeanBasic.isNewArea, where type 0 counts as a new area and any other value
        /// does not.
        /// </summary>
        public int opiAreaType //区域类型
     	{
            set { iAreaType = value; }
            get { return iAreaType; }
     	}

        public string opsAreaName //区域名称
     	{
            set { sAreaName = value; }
            get { return sAreaName; }
     	}

        /// <summary>
        /// Holds a code string that AreaBeanBasic compares against "0", "1" and "2". The empty
        /// default matches none of them.
        /// </summary>
        public string opsStatus //区域状态
     	{
            set { sStatus = value; }
            get { return sStatus; }
     	}
        
        public string opsServerLinkIP //服务器连接IP地址
     	{
            set { sServerLinkIP = value; }
            get { return sServerLinkIP; }
     	}
        
        public int opiLinkPort //服务器连接端口号
     	{
            set { iLinkPort = value; }
            get { return iLinkPort; }
     	}
     	/******处理各属性的get和set完毕*********/
		/// <summary>
		/// 集合中的bean的key 必须要和bean对象中的属性名称相同
		/// </summary>
		/// <param name="skey">Skey.</param>
		public override void setKey(string skey)
		{
            sAreaID = skey;
		}
		/// <summary>
		/// 获取Key
		/// </summary>
		/// <returns>The key.</returns>
		public override string getKey()
		{
			return sAreaID;
		}
		/// <summary>
		/// 获取BeanManager的全名
		/// </summary>
		/// <returns>The manager name.</returns>
		public override string getManagerName()
		{
			// Unlike AdvertiseBean, this manager name carries no namespace prefix.
			return "AreaBeanManager";
		}
	}
}
