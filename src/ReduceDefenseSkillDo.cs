/*
 * Runs the "jiangdfy" skill against the boss side. It uses the start phase inherited from
 * BasicSkillDo. In SkillFight, each boss slot whose first monster has the attribute type of the
 * skill's SkillSysManager row gets an animation, the cooldown tag and a defense change from Para1
 * through setiDefense. The over phase only signals.
 */
using UnityEngine;
using System.Collections;

namespace AssemblyCSharp
{
    public class ReduceDefenseSkillDo : BasicSkillDo
    {
        public ReduceDefenseSkillDo()
            : base()
        { }
        public override bool isMyskilltype()
        {
            // Matches only the exact type "jiangdfy".
            if (sSkillType.Equals("jiangdfy"))
            {
                return true;
            }
            return false;
        }

        //然后显示打击效果，伤害计算  
        public override IEnumerator SkillFight()
        {
            GameObject.Destroy(popup);
            // The skill's attribute comes from the table row for sKillID.
            SkillSysBean skillSysBean = (SkillSysBean)BeanManager.getManagerInstance("SkillSysManager").getBean(sKillID);
            GameObject boss = GameObject.Find("boss");
            for (int i = 0; i < boss.transform.childCount; i++)
            {
                // Empty slots are skipped; only the first child of each slot is considered.
                if (boss.transform.GetChild(i).gameObject.transform.childCount != 0)
                {
                    GameObject bosschild = boss.transform.GetChild(i).gameObject.transform.GetChild(0).gameObject;
                    // The monster must match the skill attribute and have at least one child.
                    if (bosschild.GetComponent<FightMonster>().iOpsAttributeType == skillSysBean.OpsSkillAttribute &&
                        bosschild.transform.childCount>0)
                    {
                        GameObject cardskill = (GameObject)GameObject.Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/skill_jianf_k"));
                        cardskill.name = "skill_jianf_k";
                        cardskill.transform.parent = GameObject.Find("cardskill").transform;
                        Animated animated = cardskill.GetComponent<Animated>();
                        // The animation is placed at the slot's x and z, with y fixed at 0.
                        animated.Play(new Vector3(boss.transform.GetChild(i).gameObject.transform.position.x,0f  ,
                            boss.transform.GetChild(i).gameObject.transform.position.z), new AnimatedCallBack(endcardanimated));
                        // The tag and label are updated only if a tag exists; the cooldown and
                        // defense lines below still run.
                        if (bosschild.GetComponent<FightMonster>().tag != null && bosschild.GetComponent<FightMonster>().tag.gameObject != null)
                        {
                            bosschild.GetComponent<FightMonster>().tag.gameObject.SetActive(true);
                            bosschild.GetComponent<FightMonster>().tag.GetComponent<tk2dSprite>().
                               SetSprite("jianf");
                            bosschild.GetComponent<FightMonster>().jncd.GetComponent<UILabel>().
                                text = td.getValue("oldaddcd").ToString();
                            bosschild.GetComponent<FightMonster>().jncd.gameObject.SetActive(true);
                        }
                        // cd_isback marks the cooldown, with a fixed 2 in monster_addcd even
                        // though the label shows "oldaddcd".
                        bosschild.GetComponent<FightMonster>().cd_isback = true;//技能cd
                        bosschild.GetComponent<FightMonster>().monster_addcd = 2;
                        // Para1 is forwarded as a string, and setiDefense interprets it.
                        bosschild.GetComponent<FightMonster>().setiDefense(td.getValue("Para1") + string.Empty);
                    }
                }
            }
            // Without this Set, DoSkill's skillfightover.WaitOne would block.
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
