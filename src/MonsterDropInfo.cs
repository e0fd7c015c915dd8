/*
 * Holds one monster's drop data (money plus a card ID and card attribute), keyed by the monster
 * ID.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class MonsterDropInfo : Bean//怪物掉落信息
    {
		private int iDropMoney;	private string sMonsterID = string.Empty;
        private string sCardID = string.Empty;	private string sCardAttribute = string.Empty;
		
        public MonsterDropInfo(string sMonsterID) : base(sMonsterID){this.sMonsterID = sMonsterID;}
		/// <summary>
		/// Setting this also changes what getKey returns, because both use sMonsterID.
		/// </summary>
		public string OpsMonsterID{get { return sMonsterID;}set { sMonsterID = value;}}
        public override string getKey(){return sMonsterID;}//得到key值（重载函数）
        
		public int OpiDropMoney{get { return iDropMoney;}set { iDropMoney = value;}}
        public string OpsCardID{get { return sCardID;}set { sCardID = value;}}
        public string OpsCardAttribute{get { return sCardAttribute;}set { sCardAttribute = value;}}
	
	}
}
