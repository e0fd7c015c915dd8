/*
 * Bean manager for friend-search results, backed by a Hashtable. Each putBean clears the table
 * before storing, so a new search result replaces the earlier ones. putBean also queues the avatar
 * download. getSerchFriendID reads the stored entry back.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
namespace AssemblyCSharp
{
    public class FriendSearchManager : BeanManager
    {
        /// <summary>
        /// Reads the base collection as a Hashtable, which matches the collectiontype chosen in the
        /// constructor.
        /// </summary>
        protected new Hashtable ih { get { return (Hashtable)base.ih; } }
        public FriendSearchManager()
        {
            sConllectionName = typeof(FriendSearchManager).Name + ",sColName";
            iConllectioninitNum = 1;
            collectiontype = typeof(Hashtable);
            // The name, initial size and type must be set before initConllection builds the
            // collection.
            initConllection();
        }
        public override bool isSystemData()
        {
            return false;
        }
		
        public FriendSearchBean getSerchFriendID()
        {           
            // Sorts by opiLevel in descending order and returns the first bean, or null when
            // nothing is stored.
            List<Bean> list = getListFromCollection("opiLevel",OrderType.Desc,null,null);
            if (list != null && list.Count > 0)
                return (FriendSearchBean)list[0];
            return null;
        }
        public override void putBean(System.Object obean)
        {
            // If the collection is missing, the bean is dropped without notice.
            if (ih != null)
            {
                FriendSearchBean frindSearhbean = (FriendSearchBean)obean;               
                // Clearing before base.putBean means only the latest search result is kept.
                ih.Clear();
                // Only a non-empty decoded URL is queued, keyed by the friend's opsFriendSub.
                if (!StringDeal.isNull(frindSearhbean.OpsImgUrl))
                {//有地址就加入到下载队列
                    QQDLThread.AddQQKeyList(frindSearhbean.opsFriendSub, frindSearhbean.OpsImgUrl);
                }
                base.putBean(obean);
            }
        }
        public override String getBeanName()
        {
            return typeof(FriendSearchBean).FullName;
        }  
    }
}
