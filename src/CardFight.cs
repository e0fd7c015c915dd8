/*
 * Record of one card placed in a fight team, held by CardFightManager. CardBasic.checkIsUsing
 * scans these records and compares OpsCardId with a CardBean's instance key.
 */
namespace AssemblyCSharp
{
    public class CardFight : Bean
    {
        private string sSeq = string.Empty;
        private string sCardId = string.Empty;
        private string sOwnUID = string.Empty;
        /// <summary>
        /// A new record belongs to team 1 until OpiTeamID is set.
        /// </summary>
        private int iTeamID = 1;

        public CardFight(string sKey) : base(sKey)
        {
            this.ig = sKey;
        }

        public override string getManagerName() => 
            "CardFightManager";

        public string OpsSeq
        {
            get => 
                this.sSeq;
            set => 
                this.sSeq = value;
        }

        public string OpsCardId
        {
            get => 
                this.sCardId;
            set => 
                this.sCardId = value;
        }

        public string OpsOwnUID
        {
            get => 
                this.sOwnUID;
            set => 
                this.sOwnUID = value;
        }

        public int OpiTeamID
        {
            get => 
                this.iTeamID;
            set => 
                this.iTeamID = value;
        }
    }
}
