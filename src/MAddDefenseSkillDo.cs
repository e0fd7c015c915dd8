/*
 * Runs the monster skill "m_tisfy", which raises defense, in three coroutine stages. SkillStartDo
 * shows a summon effect on the caller for one second. SkillFight shows a defense-up prompt and
 * raises the defense of each boss monster whose iOpsAttributeType matches this skill's attribute.
 * SkillOverDo reports to MonsterFunction on "fightcenter". Each stage ends by setting its SkillDo
 * flag: skillstartover, skillfightover and skilloverover.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace AssemblyCSharp
{
	public class MAddDefenseSkillDo :BasicSkillDo
	{
		public MAddDefenseSkillDo ()
		{
		}
		
		public override bool isMyskilltype() {
	        if (sSkillType.Equals ("m_tisfy")) {
	            return true;
	        }
	        return false;
		}
	    
	    public override IEnumerator SkillStartDo() {
	        GameObject skill_callXff = (GameObject) GameObject.Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/skill_callXff"));
	        skill_callXff.name = "skill_callXff";
	        skill_callXff.transform.parent = GameObject.Find("myeffects").transform;
		    // The position is set in world space after parenting, so the summon effect lands on
		    // the caller.
		    skill_callXff.transform.position = caller.transform.position;
		    yield return null;
		    // The effect stays for one second before it is destroyed and skillstartover is set.
		    yield return caller.StartCoroutine(BasicSkillDo.WaitAndPrint(1f));
		    GameObject.Destroy(skill_callXff);
	        SkillDo.skillstartover.Set();
	        yield return null;
	    }
	    
	    public override IEnumerator SkillFight() {
	        GameObject collideEffect = (GameObject) GameObject.Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/monsterskillprompt"));
	        collideEffect.name = "effects";
	        collideEffect.transform.parent = GameObject.Find("myeffects").transform;
	        collideEffect.GetComponent<tk2dSprite>().SetSprite("zengjfy");
	        // popup, from the base class, is destroyed before the slots are scanned.
	        GameObject.Destroy(popup);
	        GameObject boss = GameObject.Find("boss");
	        for(int i = 0;i<boss.transform.childCount;i++){
	        	// Slots without children are empty and skipped. The first child of an occupied
	        	// slot holds the FightMonster.
	        	if(boss.transform.GetChild(i).gameObject.transform.childCount != 0){
	        		GameObject bosschild = boss.transform.GetChild (i).gameObject.transform.GetChild (0).gameObject;
	        		// A monster is buffed only if its attribute equals sAttribute and it has at
	        		// least one child.
	        		if(bosschild.GetComponent<FightMonster>().iOpsAttributeType == sAttribute && bosschild.transform.childCount >0){
	        			GameObject cardskill = (GameObject) GameObject.Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/skill_jiaf_k"));
	                    cardskill.name = "skill_jiaf_k";
	                    cardskill.transform.parent = GameObject.Find("cardskill").transform;
	                    Animated animated = cardskill.GetComponent<Animated>();
	                    // The "jiaf" animation is placed at the slot's x and z on the ground plane
	                    // (y = 0).
	                    animated.Play(new Vector3(boss.transform.GetChild(i).gameObject.transform.position.x,0,boss.transform.GetChild(i).gameObject.transform.position.z), new AnimatedCallBack(endcardanimated));
	                   	// The tag and countdown display depend on the monster having a tag. The
	                   	// defense change below applies even without one.
	                   	if(bosschild.GetComponent<FightMonster>().tag != null && bosschild.GetComponent<FightMonster>().tag.gameObject != null){
							bosschild.GetComponent<FightMonster>().tag.gameObject.SetActive(true);
							bosschild.GetComponent<FightMonster>().tag.GetComponent<tk2dSprite>().SetSprite("jiaf");
							bosschild.GetComponent<FightMonster>().jncd.GetComponent<UILabel>().text = "2";
							bosschild.GetComponent<FightMonster>().jncd.gameObject.SetActive(true);
	                   	}
						bosschild.GetComponent<FightMonster>().cd_isback = true;
						// A cooldown of 2 matches the "2" shown in jncd.
						bosschild.GetComponent<FightMonster>().monster_addcd = 2;
						// Para1 is handed to setiDefense as text, unparsed.
						bosschild.GetComponent<FightMonster>().setiDefense(td.getValue("Para1")+"");
	        		}
	        	}
	        }
	        yield return null;
	        // After 0.6 seconds the prompt is removed and skillfightover is set.
	        yield return caller.StartCoroutine(BasicSkillDo.WaitAndPrint(0.6f));
	        GameObject.Destroy(collideEffect);
	        SkillDo.skillfightover.Set();
	        yield return null;
	    }
	    
	    public void endcardanimated(Animated animated) {
	    }
	    
	    public override IEnumerator SkillOverDo() {
			// The fight callback is made before skilloverover is set.
			GameObject.Find("fightcenter").GetComponent<MonsterFunction>().monsterfightCallback(true);
	        SkillDo.skilloverover.Set();
	        yield return null;
	    }
	    
	    public override int iSkillDoOrder() {
	        return 0;
	    }
	    
	    public override int getStartSeq() {
	        return 10;
	    }
	}
}
