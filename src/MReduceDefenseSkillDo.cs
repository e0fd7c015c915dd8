/*
 * Runs the "m_jiangdfy" skill through SkillDo.DoSkill's three phases. It shows a one-second summon
 * effect at the caller. It then shows a prompt sprite and, on each kpNPC card whose sAttribute
 * matches, plays an animation, shows a fixed cooldown of 2 and hands Para1 to the fightcenter
 * CardFunction as the new defense value. It finishes by notifying MonsterFunction. Unlike the
 * attack variant, skillfightover is set only after the 0.6 s prompt wait and the prompt's removal.
 */
using UnityEngine;
using System.Collections;

namespace AssemblyCSharp
{
    public class MReduceDefenseSkillDo : BasicSkillDo
    {
        public MReduceDefenseSkillDo()
            : base()
        { }
        public override bool isMyskilltype()
        {
            // Matches only when the type string equals "m_jiangdfy" exactly.
            if (sSkillType.Equals("m_jiangdfy"))
            {
                return true;
            }
            return false;
        }

        //先显示effect 
        public override IEnumerator SkillStartDo()
        {
            // The summon effect sits under "myeffects" at the caller's position and is destroyed
            // after one second.
            GameObject skill_callXff = (GameObject)GameObject.Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/skill_callXff"));
            skill_callXff.name = "skill_callXff";
            skill_callXff.transform.parent = GameObject.Find("myeffects").transform;
            skill_callXff.transform.position = caller.transform.position;
            yield return null;
            yield return caller.StartCoroutine(WaitAndPrint(1f));
            GameObject.Destroy(skill_callXff);
            // Required so that DoSkill's skillstartover.WaitOne returns.
            SkillDo.skillstartover.Set();
            yield return null;
        }

        //然后显示打击效果，伤害计算  
        public override IEnumerator SkillFight()
        {
            GameObject collideEffect = (GameObject)GameObject.Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/monsterskillprompt"));
            collideEffect.name = "effects";
            collideEffect.transform.parent = GameObject.Find("myeffects").transform;
            collideEffect.GetComponent<tk2dSprite>().SetSprite("jiangdfy");
            // The inherited popup is removed before the effects are applied.
            GameObject.Destroy(popup);


            GameObject kpNPC = GameObject.Find("kpNPC");
            for (int i = 0; i < kpNPC.transform.childCount; i++)
            {
                FightCard kpNPCchild = kpNPC.transform.GetChild(i).GetComponentInChildren<FightCard>();
                // Only cards with the same attribute as the skill are affected.
                if (kpNPC.transform.childCount != 0 && kpNPCchild.sAttribute == sAttribute)
                {
                    GameObject cardskill = (GameObject)GameObject.Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/skill_jianf_k"));
                    cardskill.name = "skill_jianf_k";
                    cardskill.transform.parent = GameObject.Find("cardskill").transform;
                    Animated animated = cardskill.GetComponent<Animated>();
                    // The animation is placed at the card's x and z, with y fixed at 1.
                    animated.Play(new Vector3(kpNPC.transform.GetChild(i).gameObject.transform.position.x,1f ,
                        kpNPC.transform.GetChild(i).gameObject.transform.position.z), new AnimatedCallBack(endcardanimated));
                    kpNPCchild.tag.gameObject.SetActive(true);
                    kpNPCchild.tag.GetComponent<tk2dSprite>().SetSprite("jianf");
                    kpNPCchild.jncd.gameObject.SetActive(true);
                    // Here the cooldown is a fixed 2, both in addcd and on the jncd label, rather
                    // than read from td.
                    kpNPCchild.addcd = 2;
                    kpNPCchild.jncd.GetComponent<tk2dTextMesh>().text = "2";
                    kpNPCchild.jncd.GetComponent<tk2dTextMesh>().Commit();
                    kpNPCchild.cardcd_isback = true;//技能cd
                    GameObject cardDefense = GameObject.Find("fightcenter");
                    // jn_num is cleared before setiMyDefense, and this runs once for each matching
                    // card with the same Para1 string.
                    cardDefense.GetComponent<CardFunction>().jn_num = 0f;
                    cardDefense.GetComponent<CardFunction>().setiMyDefense(td.getValue("Para1") + string.Empty);
                }
            }
            yield return null;
            yield return caller.StartCoroutine(WaitAndPrint(.6f));
            GameObject.Destroy(collideEffect);
            // Set after the prompt effect has been destroyed, so the fight phase covers the whole
            // 0.6 s display.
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
            // Monster-side completion callback, run before skilloverover is set.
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

            // Start sequence 10, the same as the other handlers.
            return 10;

        }
        #endregion
    }
}
