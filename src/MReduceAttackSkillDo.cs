/*
 * Runs the "m_jiangdgj" skill in three phases driven by SkillDo.DoSkill. SkillStartDo shows a
 * summon effect at the caller for one second. SkillFight shows a prompt sprite and, for each kpNPC
 * card whose sAttribute matches, plays an animation, shows the cooldown tag and scales the card's
 * iAttack by Para1. SkillOverDo reports back to the fightcenter MonsterFunction. Each phase sets
 * its SkillDo event so the WaitOne that follows it in DoSkill returns.
 */
using UnityEngine;
using System.Collections;

namespace AssemblyCSharp
{
    public class MReduceAttackSkillDo : BasicSkillDo
    {
        public MReduceAttackSkillDo()
            : base()
        { }
        public override bool isMyskilltype()
        {
            // Matches only when the type string equals "m_jiangdgj" exactly.
            if (sSkillType.Equals("m_jiangdgj"))
            {
                return true;
            }
            return false;
        }
        //先显示effect 
        public override IEnumerator SkillStartDo()
        {

            // The effect is parented under "myeffects", placed on the caller, and destroyed after
            // the one-second wait.
            GameObject skill_callXff = (GameObject)GameObject.Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/skill_callXff"));
            skill_callXff.name = "skill_callXff";
            skill_callXff.transform.parent = GameObject.Find("myeffects").transform;
            skill_callXff.transform.position = caller.transform.position;
            yield return null;

            yield return caller.StartCoroutine(WaitAndPrint(1f));
            GameObject.Destroy(skill_callXff);
            // Without this Set, the skillstartover.WaitOne in DoSkill would block.
            SkillDo.skillstartover.Set();
            yield return null;
        }

        //然后显示打击效果，伤害计算  
        public override IEnumerator SkillFight()
        {
            GameObject collideEffect = (GameObject)GameObject.Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/monsterskillprompt"));
            collideEffect.name = "effects";
            collideEffect.transform.parent = GameObject.Find("myeffects").transform;
            collideEffect.GetComponent<tk2dSprite>().SetSprite("jiangdgj");
            // The inherited popup is removed before the effects are applied.
            GameObject.Destroy(popup);
            GameObject kpNPC = GameObject.Find("kpNPC");
            for (int i = 0; i < kpNPC.transform.childCount; i++)
            {
                FightCard kpNPCchild = kpNPC.transform.GetChild(i).GetComponentInChildren<FightCard>();
                // Only cards whose attribute equals the skill's sAttribute are affected.
                if (kpNPC.transform.childCount != 0 && kpNPCchild.sAttribute == sAttribute)
                {
                    GameObject cardskill = (GameObject)GameObject.Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/skill_jianf_k"));
                    cardskill.name = "skill_jiang_k";
                    cardskill.transform.parent = GameObject.Find("cardskill").transform;
                    Animated animated = cardskill.GetComponent<Animated>();
                    // The animation uses the card's x and z, with y fixed at 1.
                    animated.Play(new Vector3(kpNPC.transform.GetChild(i).gameObject.transform.position.x,1f ,
                        kpNPC.transform.GetChild(i).gameObject.transform.position.z), new AnimatedCallBack(endcardanimated));

                    kpNPCchild.tag.gameObject.SetActive(true);
                    kpNPCchild.tag.GetComponent<tk2dSprite>().SetSprite("jiang");
                    kpNPCchild.jncd.gameObject.SetActive(true);
                    // The cooldown value from td "oldaddcd" is stored as an int in addcd and also
                    // shown as text on jncd.
                    kpNPCchild.addcd = (int)td.getValue("oldaddcd");
                    kpNPCchild.jncd.GetComponent<tk2dTextMesh>().text = td.getValue("oldaddcd").ToString();
                    kpNPCchild.jncd.GetComponent<tk2dTextMesh>().Commit();
                    kpNPCchild.cardcd_isback = true;//技能cd
                    // Para1 is turned into a string and parsed as a multiplier; iAttack 200 with
                    // Para1 "0.8" becomes 160. A value that is not a number makes float.Parse
                    // throw.
                    kpNPCchild.iAttack = kpNPCchild.iAttack * float.Parse(td.getValue("Para1") + string.Empty);
                }
            }
            // The fight event is set before the 0.6 s wait, after which the prompt effect is
            // destroyed.
            SkillDo.skillfightover.Set();
            yield return null;
            yield return caller.StartCoroutine(WaitAndPrint(.6f));
            GameObject.Destroy(collideEffect);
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
            // The monster side is told the skill has finished before skilloverover is set.
            GameObject.Find("fightcenter").GetComponent<MonsterFunction>().monsterfightCallback(true);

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
            // The same start sequence value, 10, is returned by each skill handler shown here.
            return 10;

        }
        #endregion
    }
}
