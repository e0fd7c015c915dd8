/*
 * Runs the "jiangdgj" skill against the boss side. There is no start phase of its own; that comes
 * from BasicSkillDo. SkillFight looks up the skill's attribute in SkillSysManager by sKillID. For
 * each boss slot holding a monster of that attribute type, it plays an animation, shows the
 * cooldown tag and passes Para1 to setiAttack. SkillOverDo only sets skilloverover.
 */
using UnityEngine;
using System.Collections;

namespace AssemblyCSharp
{
    public class ReduceAttackSkillDo : BasicSkillDo
    {
        public ReduceAttackSkillDo()
            : base()
        { }
        public override bool isMyskilltype()
        {
            // Matches only the exact type "jiangdgj".
            if (sSkillType.Equals("jiangdgj"))
            {
                return true;
            }
            return false;
        }

        //然后显示打击效果，伤害计算  
        public override IEnumerator SkillFight()
        {

           
            GameObject.Destroy(popup);
            // The attribute is taken from the skill table row for sKillID, not from sAttribute as
            // the card-side handlers do; the cast requires SkillSysManager to return a
            // SkillSysBean.
            SkillSysBean skillSysBean = (SkillSysBean)BeanManager.getManagerInstance("SkillSysManager").getBean(sKillID);
            GameObject boss = GameObject.Find("boss");
            for (int i = 0; i < boss.transform.childCount; i++)
            {
                // Empty boss slots are skipped, and only the slot's first child is checked.
                if (boss.transform.GetChild(i).gameObject.transform.childCount != 0)
                {
                    GameObject bosschild = boss.transform.GetChild(i).gameObject.transform.GetChild(0).gameObject;
                    // The monster must also have children of its own to be affected.
                    if (bosschild.GetComponent<FightMonster>().iOpsAttributeType == skillSysBean.OpsSkillAttribute && bosschild.transform.childCount > 0)
                    {
                        GameObject cardskill = (GameObject)GameObject.Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/skill_jiang_k"));
                        cardskill.name =  "skill_jiang_k";
                        cardskill.transform.parent = GameObject.Find("cardskill").transform;
                        Animated animated = cardskill.GetComponent<Animated>();
                        // The animation uses the slot's x and z, with y fixed at 0.
                        animated.Play(new Vector3(boss.transform.GetChild(i).gameObject.transform.position.x,0f ,
                            boss.transform.GetChild(i).gameObject.transform.position.z), new AnimatedCallBack(endcardanimated));
                        // The tag and label are shown only when a tag exists; the cooldown and
                        // attack change below are applied either way.
                        if (bosschild.GetComponent<FightMonster>().tag != null && bosschild.GetComponent<FightMonster>().tag.gameObject != null)
                        {
                            bosschild.GetComponent<FightMonster>().tag.gameObject.SetActive(true);
                            bosschild.GetComponent<FightMonster>().tag.GetComponent<tk2dSprite>().
                                SetSprite("jiang");
                            // The label shows td "oldaddcd", while monster_addcd below is set to a
                            // fixed 2.
                            bosschild.GetComponent<FightMonster>().jncd.GetComponent<UILabel>().
                                text = td.getValue("oldaddcd").ToString();
                            bosschild.GetComponent<FightMonster>().jncd.gameObject.SetActive(true);
                        }
                        bosschild.GetComponent<FightMonster>().cd_isback = true;//技能cd
                        bosschild.GetComponent<FightMonster>().monster_addcd = 2;
                        // Para1 is passed as a string, and FightMonster.setiAttack interprets it.
                        bosschild.GetComponent<FightMonster>().setiAttack(td.getValue("Para1") + string.Empty);
                    }
                }
            }
            // Set after every slot has been handled, so DoSkill's skillfightover.WaitOne can
            // return.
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
            // The over phase does nothing but signal.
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
