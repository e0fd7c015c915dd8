/*
 * Lazily created singleton through which a skill is played. SkillFight yields once and returns
 * when the skill type is null according to StringDeal.isNull or when there is no caller. Otherwise
 * it runs SkillDo.DoSkill as a coroutine on the caller and waits for it to finish.
 */
using UnityEngine;
using System.Collections;


namespace AssemblyCSharp
{
    public class SkillSysBasic : BeanBasic
    {

        protected SkillSysBasic()
            : base() { }
        /// <summary>
        /// Public and static, so it can be assigned from outside; getInstance creates it only while
        /// it is null.
        /// </summary>
        public static SkillSysBasic instance = null;

        public static SkillSysBasic getInstance()
        {
            if (instance == null)
            {
                instance = new SkillSysBasic();
            }
            return instance;
        }

        #region 执行技能动画，攻击动画
        public IEnumerator SkillFight(string sSkillType,MonoBehaviour caller,
            string sAttribute, string sSpriteID,string sSkillID,string sMstar,
            AsyncSkillFightOver asyncSkillFightOver, TempData<System.Object> td)
        {
            // With no type or no caller, no handler runs and asyncSkillFightOver is not called.
            if (StringDeal.isNull(sSkillType))
            {
                yield return null;
            }
            else if (caller == null)
            {
                yield return null;
            }
            else
            {
                //执行所有技能
                yield return caller.StartCoroutine(SkillDo.DoSkill(sSkillType, caller, sAttribute,
                    sSpriteID, sSkillID, sMstar, asyncSkillFightOver, td));
            }
        }
        #endregion 
    }
}
