/*
 * Stores QQFriendRoundBean objects in a Hashtable collection. Before each bean is stored, putBean
 * queues the bean's decoded image URL with QQDLThread under the bean's key. URLDecode undoes only
 * a small fixed set of percent-escapes.
 */
using UnityEngine;
using System.Collections;

namespace AssemblyCSharp
{
		public class QQFriendRoundManager:BeanManager
		{
				public static Hashtable QQSprite = null;
		
				public QQFriendRoundManager ()
				{
						sConllectionName = "QQFriendRoundManager,sColName";
						iConllectioninitNum = 6;
						collectiontype = typeof(Hashtable);
						initConllection ();
				}
		
		public static string URLDecode(string surl)
		{
			if(surl==null){
				return null;
			}
			string strTemp = surl;
			strTemp = strTemp.Replace("%3A", @":");
			strTemp = strTemp.Replace("%2F", @"/");
			strTemp = strTemp.Replace("%3F", @"?");
			strTemp = strTemp.Replace("%26", @"&");
			strTemp = strTemp.Replace("%3D", @"=");
			return strTemp;
		}

		public override void putBean (object obean)
		{
			QQFriendRoundBean bean=(QQFriendRoundBean)obean;
			// When StringDeal.isNull rejects the URL, nothing is queued. The bean is stored either
			// way, and any object that is not a QQFriendRoundBean fails the cast above.
			if(!StringDeal.isNull(bean.opsImgUrl)){
				QQDLThread.AddQQKeyList(bean.getKey(),bean.opsImgUrl);
			}
			base.putBean (obean);
		}
				public override bool isSystemData ()
				{
						return false;
				}
		
		public override string getBeanName ()
		{
				return "AssemblyCSharp.QQFriendRoundBean";
		}
		}
}
