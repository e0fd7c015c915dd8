/*
 * Holds one small session row: reward and recommendation numbers, background and atlas names,
 * descriptions, scene skill IDs, a daily fight limit and an OpsTime schedule string. The small
 * session ID is the key, and OpsBigSessionID links it to its big session. Its monsters load on
 * first request.
 */
using System;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class SmallSessionBean : Bean
	{
		private int iAllRound;
		private int iSprite;
		private int iScore;
		private int iMoney;
		private int iRecAtt;
		private int iRecDef;
		/// <summary>
		/// The maximum fights per day, from which getRestTimeToday subtracts the recorded fight
		/// count.
		/// </summary>
		private int iLimitFightPerDay;
		
		private string sSmallSessionID = string.Empty;
		private string sName = string.Empty;
		private string sBigSessionID = string.Empty;
		private string sBackPicID = string.Empty;
		private string sAtlas = string.Empty;
		private string sDes = string.Empty;
		/// <summary>
		/// The schedule string read by SmallSessionBasic: "day", "week", or "week" followed by
		/// weekday digits.
		/// </summary>
		private string sTime = string.Empty;
		private string sDefeatDes = string.Empty;
		/// <summary>
		/// Kept as raw text, and nothing here parses it.
		/// </summary>
		private string sCoefficient = string.Empty;
		
		private string sSceneSkillID = string.Empty;
		private string sSceneCallSkillID = string.Empty;
		
		/// <summary>
		/// The constructor and setKey write the same field, so getKey stays in step with the ID.
		/// </summary>
		public SmallSessionBean (string sKey) : base (sKey)
		{
			sSmallSessionID = sKey;
		}
		
		public override void setKey (string skey)
		{
			sSmallSessionID = skey;
		}
		
		public override string getKey ()
		{
			return sSmallSessionID;
		}
		
		public string OpsName {
			get {
				return sName;
			}
			set {
				sName = value;
			}
		}
		
		public string OpsBigSessionID {
			get{
				return sBigSessionID;
			}
			set{
				sBigSessionID = value;
			}
		}
		
		/// <summary>
		/// Held as a string, although SmallSessionManager reads it from the iBackPicID column.
		/// </summary>
		public string OpsBackPicID {
			get{
				return sBackPicID;
			}
			set{
				sBackPicID = value;
			}
		}
		
		public string OpsAtlas {
			get{
				return sAtlas;
			}
			set{
				sAtlas = value;
			}
		}
		
		public int OpiAllRound {
			get{
				return iAllRound;
			}
			set{
				iAllRound = value;
			}
		}
		
		public int OpiSprite {
			get{
				return iSprite;
			}
			set{
				iSprite = value;
			}
		}
		
		public int OpiScore {
			get{
				return iScore;
			}
			set{
				iScore = value;
			}
		}
		
		public int OpiMoney {
			get{
				return iMoney;
			}
			set{
				iMoney = value;
			}
		}
		
		public int OpiRecAtt {
			get{
				return iRecAtt;
			}
			set{
				iRecAtt = value;
			}
		}
		
		public int OpiRecDef {
			get{
				return iRecDef;
			}
			set{
				iRecDef = value;
			}
		}
		
		public string OpsDes {
			get{
				return sDes;
			}
			set{
				sDes = value;
			}
		}
		
		public string OpsTime {
			get{
				return sTime;
			}
			set{
				sTime = value;
			}
		}
		
		public string OpsDefeatDes {
			get{
				return sDefeatDes;
			}
			set{
				sDefeatDes = value;
			}
		}

		public int OpiLimitFightPerDay {
			get{
				return iLimitFightPerDay;
			}
			set{
				iLimitFightPerDay = value;
			}
		}

		public string OpsCoefficient {
			get{
				return sCoefficient;
			}
			set{
				sCoefficient = value;
			}
		}

		public string OpsSceneSkillID {
			get{
				return sSceneSkillID;
			}
			set{
				sSceneSkillID = value;
			}
		}

		public string OpsSceneCallSkillID {
			get{
				return sSceneCallSkillID;
			}
			set{
				sSceneCallSkillID = value;
			}
		}

		private List<Bean> monsterBeantable = new List<Bean>(6);//monster_list
		public List<Bean> OpmonsterBeantable {
			get {
				// Loaded from MonsterBeanManager, keeping rows whose sSmallSessionID matches,
				// ascending with an empty sort key. An empty result is not kept, so each read
				// repeats the lookup until a monster matches.
				if(monsterBeantable==null||monsterBeantable.Count<=0){
					monsterBeantable = BeanManager.getManagerInstance(typeof(MonsterBeanManager)).getListFromCollection("",
							OrderType.Asc ,new string[]{"sSmallSessionID"},new string[]{sSmallSessionID});
				}
				return monsterBeantable;
			}
		}
		
		public override string getManagerName ()
		{
			return "SmallSessionManager";
		}
	}
}
