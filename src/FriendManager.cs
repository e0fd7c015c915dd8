/*
 * Holds friend beans in a Hashtable collection, queues each friend's avatar URL for download as
 * beans arrive, and finds a friend by account sub.
 */
using System;
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	public class FriendManager:BeanManager
	{

		public FriendManager()
		{
			this.sConllectionName = "FriendManager,sColName";
			this.iConllectioninitNum = 6;
			this.collectiontype = typeof(Hashtable);
			this.initConllection();
		}

		public override bool isSystemData ()
		{
			return false;
		}

		public override string getBeanName ()
		{
			return "AssemblyCSharp.FriendBean";
		}

        public override void putBean(object obean)
        {
            FriendBean fb = (FriendBean)obean;
            // Beans without an image URL skip the download queue. The sub key is the one the list
            // uses to look up avatar bytes in GlobalGame.QQSpriteTable.
            if (!StringDeal.isNull(fb.OpsImgUrl))
            {
                QQDLThread.AddQQKeyList(fb.opsFriendSub, fb.OpsImgUrl);
            }
            base.putBean(obean);
        }

        /// <summary>
        /// 用好友账号获得好友信息
        /// </summary>
		public FriendBean getBeanWithSub (string sTSub)
		{
            // Linear scan in key order that returns the first match, or null when no friend has
            // that sub.
            IEnumerator keysIt = this.keys().GetEnumerator();
            while (keysIt.MoveNext())
            {
                string key = keysIt.Current + string.Empty;
                FriendBean fb = (FriendBean)this.getBeanWithOutNet(key);
                if (fb.opsFriendSub.Equals(sTSub))
                {
                    return fb;
                }
            }
			return null;
		}
	}
}
