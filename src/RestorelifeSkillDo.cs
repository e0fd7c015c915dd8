/*
 * Runs the "huif" skill. It plays a heal animation above each kpNPC card whose attribute matches
 * the skill and counts those cards. The count, Para1 and the caller's HP then go to the
 * fightcenter CardFunction's setMyHP. The start phase comes from BasicSkillDo, and the over phase
 * only signals.
 */
using UnityEngine;
using System.Collections;

namespace AssemblyCSharp
{
    public class RestorelifeSkillDo : BasicSkillDo
    {
        /// <summary>
        /// Counts matching cards during one SkillFight; it is an instance field, so it is reset to
        /// 0 after use to keep the next cast from adding to an old count.
        /// </summary>
        int matchCount;
        public RestorelifeSkillDo()
            : base()
        {

        }

        public override bool isMyskilltype()
        {
            // Matches only the exact type "huif".
            if (sSkillType.Equals("huif"))
            {
                return true;
            }
            return false;
        }

        //然后显示打击效果，伤害计算  
        public override IEnumerator SkillFight()
        {
            GameObject.Destroy(popup);


            GameObject kpNPC = GameObject.Find("kpNPC");

            for (int i = 0; i < kpNPC.transform.childCount; i++)
            {
                // Cards are matched by their FightCard.sAttribute against the skill's sAttribute.
                if (kpNPC.transform.childCount != 0 && kpNPC.transform.GetChild(i).GetComponentInChildren<FightCard>().sAttribute == sAttribute)
                {
                    GameObject cardskill = (GameObject)GameObject.Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/other_getlife_k"));
                    cardskill.name = "other_getlife_k";
                    cardskill.transform.parent = GameObject.Find("cardskill").transform;
                    Animated animated = cardskill.GetComponent<Animated>();
                    // The animation sits one unit above the card's position.
                    animated.Play(new Vector3(kpNPC.transform.GetChild(i).gameObject.transform.position.x,kpNPC.transform.GetChild(i).gameObject.transform.position.y+1f,
                        kpNPC.transform.GetChild(i).gameObject.transform.position.z),
                        new AnimatedCallBack(endcardanimated));
                    matchCount++;
                }
            }

            GameObject cardDefense = GameObject.Find("fightcenter");
            cardDefense.GetComponent<CardFunction>().jn_num = 0f;
            // Para1 is parsed as a float, and the caller must carry a FightCard, whose iHP is
            // passed along; with three matching cards, matchCount is 3.
            cardDefense.GetComponent<CardFunction>().setMyHP(float.Parse(td.getValue("Para1") + string.Empty), matchCount, caller.GetComponent<FightCard>().iHP);
            matchCount = 0;

            // Signalled only after setMyHP, so DoSkill waits for the heal to be applied.
            SkillDo.skillfightover.Set();
            yield return null;

        }
        /// <summary>
        /// Empty body; it only fills the AnimatedCallBack parameter of Play.
        /// </summary>
        public void endcardanimated(Animated animated)
        {
        }


        public override IEnumerator SkillOverDo()
        {
            SkillDo.skilloverover.Set();
            yield return null;
        }

        //代表技能执行顺序，1先执行，2后执行
        public override int iSkillDoOrder()
        {
            //默认0执行顺序在前
            return 0;
        }

        #region 获取动画开始顺序 
        /**
         * 
         * 获取动画开始顺序 
         * 0：代表 最先开始 
         * 
         * 默认开始为0 
         * 1：同 普通攻击开始
         * 2：比普通攻击晚动画
         * */
        public override int getStartSeq()
        {

            // Start sequence 10, the same as the other handlers.
            return 10;

        }
        #endregion
    }
}
