/*
 * Bean manager for FriendGetGiftTimes records, which it names through getBeanName, keeps in a
 * Hashtable collection and reports as non-system data.
 */
namespace AssemblyCSharp
{
	public class FriendGetGiftManager:BeanManager
	{
		public FriendGetGiftManager():base()
		{
			sConllectionName = "FriendGetGiftManager,sColName";
			iConllectioninitNum=1;
			collectiontype = typeof(System.Collections.Hashtable);
			initConllection();
		}
		public override bool isSystemData()
		{
			return false;
		}
		public override string getBeanName()
		{
			return "AssemblyCSharp.FriendGetGiftTimes";
		}

	}
}
