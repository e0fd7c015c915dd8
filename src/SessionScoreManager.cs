/*
 * Stores session scores in a two-level Hashtable, where each big session ID maps to a Hashtable
 * from small session ID to SessionScoreBean. putBean replaces the base storage with this layout,
 * so lookups go through getBean and getBigSessionTotalStar. The data is non-system and no table
 * name is set.
 */
using System;
using System.Collections;

namespace AssemblyCSharp
{
	public class SessionScoreManager : BeanManager
	{
		public SessionScoreManager ()
		{
			sConllectionName = "SessionScoreManager,sColName";
			iConllectioninitNum = 6;
			collectiontype = typeof(Hashtable);
			initConllection ();
		}

		public override bool isSystemData ()
		{
			return false;
		}

		public override void putBean (object obean)
		{
			SessionScoreBean ssBean = (SessionScoreBean)obean;
			if(ssBean==null||StringDeal.isNull(ssBean.getKey())){
				return;
			}
			
			if (ih != null) {
				// Any entry with the same small ID is removed first, and it is put back only when
				// the do type is add. Any other do type therefore deletes it. A new big ID gets an
				// inner table holding the bean whatever its do type.
				if( ((Hashtable)ih).ContainsKey(ssBean.opsBigSessionID) ){
					Hashtable smallsessionIDstar = (Hashtable)((Hashtable)ih)[ssBean.opsBigSessionID];
					if(smallsessionIDstar.ContainsKey(ssBean.getKey()))
					{
						smallsessionIDstar.Remove(ssBean.getKey());
					}
					if(ssBean.getDoType() == Bean_Do_Type.add){
						smallsessionIDstar.Add(ssBean.getKey(),ssBean);
					}
				}else{
					Hashtable smallsessionIDstar = new Hashtable(1);
					smallsessionIDstar.Add(ssBean.getKey(),ssBean);
					((Hashtable)ih).Add(ssBean.opsBigSessionID,smallsessionIDstar);
				}
			}
		}
		
		public SessionScoreBean getBean(string sbigID,string sSmallID)
		{
			if(StringDeal.isNull(sbigID)||StringDeal.isNull(sSmallID))
			{
				return null;
			}else{
				// Returns null for an empty ID, an unknown big ID or an unknown small ID.
				if (ih != null && ((Hashtable)ih).Contains(sbigID)) {
					Hashtable smallsessionIDstar = (Hashtable)((Hashtable)ih)[sbigID];
					if(smallsessionIDstar.Contains(sSmallID))
					{
						return (SessionScoreBean)smallsessionIDstar[sSmallID];
					}
				}else{
					return null;
				}
			}
			return null;
		}
		
		public int getBigSessionTotalStar(string sbigID)
		{
			if(StringDeal.isNull(sbigID))
			{
				return 0;
			}else{
				if (ih != null && ((Hashtable)ih).Contains(sbigID)) {
					Hashtable smallsessionIDstar = (Hashtable)((Hashtable)ih)[sbigID];
					int bigSessionTotalStar = 0;
					ICollection sKeyColl = smallsessionIDstar.Keys;
					// Sums the stars of every small session in the group, so entries with 3 and 2
					// stars give 5.
					foreach( string skey in sKeyColl)
					{
						bigSessionTotalStar += ((SessionScoreBean)smallsessionIDstar[skey]).OpiSessionStar;
					}
					return bigSessionTotalStar;
				}else{
					return 0;
				}
			}
		}

		public override string getBeanName ()
		{
			return "AssemblyCSharp.SessionScoreBean";
		}
	}
}
