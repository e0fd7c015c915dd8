/*
 * Bean store for pending friend requests, holding FriendConfirmBean entries in a Hashtable-backed
 * collection. Before storing a bean, putBean queues its avatar download with QQDLThread under
 * opsFriendSub when the decoded image URL is not null per StringDeal.isNull. opsFriendSub is the
 * same key FriendConfirmListShow later reads from GlobalGame.QQSpriteTable.
 */
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
    public class FriendConfirmManager : BeanManager
    {
        public FriendConfirmManager()
        {
            sConllectionName = "FriendConfirmManager,sColName";
            iConllectioninitNum = 6;
            collectiontype = typeof(Hashtable);
            // Runs last, after the name, initial number and collection type it depends on are set.
            initConllection();
        }

        public override bool isSystemData()
        {
            return false;
        }

        public override void putBean(object obean)
        {
            FriendConfirmBean beanTemp = (FriendConfirmBean)obean;
            if (!StringDeal.isNull(beanTemp.OpsImgUrl))
            {
                QQDLThread.AddQQKeyList(beanTemp.opsFriendSub, beanTemp.OpsImgUrl);
            }
            // The bean is stored whether or not a download was queued.
            base.putBean(obean);
        }

        public override string getBeanName()
        {
            return "AssemblyCSharp.FriendConfirmBean";
        }
    }
}
