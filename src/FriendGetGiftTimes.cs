/*
 * A per-user count record. The key given to the constructor or setKey is stored in sUID and
 * returned by getKey, and getManagerName ties the record to FriendGetGiftManager.
 */
namespace AssemblyCSharp
{
	public class FriendGetGiftTimes:Bean
	{
		private int iTimes;
		private string sUID = string.Empty;


		public FriendGetGiftTimes(string sKey):base(sKey)
		{
			sUID = sKey;
		}
		
		public string OpsUID
		{
			get{return sUID;}
			set{sUID = value;}
		}
		public int OpiTimes
		{
			get{return iTimes;}
			set{iTimes = value;}
		}



		public override void setKey (string skey)
		{
			sUID = skey;
		}
		public override string getKey ()
		{
			return sUID;
		}
		public override string getManagerName ()
		{
			return "FriendGetGiftManager";
		}
	}
}
