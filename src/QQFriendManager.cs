/*
 * Bean manager for QQFriendBean records kept in a Hashtable. putBean queues each friend's decoded
 * avatar URL with QQDLThread before storing the bean, and URLDecode undoes a few percent escapes.
 */
using UnityEngine;
using System.Collections;
using System;


namespace AssemblyCSharp
{
	public class QQFriendManager:BeanManager
	{
		public QQFriendManager():base()
		{
			sConllectionName = "QQFriendManager,sColName";
			iConllectioninitNum=6;
			collectiontype = typeof(System.Collections.Hashtable);
			initConllection();
		}
		
		public static Hashtable QQSprite=null;
		
		public static string URLDecode(string surl)
		{
			if (surl == null) return null;
			string url=surl;
			url = url.Replace("%3A", ":");
			url = url.Replace("%2F", "/");
			url = url.Replace("%3F", "?");
			url = url.Replace("%26", "&");
			url = url.Replace("%3D", "=");
			
			return url;
		}
		
		public override void putBean(object obean)
		{
			QQFriendBean friend = (QQFriendBean)obean;
			// opsImgUrl is already decoded here. An empty URL skips the download queue, but the
			// bean is still stored.
			if(!StringDeal.isNull(friend.opsImgUrl))
			{
				
				QQDLThread.AddQQKeyList(friend.getKey(),friend.opsImgUrl);
			}
			
			base.putBean(obean);
		}
		
		public override bool isSystemData()
		{
			return false;
		}
		
		public override string getBeanName ()
		{
			return "AssemblyCSharp.QQFriendBean";
		}

	}
}
