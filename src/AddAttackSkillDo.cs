/*
 * Applies the "tisgj" skill to every card under the kpNPC object whose sAttribute matches this
 * skill's. Each such card gets a buff animation above it, its tag and cooldown counter shown, and
 * its attack scaled by the td value Para1. SkillFight does all the work and then signals
 * SkillDo.skillfightover. SkillOverDo only signals skilloverover.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class AddAttackSkillDo : BasicSkillDo
	{
		public AddAttackSkillDo ():base()
		{
		}

		public override bool isMyskilltype ()
		{
			// This is an exact, case-sensitive match. sSkillType stays empty until setSkillDoInfo
			// runs, so an instance that was never set up never claims a skill.
			if (sSkillType.Equals ("tisgj")) {
				return true;
			}
			return false;
		}

		public override System.Collections.IEnumerator SkillFight ()
		{
			GameObject.Destroy (popup);
			GameObject kpNPC = GameObject.Find ("kpNPC");
			for (int i = 0; i < kpNPC.transform.childCount; i++) {
					
					FightCard kpNPCchild = kpNPC.transform.GetChild (i).GetComponentInChildren<FightCard> ();
					
    				if (kpNPC.transform.childCount != 0 && kpNPCchild.sAttribute == sAttribute) {			

						GameObject cardskill = (GameObject)GameObject.Instantiate (ResOldBeanBasic.getAsset ("fight_res/newfightanim/skill_jiag_k"));
						cardskill.name = "skill_jiag_k";
						cardskill.transform.parent = GameObject.Find ("cardskill").transform;
						Animated animated = cardskill.GetComponent<Animated> ();
						animated.Play (
							new Vector3 (
							kpNPC.transform.GetChild (i).gameObject.transform.position.x,
							kpNPC.transform.GetChild (i).gameObject.transform.position.y + 1,
							kpNPC.transform.GetChild (i).gameObject.transform.position.z),
							endcardanimated);
						kpNPCchild.tag.gameObject.SetActive (true);
						kpNPCchild.tag.GetComponent<tk2dSprite> ().SetSprite ("jiag");
						kpNPCchild.jncd.gameObject.SetActive (true);
						// addcd is parsed from td's oldaddcd value. A value that isn't an integer
						// string makes int.Parse throw, and the coroutine then ends before
						// skillfightover is set.
						kpNPCchild.addcd = int.Parse (("" + td.getValue ("oldaddcd")));
						kpNPCchild.jncd.GetComponent<tk2dTextMesh> ().text = ("" + td.getValue ("oldaddcd"));
						kpNPCchild.jncd.GetComponent<tk2dTextMesh> ().Commit ();
						kpNPCchild.cardcd_isback = true;
						// Attack is multiplied rather than set. With iAttack 100 and Para1 "1.5"
						// the card ends at 150, and running the skill again compounds that to 225.
						kpNPCchild.iAttack = kpNPCchild.iAttack * float.Parse ("" + td.getValue ("Para1"));	
			}
			}
			SkillDo.skillfightover.Set ();
			yield return null;
		}
	
		public void endcardanimated (Animated animated)
		{
			
		}

		public override System.Collections.IEnumerator SkillOverDo ()
		{
			SkillDo.skilloverover.Set ();
			yield return null;
		}

		public override int iSkillDoOrder ()
		{	
			return 0;
		}

		public override int getStartSeq ()
		{
			return 10;
		}
	}
}
