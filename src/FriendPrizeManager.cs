/*
 * Caches FriendPrizeBean entries in a Hashtable collection with an initial size of 6. isSystemData
 * returns false for this data, and getBeanName gives the bean type's full name.
 */
using System.Collections;
using UnityEngine;
namespace AssemblyCSharp
{
		//好友信息缓存类
		public class FriendPrizeManager : BeanManager
		{
				public FriendPrizeManager () : base ()
				{
						sConllectionName = "FriendPrizeManager,sColName";
						iConllectioninitNum = 6;
		
						collectiontype = typeof(Hashtable);
						initConllection ();
				}
				
                public override bool isSystemData()
                {
                    return false;
                }

			    public override string getBeanName()
                {
                    return "AssemblyCSharp.FriendPrizeBean";
                }
		}
}
