/*
 * Manages bag beans in a Hashtable collection that the constructor sets up. Marks them as
 * non-system data and keeps a separate total-bags counter.
 */
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	public class BagsManager:BeanManager
	{
		private int iTotalBags;
		
		public BagsManager ()
		{
			sConllectionName = "BagsManager,sColName";
			iConllectioninitNum = 3;
			collectiontype = typeof(Hashtable);
			initConllection ();
		}

		public override bool isSystemData ()
		{
			return false;
		}
		public int opiTotalBags {
			get {
				return iTotalBags;
			}
			set {
				iTotalBags = value;
			}
		}

		public override string getBeanName ()
		{
			return "AssemblyCSharp.BagsBean";
		}
		public Hashtable getAllBags ()
		{
			// The cast holds only because the constructor sets collectiontype to Hashtable.
			return (Hashtable)ih;
		}
	}
}
