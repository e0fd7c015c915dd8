/*
 * Holds one call-skill detail row, keyed by the monster ID passed to the constructor. Apart from
 * the key, the fields are set through object-initializer properties by
 * MonsterCallSkillDetailManager.initBeanBySDR. setKey, getKey and opsMonsterID all read or write
 * the same sMonsterID field. getManagerName returns the name of the manager class that builds
 * these beans.
 */
namespace AssemblyCSharp
{
		public class MonsterCallSkillDetialBean:Bean
		{
				private string sMonsterID = string.Empty;
				private string sType = string.Empty;
				private string sPosition = string.Empty;
				private int iCallMonsterTimes;
				private string sCallMonsterID = string.Empty;
				private string sCallMonsterNum = string.Empty;
			
				/// <summary>
				/// The key goes to the base constructor and is also copied into sMonsterID, which
				/// getKey returns.
				/// </summary>
				public MonsterCallSkillDetialBean (string sKey) :base (sKey)
				{
						sMonsterID = sKey;
				}
		
				public string opsMonsterID {
						get {
								return sMonsterID;
						}
						set {
								sMonsterID = value;
						}
				}
		
		
				public string opsType {
						get {
								return sType;
						}
						set {
								sType = value;
						}
				}
		
				public string opsPosition {
						get {
								return sPosition;
						}
						set {
								sPosition = value;
						}
				}
		
				public string opsCallMonsterID {
						get {
								return sCallMonsterID;
						}
						set {
								sCallMonsterID = value;
						}
				}
		
				/// <summary>
				/// Kept as the raw column string; nothing here parses it into a number.
				/// </summary>
				public string opsCallMonsterNum {
						get {
								return sCallMonsterNum;
						}
						set {
								sCallMonsterNum = value;
						}
				}
		
				public int opiCallMonsterTimes {
						get {
								return iCallMonsterTimes;
						}
						set {
								iCallMonsterTimes = value;
						}
				}
		
				/// <summary>
				/// Writes only the local field; whatever the base constructor stored from sKey is
				/// not touched here.
				/// </summary>
				public override void setKey (string skey)
				{
						sMonsterID = skey;
				}
		
				public override string getKey ()
				{
						return sMonsterID;
				}
		
		
				public override string getManagerName ()
				{
						return "MonsterCallSkillDetailManager";
				}
		
		}
}
