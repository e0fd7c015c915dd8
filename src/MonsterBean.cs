/*
 * Holds one monster row keyed by sMonsterID: its wave and session placement, sprite resources,
 * grid position, attribute, skill and type IDs. MonsterBeanManager fills it from the tbl_monster
 * columns of the same names, and getManagerName ties it back to that manager.
 */
namespace AssemblyCSharp
{
    public class MonsterBean : Bean
    {

        /// <summary>
        /// The key goes both to the base constructor and to sMonsterID, which getKey reads.
        /// </summary>
        public MonsterBean(string sKey) : base(sKey) { sMonsterID = sKey; }



        private string sMonsterID = string.Empty;
        /// <summary>
        /// Updates sMonsterID, the value getKey returns.
        /// </summary>
        public override void setKey(string skey)
        {
            sMonsterID = skey;
        }
        public override string getKey()
        {
            return sMonsterID;
        }

        private string sAttributeType = string.Empty;
        public string OpsAttributeType
        {
            get { return sAttributeType; }
            set { sAttributeType = value; }
        }


        private int iRound = 0;
        /**
         *第几波怪兽出现
         */
        public int OpiRound
        {
            get { return iRound; }
            set { iRound = value; }
        }


        private string sResourceName = string.Empty;
        public string OpsResourceName
        {
            get { return sResourceName; }
            set { sResourceName = value; }
        }

        private string sAtlasNameForTK2D = string.Empty;
        public string OpsAtlasNameForTK2D
        {
            get { return sAtlasNameForTK2D; }
            set { sAtlasNameForTK2D = value; }
        }

        /// <summary>
        /// OpiRow and OpiCow are filled from the integer columns iRow and iCow.
        /// </summary>
        private int iRow = 0;
        public int OpiRow
        {
            get { return iRow; }
            set { iRow = value; }
        }

        private int iCow = 0;
        public int OpiCow
        {
            get { return iCow; }
            set { iCow = value; }
        }



        /// <summary>
        /// MonsterBasic.getMonsterType resolves this ID to a MonsterType.
        /// </summary>
        private string sMonsterTypeID = string.Empty;
        //指向怪物属性数据表tbl_monstertype.sMonsterTypeID
        public string OpsMonsterTypeID
        {
            get { return sMonsterTypeID; }
            set { sMonsterTypeID = value; }
        }

        private string sSmallSessionID = string.Empty;
        public string OpsSmallSessionID
        {
            get { return sSmallSessionID; }
            set { sSmallSessionID = value; }
        }
        private int iSessionRound = 0;
        public int OpiSessionRound
        {
            get { return iSessionRound; }
            set { iSessionRound = value; }
        }
        private string sSkillId = string.Empty;
        /**
         * 魔法卡或者灵魂武器的ID
         */
        public string OpsSkillId
        {
            get { return sSkillId; }
            set { sSkillId = value; }
        }
        private string sMonsterType = string.Empty;
        /**
         * 怪物类型
         * 类型A：近战
         * 类型B：远程
         * 类型C：BOSS
         * 类型D：领主
         */
        public string OpsMonsterType
        {
            get { return sMonsterType; }
            set { sMonsterType = value; }
        }
        /// <summary>
        /// Must match the name of MonsterBeanManager, the manager that builds these beans.
        /// </summary>
        public override string getManagerName()
        {
            return "MonsterBeanManager";
        }
    }
}
