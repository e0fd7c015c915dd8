/*
 * Manager that keeps QQFriendSpriteBean objects in a Hashtable collection, does not mark them as
 * system data, and names that bean type for the base BeanManager.
 */
using UnityEngine;
using System.Collections;

namespace AssemblyCSharp
{
		public class QQFriendSpriteManager:BeanManager
		{
				public QQFriendSpriteManager ()
				{
						sConllectionName = "QQFriendSpriteManager,sColName";
						iConllectioninitNum = 6;
						collectiontype = typeof(Hashtable);
						initConllection ();
				}
		
				
				
				public override bool isSystemData ()
				{
						return false;
				}
		
		public override string getBeanName ()
		{
			return "AssemblyCSharp.QQFriendSpriteBean";
		}
		}
}
