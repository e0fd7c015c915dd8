/*
 * Card arithmetic on top of the bean managers. getInstance creates the singleton and, on its first
 * call only, parses the comma-separated level-score and merge-score lists from the "basicconf"
 * configure bean into the static arrays, so it must run before any method that indexes them. Stat
 * methods combine CardAttributeManager rows with a level. Score methods read the cumulative
 * thresholds in cardUpLevelScore. Merge value and cost come from supplyScore.
 */
namespace AssemblyCSharp
{
    using System;
    using System.Collections.Generic;

    public class CardBasic : BeanBasic
    {
        /// <summary>
        /// Merge score per star of the original card, indexed by star minus 1; replaced by the
        /// parsed config list on the first getInstance call.
        /// </summary>
        public static int[] MERGE_CARD_ADD_SCORE = new int[6];
        public static readonly int MAX_LEVEL = 10;
        public static CardBasic instance = null;
        /// <summary>
        /// Cumulative score thresholds, replaced by the parsed config list on the first getInstance
        /// call; until then the array holds five zeros.
        /// </summary>
        public static int[] cardUpLevelScore = new int[5];

        public void addCardScore(CardBean cardBean, int iAddScore)
        {
            Bean bean = BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(cardBean.OpsCardID);
            if (bean != null)
            {
                int opiStar = ((CardSysBean) bean).OpiStar;
                // The score is added to the bean in place; putBean is called only when the level
                // changes.
                cardBean.OpiScore += iAddScore;
                int[] cardUpLevelScore = CardBasic.cardUpLevelScore;
                // Indexed by the current level, so OpiLevel must be below the table length. The
                // level is recalculated only when the new score has reached this entry.
                if (cardUpLevelScore[cardBean.OpiLevel] <= cardBean.OpiScore)
                {
                    // With thresholds [10,30,60,100,150], level 1 and a new score of 35: entry 1
                    // (30) has been reached, and the first entry above 35 is index 2, so the level
                    // becomes 2. If the score passes every remaining entry, the level is left
                    // unchanged.
                    for (int i = cardBean.OpiLevel; i < cardUpLevelScore.Length; i++)
                    {
                        if (cardUpLevelScore[i] > cardBean.OpiScore)
                        {
                            cardBean.OpiLevel = i;
                            BeanManager.getManagerInstance("CardManager").putBean(cardBean);
                            break;
                        }
                    }
                }
            }
        }

