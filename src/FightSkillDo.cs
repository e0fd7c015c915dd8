/*
 * Plays the "quanp" skill. It plays a sound, places an effect under "myeffects", waits half a
 * second, then hits the monster in each occupied slot under "boss" and sets skillfightover.
 * SkillOverDo only sets skilloverover.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
namespace AssemblyCSharp
{
	/// <summary>
	/// 全拼资质技能
	/// </summary>
	public class FightSkillDo:BasicSkillDo
	{
		public FightSkillDo ()
		{
		}
		
		public override bool isMyskilltype() {
	        if (sSkillType.Equals ("quanp")) {
	            return true;
	        }
	        return false;
		}
	    
	    public override IEnumerator SkillFight() {
				// The prefab is instantiated only to read its AudioSource clip, so it is destroyed
				// right after the clip goes to MySoundManage at the origin with volume 1.
				GameObject sound = (GameObject)GameObject.Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/quanpskillsound_s"));
				MySoundManage.PlayAudioClip(sound.GetComponent<AudioSource>().clip,new Vector3(0,0,0),1F);
				GameObject.Destroy(sound); 
				
	        GameObject collideEffect = (GameObject)GameObject.Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/skill_quanpXff_k"));
	        collideEffect.name = "effects";
	        collideEffect.transform.parent = GameObject.Find("myeffects").transform;
	        collideEffect.transform.localPosition = Vector3.zero;
	        yield return null;
	        yield return caller.StartCoroutine(BasicSkillDo.WaitAndPrint(0.5f));
	        	endcardanimated();
	        SkillDo.skillfightover.Set();
	        yield return null;
	    }
	    
	    public void endcardanimated() {
	        // Damage is iAttack times Para1, each read from td as text and parsed. For example,
	        // 120 and 1.5 give 180. A non-numeric value makes float.Parse throw.
	        float iTargetHP = (float.Parse(td.getValue("iAttack")+"")  * float.Parse(td.getValue("Para1")+""));
	        GameObject boss = GameObject.Find("boss");
	        for(int i = 0;i<boss.transform.childCount;i++){
	        	// Slots with no child are skipped. Otherwise the first child's FightMonster takes
	        	// the hit at its own position with this skill's attribute.
	        	if(boss.transform.GetChild(i).gameObject.transform.childCount != 0){
		        	boss.transform.GetChild(i).gameObject.transform.GetChild(0).GetComponent<FightMonster>().effPanimation(boss.transform.GetChild(i).gameObject.transform.GetChild(0).transform.position,sAttribute, iTargetHP,0);
	        	}
	        }
	    }
	    public override IEnumerator SkillOverDo() {
	        SkillDo.skilloverover.Set();
	        yield return null;
	    }
	    
	    public override int iSkillDoOrder() {
	        return 0;
	    }
	    
	    public override int getStartSeq() {
	        return 10;
	    }
	    
	    private IEnumerator WaitAndPrint(float waitTime) {
	        yield return new WaitForSeconds(waitTime);
	    }
	}
}
