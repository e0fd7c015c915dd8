/*
 * Holds one stone row: row and iCow values, a small-session ID, a session round and a prefab name,
 * keyed by sStoneID. StoneBeanManager creates these beans from table rows and sets each value
 * through the Op-prefixed properties. getKey and setKey read and write the same ID field that the
 * constructor fills.
 */
namespace AssemblyCSharp
{
		public class StoneBean:Bean
		{
				
				private string sStoneID = string.Empty;
				private int iRow;
				private int iCow;
				private string sSmallSessionID = string.Empty;
				private int iSessionRound;
				private string sPrefabName = string.Empty;
			
				public StoneBean (string sKey) : base (sKey)
				{
						// The key is passed to the base constructor and also copied into sStoneID,
						// which getKey returns.
						sStoneID = sKey;
				}
				
				public override void setKey (string skey)
				{
						sStoneID = skey;
				}
				
				public override string getKey ()
				{
						return sStoneID;
				}
				
				
				public int OpiRow {
						get {
								return iRow;
						}
						set {
								iRow = value;
						}
				}
				
				public int OpiCow {
						get {
								return iCow;
						}
						set {
								iCow = value;
						}
				}
				
				/// <summary>
				/// StoneBeanManager loads at login only the rows whose value here is '0'.
				/// </summary>
				public string OpsSmallSessionID {
						get {
								return sSmallSessionID;
						}
						set {
								sSmallSessionID = value;
						}
				}
				
				public int OpiSessionRound {
						get {
								return iSessionRound;
						}
						set {
								iSessionRound = value;
						}
				}
				
				public string OpsPrefabName {
						get {
								return sPrefabName;
						}
						set {
								sPrefabName = value;
						}
				}
				
				/// <summary>
				/// Returns the class name of the manager that loads stones.
				/// </summary>
				public override string getManagerName ()
				{
						return "StoneBeanManager";
				}
		}
}
