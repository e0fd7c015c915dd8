/*
 * Runs the monster's basic "m_attack" skill. SkillStartDo skips the base intro and only signals
 * skillstartover. SkillFight plays the attack sound and two effects on the caller, applies damage
 * through the fightcenter CardFunction, waits 0.6 seconds and removes the attribute effect. When
 * the light effect's animation ends, endmonsteranimated reports back to the fightcenter
 * MonsterFunction.
 */
using UnityEngine;
using System.Collections;

namespace AssemblyCSharp
{
	public class AttackSkillSkillDo : BasicSkillDo
	{
		public AttackSkillSkillDo ():base()
		{
		
		}

		public override bool isMyskilltype ()
		{
			if (sSkillType.Equals ("m_attack")) {
				return true;
			}
			return false;
		}

		public override System.Collections.IEnumerator SkillStartDo ()
		{		
			
			SkillDo.skillstartover.Set ();
			yield return null;
		}

		public override System.Collections.IEnumerator SkillFight ()
		{
			# region 播放
			GameObject sound;
			sound = (GameObject)GameObject.Instantiate (ResOldBeanBasic.getAsset (
				"fight_res/sound/fightSound/s_monster_fight"));
			MySoundManage.PlayAudioClip (sound.GetComponent<AudioSource> ().clip, new Vector3 (0, 0, 0), 1f);

			GameObject.Destroy (sound); //播完怪物攻击音效，并且销毁

			GameObject light = (GameObject)GameObject.Instantiate (ResOldBeanBasic.getAsset (
				"fight_res/newfightanim/skill_fight_m/skill_FightXff_db/myskill_FightXff_db"));
			light.name = "skill_fight_wind";
			light.transform.parent = caller.transform;
			// Boss monsters get the light effect at twice the size in x and y.
			if (caller.GetComponent<FightMonster> ().monstertype.Equals ("boss")) {
				light.transform.localScale = new Vector3 (2f, 2f, 0f);
			}
			Animated animated = light.GetComponent<Animated> ();
			animated.CrashPlay (Vector3.zero, endmonsteranimated);

			GameObject attributeEffect = (GameObject)GameObject.Instantiate (ResOldBeanBasic.getAsset (
				"fight_res/newfightanim/skill_fight_m/Skill_FightXff_" + sAttribute + "/" + sMstar));
			attributeEffect.name = "Skill_FightXff";
			attributeEffect.transform.parent = caller.transform;
			attributeEffect.transform.localPosition = new Vector3 (
				0f,
				-45f,
				0f);
			caller.animation.Play ("mymonsterfight");
			// The cast requires caller to be a FightMonster. Any other MonoBehaviour throws
			// InvalidCastException here.
			GameObject.Find ("fightcenter").GetComponent<CardFunction> ().Hurt ((FightMonster)caller);

			yield return null;
			// The coroutine waits one frame, then 0.6 seconds on the caller's coroutine runner, so
			// the attribute effect stays visible for that long before it is destroyed.
			yield return caller.StartCoroutine (WaitAndPrint (0.6f));  //等待gif播放


			GameObject.Destroy (attributeEffect);  // 销毁
			#endregion

			SkillDo.skillfightover.Set ();
			yield return null;
		}

		/// <summary>
		/// This hides the base class's empty method of the same name. The delegate built in
		/// SkillFight binds to this version, which tells MonsterFunction that the attack animation
		/// finished.
		/// </summary>
		public void endmonsteranimated (Animated animated)
		{
			GameObject.Find ("fightcenter").GetComponent<MonsterFunction> ().monsterfightCallback (true);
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
