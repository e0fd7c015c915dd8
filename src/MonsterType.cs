/*
 * Holds one monster type row: hit points, defence, attack, a range string and a star value, keyed
 * by sMonsterTypeID. MonsterTypeManager creates these from table rows and sets each stat through
 * the OP-prefixed properties. getKey and setKey read and write the same ID field that the
 * constructor fills.
 */
namespace AssemblyCSharp
{
		public class MonsterType:Bean
		{	private string sMonsterTypeID = string.Empty;
				private int iHP;
				private int iDefence;
				private int iAttack;
				private string range=string.Empty;
				private int mstar;
		
				public MonsterType (string sKey) : base (sKey)
				{
						sMonsterTypeID = sKey;
				}
		
				public override void setKey (string skey)
				{
						sMonsterTypeID = skey;
				}
				
				public override string getKey ()
				{
						return sMonsterTypeID;
				}
		   
				public int OPiHP {
						get {
								return iHP;
						}
						set {
								iHP = value;
						}
				}
		
				public int OPiDefence {
						get {
								return iDefence;
						}
						set {
								iDefence = value;
						}
				}
				
				public int OPiAttack {
						get {
								return iAttack;
						}
						set {
								iAttack = value;
						}
				}
				
				/// <summary>
				/// Stored as text, matching the "text" type declared for column range in
				/// MonsterTypeManager.myCreateTable.
				/// </summary>
				public string OPrange {
						get {
								return range;
						}
						set {
								range = value;
						}
				}
				
				public int OPimstar {
						get {
								return mstar;
						}
						set {
								mstar = value;
						}
				}
				
				
				/// <summary>
				/// Returns the class name of the manager that loads this bean type.
				/// </summary>
				public override string getManagerName ()
				{
						return "MonsterTypeManager";
				}
		
		}
}
