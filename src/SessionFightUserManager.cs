/*
 * Holds fight opponents in a Hashtable collection marked as non-system data. Before storing a
 * bean, it registers the opponent's subno and image URL with QQDLThread.
 */
using System.Collections;
namespace AssemblyCSharp
{
	public class SessionFightUserManager : BeanManager
	{
		public SessionFightUserManager ()
		{
			sTableName = "tbl_session_fight_user";
			sConllectionName = "SessionFightUserManager,sColName";
			iConllectioninitNum = 15;
			collectiontype = typeof(Hashtable);
			initConllection ();
		}
		
		public override bool isSystemData ()
		{
			return false;
		}
		
		
		public override void putBean (object obean)
		{
			SessionFightUser sessionFightUser = (SessionFightUser)obean;
			
			// The URL checked and passed on is the decoded one from OpsImgUrl, and empty URLs are
			// skipped.
			if (!StringDeal.isNull(sessionFightUser.OpsImgUrl)) {
				QQDLThread.AddQQKeyList(sessionFightUser.OpsSubno, sessionFightUser.OpsImgUrl);
			}
			
			base.putBean (obean);
		}
		
		public override string getBeanName ()
		{
			return "AssemblyCSharp.SessionFightUser";
		}
	}
}