        public bool checkIsUsing(CardBean cardBean)
        {
            string key = cardBean.getKey();
            // Matches the card's instance key, not its type ID, against each fight record's
            // OpsCardId; a null list means the card is not in use.
            List<Bean> listFromCollection = BeanManager.getManagerInstance("CardFightManager").getListFromCollection(string.Empty, OrderType.Desc, null, null);
            if (listFromCollection != null)
            {
                for (int i = 0; i < listFromCollection.Count; i++)
                {
                    if (((CardFight) listFromCollection[i]).OpsCardId.Equals(key))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public int getCardAtt(CardBean cardBean)
        {
            string opsCardID = cardBean.OpsCardID;
            // Stat is base plus increment times the current level. The attribute row for the card
            // type must exist, because the result of getBean is used without a check.
            CardAttributeBean bean = (CardAttributeBean) ((CardAttributeManager) BeanManager.getManagerInstance("CardAttributeManager")).getBean(opsCardID);
            int attack = bean.OpiAttack;
            int upAttack = bean.OpiUpAttack;
            int opiLevel = cardBean.OpiLevel;
            return (attack + (upAttack * opiLevel));
        }

        /// <summary>
        /// Same formula with a caller-chosen level, for previewing stats at a level the card does
        /// not have yet.
        /// </summary>
        public int getCardAtt(CardSysBean cardSysBean, int iLevel)
        {
            CardAttributeBean bean = (CardAttributeBean) ((CardAttributeManager) BeanManager.getManagerInstance("CardAttributeManager")).getBean(cardSysBean.OpsCardID);
            int attack = bean.OpiAttack;
            int upAttack = bean.OpiUpAttack;
            return (attack + (upAttack * iLevel));
        }

        public int getCardDef(CardBean cardBean)
        {
            string opsCardID = cardBean.OpsCardID;
            CardAttributeBean bean = (CardAttributeBean) ((CardAttributeManager) BeanManager.getManagerInstance("CardAttributeManager")).getBean(opsCardID);
            int defence = bean.OpiDefence;
            int upDefence = bean.OpiUpDefence;
            int opiLevel = cardBean.OpiLevel;
            return (defence + (upDefence * opiLevel));
        }

        public int getCardDef(CardSysBean cardSysBean, int iLevel)
        {
            CardAttributeBean bean = (CardAttributeBean) ((CardAttributeManager) BeanManager.getManagerInstance("CardAttributeManager")).getBean(cardSysBean.OpsCardID);
            int defence = bean.OpiDefence;
            int upDefence = bean.OpiUpDefence;
            return (defence + (upDefence * iLevel));
        }

        public int getCardHP(CardBean cardBean)
        {
            string opsCardID = cardBean.OpsCardID;
            CardAttributeBean bean = (CardAttributeBean) ((CardAttributeManager) BeanManager.getManagerInstance("CardAttributeManager")).getBean(opsCardID);
            int hp = bean.OpiHP;
            int upHP = bean.OpiUpHP;
            int opiLevel = cardBean.OpiLevel;
            return (hp + (upHP * opiLevel));
        }

        public int getCardHP(CardSysBean cardSysBean, int iLevel)
        {
            CardAttributeBean bean = (CardAttributeBean) ((CardAttributeManager) BeanManager.getManagerInstance("CardAttributeManager")).getBean(cardSysBean.OpsCardID);
            int hp = bean.OpiHP;
            int upHP = bean.OpiUpHP;
            return (hp + (upHP * iLevel));
        }

        public int getCardLevel(CardBean cardBean) => 
            cardBean.OpiLevel;

        public int getCardNeedScore(CardBean cardBean)
        {
            if (cardBean == null)
            {
                return 0;
            }
            Bean beanWithOutNet = BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(cardBean.OpsCardID);
            // Threshold for leaving the current level: level 2 reads cardUpLevelScore[2].
            return this.getCardNeedScore((cardBean.OpiLevel + 1), ((CardSysBean) beanWithOutNet).OpiStar);
        }

        public int getCardNeedScore(int iLevel, int iStar) => 
            cardUpLevelScore[iLevel - 1];

        public int getCardNeedScore_Next(int iLevel, int iStar) => 
            cardUpLevelScore[iLevel];

        public int getCardNeedScore_ss(CardBean cardBean)
        {
            if (cardBean == null)
            {
                return 0;
            }
            Bean beanWithOutNet = BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(cardBean.OpsCardID);
            return this.getCardNeedScore_ss(cardBean.OpiLevel, ((CardSysBean) beanWithOutNet).OpiStar);
        }

        /// <summary>
        /// Score span of level iLevel, from its start to the next level. With [10,30,60] and level 3
        /// it gives 30; level 1 starts at 0, so it gives the first entry.
        /// </summary>
        public int getCardNeedScore_ss(int iLevel, int iStar) => 
            iLevel > 1 ? cardUpLevelScore[iLevel - 1] - cardUpLevelScore[iLevel - 2] : cardUpLevelScore[0];

        public int getCardNeedScore_sj(CardBean cardBean)
        {
            if (cardBean == null)
            {
                return 0;
            }
            Bean beanWithOutNet = BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(cardBean.OpsCardID);
            return this.getCardNeedScore_sj(cardBean.OpiLevel, ((CardSysBean) beanWithOutNet).OpiStar);
        }

        /// <summary>
        /// Start threshold of the level: with [10,30,60], level 3 gives 30, and both level 1 and
        /// level 2 give 10.
        /// </summary>
        public int getCardNeedScore_sj(int iLevel, int iStar)
        {
            if (iLevel > 1)
            {
                return cardUpLevelScore[iLevel - 2];
            }
            return cardUpLevelScore[iLevel - 1];
        }

        public int getCardNextNeedScore(CardBean cardBean)
        {
            if (cardBean == null)
            {
                return 0;
            }
            Bean beanWithOutNet = BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(cardBean.OpsCardID);
            return this.getCardNeedScore_Next(cardBean.OpiLevel, ((CardSysBean) beanWithOutNet).OpiStar);
        }

        public int getCardNum(CardBean cardBean)
        {
            string opsCardID = cardBean.OpsCardID;
            CardAttributeBean bean = (CardAttributeBean) ((CardAttributeManager) BeanManager.getManagerInstance("CardAttributeManager")).getBean(opsCardID);
            return bean.OpiNum;
        }

        public int getCardSellMoney(int iStar)
        {
            ConfigureBean bean = (ConfigureBean) BeanManager.getManagerInstance(typeof(ConfigureManager)).getBeanWithOutNet("basicconf");
            string opcarddelmoney = bean.Opcarddelmoney;
            string[] strArray = opcarddelmoney.Split(new char[] { ',' });
            // Sell price per star from a comma list in basicconf: "100,200,500" with iStar 2 gives
            // 200. iStar must be between 1 and the number of entries.
            return int.Parse(strArray[iStar - 1]);
        }

        public static CardBasic getInstance()
        {
            if (instance == null)
            {
                instance = new CardBasic();
                ConfigureBean bean = (ConfigureBean) BeanManager.getManagerInstance(typeof(ConfigureManager)).getBeanWithOutNet("basicconf");
                string opCardUpLevelScore = bean.OpCardUpLevelScore;
                char[] separator = new char[] { ',' };
                string[] strArray = opCardUpLevelScore.Split(separator);
                cardUpLevelScore = new int[strArray.Length];
                for (int i = 0; i < strArray.Length; i++)
                {
                    cardUpLevelScore[i] = int.Parse(strArray[i]);
                }
                string opMERGE_CARD_ADD_SCORE = bean.OpMERGE_CARD_ADD_SCORE;
                strArray = opMERGE_CARD_ADD_SCORE.Split(new char[] { ',' });
                MERGE_CARD_ADD_SCORE = new int[strArray.Length];
                for (int j = 0; j < strArray.Length; j++)
                {
                    MERGE_CARD_ADD_SCORE[j] = int.Parse(strArray[j]);
                }
            }
            return instance;
        }

        /// <summary>
        /// Ten money per merge score point: a supplyScore of 190 costs 1900.
        /// </summary>
        public int getMergeNeedMoney(CardBean cardBean) => 
            (this.supplyScore(cardBean) * 10);

        public int getUpLevelScore(int iLevel, int iStar)
        {
            int[] cardUpLevelScore = CardBasic.cardUpLevelScore;
            int score = -1;
            // Gap between consecutive thresholds: with [10,30,60], level 2 gives 60 − 30 = 30. A
            // level at or past the table length gives −1, and level 0 would index below zero.
            if (iLevel < cardUpLevelScore.Length)
            {
                score = cardUpLevelScore[iLevel] - cardUpLevelScore[iLevel - 1];
            }
            return score;
        }

        /// <summary>
        /// New instance at level 1 with score 0, owned by the current global UID, with its price
        /// copied from the card type.
        /// </summary>
        public CardBean gecardBeanBySys(CardSysBean cardSys, int iCardKey) => 
            new CardBean(iCardKey + string.Empty) { OpiLevel = 1, OpiScore = 0, OpsCardID = cardSys.getKey(), OpsCardPrice = cardSys.OpcardPrice, OpsOwnUID = GlobalGame.sUID };

        public int supplyScore(CardBean cardBean)
        {
            if (cardBean == null)
            {
                return 0;
            }
            Bean beanWithOutNet = BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(cardBean.OpsCardID);
            if (beanWithOutNet == null)
            {
                return 0;
            }
            CardSysBean bean = (CardSysBean) BeanManager.getManagerInstance("CardSysManager").getBean(cardBean.OpsCardID);
            CardSysBean originalBean = (CardSysBean) BeanManager.getManagerInstance("CardSysManager").getBean(bean.OpiOriginalCardID);
            string opsCardAttType = bean.OpsCardAttType;
            // A card type whose OpsCardAttType contains "score" has a fixed value: "score120"
            // gives 120.
            if (opsCardAttType.IndexOf("score") > -1)
            {
                opsCardAttType = opsCardAttType.Substring(opsCardAttType.IndexOf("score") + 5);
                return int.Parse(opsCardAttType);
            }
            // Without a star-effect bean for the card's star, the card is worth 0.
            Bean starEffBean = BeanManager.getManagerInstance("CardStarEffManager").getBeanWithOutNet(((CardSysBean) beanWithOutNet).OpiStar + string.Empty);
            if (starEffBean == null)
            {
                return 0;
            }
            string opsCardPrice = cardBean.OpsCardPrice;
            string opcardPrice = originalBean.OpcardPrice;
            float ownPrice = CompoundBasic.getInstance().PriceToFloat(opsCardPrice);
            float originalPrice = CompoundBasic.getInstance().PriceToFloat(opcardPrice);
            // Current score plus the whole-number price ratio times the merge score of the
            // original's star. With score 40, a ratio of 3.0 and MERGE_CARD_ADD_SCORE[1] = 50 for
            // a two-star original, it gives 40 + 3 × 50 = 190. A ratio of 2.5 would be cut to 2.
            return (cardBean.OpiScore + (((int) (ownPrice / originalPrice)) * MERGE_CARD_ADD_SCORE[originalBean.OpiStar - 1]));
        }

        public int upLevels(CardBean cardBean, int supplyScore)
        {
            int level = 1;
            if (cardBean == null)
            {
                UnityEngine.Debug.Log("cardBean is null");
            }
            CardSysBean bean = (CardSysBean) BeanManager.getManagerInstance("CardSysManager").getBean(cardBean.OpsCardID);
            int cardMaxLevel = CardSysBasic.getInstance().getCardMaxLevel(bean);
            // level is 1-based: the level stops rising at the first threshold that the total score
            // has not reached.
            while ((level <= cardMaxLevel) && (level < cardUpLevelScore.Length))
            {
                // With [10,30,60,100,150] and a total of 35: levels 1 and 2 pass, 60 > 35 stops at
                // level 3, and the result is 2. A total of 5 gives 1. If every checked entry is
                // reached, the card's max level is returned.
                if (cardUpLevelScore[level - 1] > (supplyScore + cardBean.OpiScore))
                {
                    return Math.Max(level - 1, 1);
                }
                level++;
            }
            return cardMaxLevel;
        }
    }
}
