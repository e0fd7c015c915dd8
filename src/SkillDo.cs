/*
 * Static registry and dispatcher for skill handlers. Handlers are added with regeditAllSkillDo.
 * DoSkill gives each one in turn the current skill data and runs the first one whose isMyskilltype
 * is true. It runs that handler's start, fight and over coroutines in order, each followed by
 * WaitOne on the event the handler is expected to set. Afterwards it calls the completion
 * callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace AssemblyCSharp
{ 
    public class SkillDo
    {
        /// <summary>
        /// Initial capacity of 20; registration order decides which handler runs when more than one
        /// matches.
        /// </summary>
        public static List<SkillDoIMP> allSkillDo = new List<SkillDoIMP>(20);
        public static bool isSorted = false;


        public static void regeditAllSkillDo(SkillDoIMP skilldo)
        {
            allSkillDo.Add(skilldo);
        }

        #region 技能执行动画
        public static  IEnumerator DoSkill(string sSkillType,
            MonoBehaviour caller, string sAttribute, string sSpriteID,
            string sSkillID, string sMstar, AsyncSkillFightOver asyncSkillFightOver, TempData<System.Object> td)
        {
            for (int i = 0; i < allSkillDo.Count; i++)
            {
                SkillDoIMP iph = allSkillDo[i];
                // setSkillDoInfo is called on every handler tried, including the ones that then do
                // not match.
                iph.setSkillDoInfo(sSkillType, caller, sAttribute, sSpriteID, sSkillID, sMstar,td);
                if (iph.isMyskilltype())
                {
                    yield return caller.StartCoroutine(iph.SkillStartDo());
                    // WaitOne returns at once if the event is already set and blocks the calling
                    // thread otherwise, so every phase has to Set its event.
                    skillstartover.WaitOne();
                    yield return caller.StartCoroutine(iph.SkillFight());
                    skillfightover.WaitOne();
                    yield return caller.StartCoroutine(iph.SkillOverDo());
                    skilloverover.WaitOne();
                    if (asyncSkillFightOver != null)
                    {
                        asyncSkillFightOver();
                    }
                    // Only the first match runs; if nothing matches, no phase runs and
                    // asyncSkillFightOver is not called.
                    break;


                }
            } //end for
            yield return null;
        }//end DoSkill

        /// <summary>
        /// Shared by all handlers and created in the unsignalled state.
        /// </summary>
        public static ManualResetEvent skillstartover=new ManualResetEvent(false);
        public static ManualResetEvent skillfightover=new ManualResetEvent(false);
        public static ManualResetEvent skilloverover=new ManualResetEvent(false);
        #endregion
    } //end SkillDo
}
