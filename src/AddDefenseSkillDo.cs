/*
 * Applies the "tisfy" skill to every card under kpNPC whose sAttribute matches this skill's. Each
 * such card gets a buff animation, its tag with sprite jiaf, and a cooldown counter read from td's
 * oldaddcd. The fightcenter CardFunction then receives the td value Para1 as the new defense.
 * SkillFight ends by signalling SkillDo.skillfightover, and SkillOverDo signals skilloverover.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class AddDefenseSkillDo : BasicSkillDo
	{
		public AddDefenseSkillDo ():base()
		{

		}
	
		public override bool isMyskilltype ()
		{
			if (sSkillType.Equals ("tisfy")) {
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
						GameObject cardskill = (GameObject)GameObject.Instantiate (ResOldBeanBasic.getAsset ("fight_res/newfightanim/skill_jiaf_k"));
						cardskill.name = "skill_jiaf_k";
						cardskill.transform.parent = GameObject.Find ("cardskill").transform;
						Animated animated = cardskill.GetComponent<Animated> ();
						animated.Play (
							new Vector3 (
							kpNPC.transform.GetChild (i).gameObject.transform.position.x,
							kpNPC.transform.GetChild (i).gameObject.transform.position.y + 1,
							kpNPC.transform.GetChild (i).gameObject.transform.position.z),
							endcardanimated);
						kpNPCchild.tag.gameObject.SetActive (true);
						kpNPCchild.tag.GetComponent<tk2dSprite> ().SetSprite ("jiaf");
						kpNPCchild.jncd.gameObject.SetActive (true);
						kpNPCchild.addcd = int.Parse (("" + td.getValue ("oldaddcd")));
						kpNPCchild.jncd.GetComponent<tk2dTextMesh> ().text = ("" + td.getValue ("oldaddcd"));
						kpNPCchild.jncd.GetComponent<tk2dTextMesh> ().Commit ();
						kpNPCchild.cardcd_isback = true;
						// Defense lives on the shared fightcenter CardFunction, not on the card.
						// With several matching cards, jn_num is reset and setiMyDefense is called
						// once per card with the same Para1 string.
						GameObject cardDefense = GameObject.Find ("fightcenter");
						cardDefense.GetComponent<CardFunction> ().jn_num = 0;
						cardDefense.GetComponent<CardFunction> ().setiMyDefense (("" + td.getValue ("Para1")));
			
			}
			}
			SkillDo.skillfightover.Set ();
			yield return null;
		}

		/// <summary>
		/// This is the callback passed to Animated.Play, and its body is empty. So nothing waits
		/// for the animation to end before skillfightover is set.
		/// </summary>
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
