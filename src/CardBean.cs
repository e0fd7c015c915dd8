/*
 * A card instance owned by a player. Its key is the instance ID, and OpsCardID names the card type
 * used to look up CardSysManager and CardAttributeManager. It also holds the level, cumulative
 * score, price and owner UID. The star is not stored; OpiStar fetches it from the card type on
 * every read.
 */
namespace AssemblyCSharp
{
    public class CardBean : Bean
    {
        private int iLevel;
        private int iScore;
        private string sCardID;
        private string sCardPrice = string.Empty;
        private string sId = string.Empty;
        private string sOwnUID = string.Empty;

        /// <summary>
        /// The constructor key is the instance ID only; the type ID in OpsCardID is set separately,
        /// as CardBasic.gecardBeanBySys does.
        /// </summary>
        public CardBean(string sKey) : base(sKey)
        {
            this.sId = sKey;
        }

        public override string getKey() => 
            this.sId;

        public override string getManagerName() => 
            "CardManager";

        public override void setKey(string skey)
        {
            this.sId = skey;
        }

        public int OpiLevel
        {
            get => 
                this.iLevel;
            set => 
                this.iLevel = value;
        }

        /// <summary>
        /// Cumulative score, compared against the cardUpLevelScore entries by
        /// CardBasic.addCardScore and upLevels.
        /// </summary>
        public int OpiScore
        {
            get => 
                this.iScore;
            set => 
                this.iScore = value;
        }

        public string OpsOwnUID
        {
            get => 
                this.sOwnUID;
            set => 
                this.sOwnUID = value;
        }

        public string OpsCardID
        {
            get => 
                this.sCardID;
            set => 
                this.sCardID = value;
        }

        public string OpsCardPrice
        {
            get => 
                this.sCardPrice;
            set => 
                this.sCardPrice = value;
        }

        /// <summary>
        /// Looks up CardSysManager on every read, so OpsCardID must be set and present there, or
        /// the cast result is dereferenced as null.
        /// </summary>
        public int OpiStar
        {
            get
            {
                int opiStar = 0;
                CardSysBean beanWithOutNet = (CardSysBean) BeanManager.getManagerInstance(typeof(CardSysManager)).getBeanWithOutNet(this.OpsCardID);
                opiStar = beanWithOutNet.OpiStar;
                return opiStar;
            }
        }
    }
}
