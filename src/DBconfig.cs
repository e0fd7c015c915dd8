/*
 * Holds the SQLite file name and its path under GlobalGame.DBPath; the static initializer fixes
 * the path when the class is first used, so init must run again after DBPath changes.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class DBconfig
	{
		public DBconfig ()
		{
		}
		public static string DBName = "xiake.db";
		public static string ConnSqlLiteDbPath = GlobalGame.DBPath+"/"+DBName;
		public static string ConnString 
		{
			get 
			{
            // Both branches return the same path.
            if (Application.platform == RuntimePlatform.Android)
				{
					return ConnSqlLiteDbPath;
				}
				        else 
				{
					return ConnSqlLiteDbPath;
				}
			}
		}
		
		public static void init()
		{
			ConnSqlLiteDbPath = GlobalGame.DBPath+"/"+DBName;
		}
	}
}
