using System.Collections;

namespace AssemblyCSharp
{
	/// <summary>
	/// Endless progress for the player. It is not system data and is not preloaded at login.
	/// </summary>
	public class UserEndlessSessionManager : BeanManager , LoginIMP
	{
		public UserEndlessSessionManager ()
		{
			sTableName = "tbl_user_session_endless";
			sConllectionName = "UserEndlessSessionManager,sColName";
			iConllectioninitNum = 10;
			collectiontype = typeof(Hashtable);
			initConllection ();
		}
		
		public override bool isSystemData ()
		{
			return false;
		}

		public bool DosthBeforeLogin ()
		{
			return true;
		}
		
		/// <summary>
		/// Reads the key and both round fields from the row. A row with an empty sUID gives null.
		/// </summary>
		public override Bean initBeanBySDR (mySqliteReader sqReader, DBManager2 db2, DBManager2 db3)
		{
			string uid = sqReader.getStr("sUID");
			if(!StringDeal.isNull(uid))
			{
				UserEndlessSession bean = new UserEndlessSession(uid);
				bean.OpiRound = sqReader.getInt("iRound");
				bean.OpiMaxRound = sqReader.getInt("iMaxRound");
				return bean;
			}
			return null;
		}
		
		public override string getBeanName ()
		{
			return "AssemblyCSharp.UserEndlessSession";
		}
	}
}
