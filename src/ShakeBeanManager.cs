/*
 * Manager for ShakeBean records, backed by the tbl_shake table and a Hashtable collection, and
 * flagged as player data rather than system data.
 */
using System.Collections;

namespace AssemblyCSharp
{
	public class ShakeBeanManager:BeanManager
	{
		public ShakeBeanManager ()
		{
			sTableName = "tbl_shake";
			sConllectionName = "ShakeBeanManager,sColName";
			iConllectioninitNum = 2;
			collectiontype = typeof(Hashtable);
			// Called last so it sees the table, collection name, size and type set above.
			initConllection ();
		}

		public override bool isSystemData ()
		{
			return false;
		}

		public override string getBeanName ()
		{
			return "AssemblyCSharp.ShakeBean";
		}
	}
}
