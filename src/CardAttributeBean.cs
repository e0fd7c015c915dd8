/*
 * Attribute row for one card type, keyed by card ID: base attack, defence and HP, their per-level
 * increments and a count. CardAttributeManager fills it from tbl_card_att, and CardBasic reads it
 * to compute stats as base plus increment times level.
 */
namespace AssemblyCSharp
{
    public class CardAttributeBean : Bean
    {
        private int iAttack;
        private string sCardID;
        private int iDefence;
        private int iNum;
        private int iHP;
        private int iUpAttack;
        private int iUpDefence;
        private int iUpHP;

        /// <summary>
        /// The key becomes sCardID, so getKey, setKey and OpsCardID all read and write that one
        /// field.
        /// </summary>
        public CardAttributeBean(string sKey) : base(sKey)
        {
            this.sCardID = string.Empty;
            this.sCardID = sKey;
        }

        public override string getKey() => 
            this.sCardID;

        public override string getManagerName() => 
            "CardAttributeManager";

        public override void setKey(string skey)
        {
            this.sCardID = skey;
        }

        public string OpsCardID
        {
            get => 
                this.sCardID;
            set => 
                this.sCardID = value;
        }

        public int OpiAttack
        {
            get => 
                this.iAttack;
            set => 
                this.iAttack = value;
        }

        public int OpiDefence
        {
            get => 
                this.iDefence;
            set => 
                this.iDefence = value;
        }

        /// <summary>
        /// Returned unchanged by CardBasic.getCardNum.
        /// </summary>
        public int OpiNum
        {
            get => 
                this.iNum;
            set => 
                this.iNum = value;
        }

        public int OpiHP
        {
            get => 
                this.iHP;
            set => 
                this.iHP = value;
        }

        /// <summary>
        /// Per-level increment: with OpiAttack 10 and OpiUpAttack 2, CardBasic.getCardAtt gives 10
        /// + 2 × 3 = 16 at level 3.
        /// </summary>
        public int OpiUpAttack
        {
            get => 
                this.iUpAttack;
            set => 
                this.iUpAttack = value;
        }

        public int OpiUpDefence
        {
            get => 
                this.iUpDefence;
            set => 
                this.iUpDefence = value;
        }

        public int OpiUpHP
        {
            get => 
                this.iUpHP;
            set => 
                this.iUpHP = value;
        }
    }
}
