/*
 * Decides from an ID's numeric value whether a session is endless, through one shared instance.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	class UserEndlessSessionBasic : BeanBasic
	{
		protected UserEndlessSessionBasic ()
		{
		}

		public static UserEndlessSessionBasic instance = null;
		public static UserEndlessSessionBasic getInstance ()
		{
			if (instance == null) {
					instance = new UserEndlessSessionBasic ();
				}
			return instance;
		}

		public bool isEndLessSmallSession(string sSmallSessionID ){
			// Small IDs of 100000 and above are endless, so "100000" gives true and "99999" false.
			// int.Parse throws on an empty or non-numeric ID.
			if (int.Parse (sSmallSessionID) >= 100000) {
					return true;
		}
			return false;
	}

		public bool isEndLessBigSession(string sBigSessionID ){
			if (int.Parse (sBigSessionID) >= 1000) {
					return true;
			}
			return false;
		}

}
}
