/*
 * Caches friend-fight beans in a Hashtable-backed collection. Before a bean is stored, its
 * non-empty image URL is passed to AddQQKeyList together with OpsSubno.
 */
using System.Collections;




namespace AssemblyCSharp
{
		//好友信息缓存类
		public class FriendFightManager : BeanManager
		{
				public FriendFightManager () : base ()
				{
						// Name, initial size and collection type must be set before
						// initConllection, which runs last.
						sConllectionName = "FriendFightManager,sColName";
                        iConllectioninitNum = 10;
               
                        collectiontype = typeof(Hashtable);
                        initConllection ();
				}

               public override void putBean(object obean)
                {
                    // When ih is null the bean is dropped, and neither the URL queueing nor the
                    // base store happens.
                    if (ih != null)
                    {
                        FriendFightBean ffbean=(FriendFightBean)obean;
                        if(!StringDeal.isNull(ffbean.opsImgUrl))
                        {
                            QQDLThread.AddQQKeyList(ffbean.OpsSubno, ffbean.opsImgUrl);
                        }
                        base.putBean(obean);
                    }
                }

                public override bool isSystemData()
                {
                    return false;
                }

			    public override string getBeanName()
                {
                    return "AssemblyCSharp.FriendFightBean";
                }
		}
}
