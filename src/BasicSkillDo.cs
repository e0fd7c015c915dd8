/*
 * Base class for the skill handlers. dosthOnStartGame registers the instance with SkillDo,
 * setSkillDoInfo supplies the per-use context, and subclasses override the coroutines
 * SkillStartDo, SkillFight and SkillOverDo. The subclasses end each phase by setting the matching
 * static signal on SkillDo. The base SkillFight and SkillOverDo only yield one frame and set no
 * signal, while the base SkillStartDo plays the full skill intro and sets skillstartover.
 */
using UnityEngine;
using System.Collections;

namespace AssemblyCSharp
{
	public class BasicSkillDo:StartGameIMP,SkillDoIMP
	{
		public GameObject popup;
		public MonoBehaviour caller;
		public TempData<object> td;
		public string sAttribute = string.Empty;
		public string sSpriteID = string.Empty;
		public string sKillID = string.Empty;
		public string sSkillType = string.Empty;
		public string sMstar = string.Empty;

		public BasicSkillDo ()
		{
		}

		/// <summary>
		/// Must run before any coroutine, because those read caller, sAttribute, sKillID, sMstar
		/// and td. Subclasses also read sSkillType in isMyskilltype.
		/// </summary>
		public virtual void setSkillDoInfo (string sSkillType, MonoBehaviour caller, string sAttribute, string sSpriteID, string sKillID, string sMstar, TempData<object> td)
		{
			this.sSkillType = sSkillType;
			this.caller = caller;
			this.sAttribute = sAttribute;
			this.sSpriteID = sSpriteID;
			this.sKillID = sKillID;
			this.sMstar = sMstar;
			this.td = td;
		}

		public virtual void dosthOnStartGame ()
		{
			SkillDo.regeditAllSkillDo (this);
		}

		public virtual int getStartSeq ()
		{
			return 0;
		}

		public virtual bool isMyskilltype ()
		{
			return false;
		}

		public virtual System.Collections.IEnumerator SkillFight ()
		{
			yield return null;
		}

		public virtual int iSkillDoOrder ()
		{
			return 0;
		}

		public virtual System.Collections.IEnumerator SkillOverDo ()
		{
			yield return null;
		}

		public virtual System.Collections.IEnumerator SkillStartDo ()
		{
			// sKillID is the key of the skill definition in SkillSysManager. Its OpsSkillNameSound
			// names the sound asset (with the _s suffix) and is also handed to PlayConverge.
			SkillSysBean skillSysBean = (SkillSysBean)(BeanManager.getManagerInstance ("SkillSysManager").getBean (sKillID));
			GameObject sound;
			sound = (GameObject)GameObject.Instantiate (ResOldBeanBasic.getAsset (
				"fight_res/sound/skillsound/" + skillSysBean.OpsSkillNameSound + "_s"));
			MySoundManage.PlayAudioClip (sound.GetComponent<AudioSource> ().clip, new Vector3 (0, 0, 0), 1f);
			GameObject.Destroy (sound);
			GameObject converge = GameObject.Find ("converge");
			converge.GetComponent<ConvergeManage> ().PlayConverge (
				caller,
				sAttribute,
				skillSysBean.OpsSkillNameSound,
				skillSysBean.OpsSkillIntro);

			// caller must carry a FightCard, which is used here and again for the cooldown below.
			caller.GetComponent<FightCard> ().DeductionOfRounds (0); //扣0回合数
			yield return null;
			// The wait is started on caller because StartCoroutine is a MonoBehaviour method. The
			// intro stays on screen for about 2 seconds before it is torn down.
			yield return caller.StartCoroutine (WaitAndPrint (2f));
			converge.GetComponent<ConvergeManage> ().unDrawBigSkill ();
			converge.GetComponent<ConvergeManage> ().endover ();
			GameObject.Find ("other").transform.FindChild ("other_skilldb").renderer.enabled = true;
			// Resets the cooldown to iLastSkillRound, then doubles the ball's combo and raises its
			// vigor by half. For example, combo 3 becomes 6 and vigor 40 becomes 60.
			caller.GetComponent<FightCard> ().iCD = caller.GetComponent<FightCard> ().iLastSkillRound;
			GameObject.Find ("Joy").GetComponent<MyStick> ().goorok_isback = false;
			GameObject.Find ("Sphere").GetComponent<BollFighter> ().isback = true;
			GameObject.Find ("Sphere").GetComponent<BollFighter> ().bolliCombo = GameObject.Find ("Sphere").GetComponent<BollFighter> ().bolliCombo * 2; 
			GameObject.Find ("Sphere").GetComponent<BollFighter> ().vigor = GameObject.Find ("Sphere").GetComponent<BollFighter> ().vigor * 1.5f; 

			SkillDo.skillstartover.Set ();
			yield return null;
		}

		public void endmonsteranimated (Animated animated)
		{

		}

		# region  方法 库
		/// <summary> 等候指定秒数 </summary>
		public static IEnumerator WaitAndPrint (float waitTime)
		{
			yield return new WaitForSeconds (waitTime);
		}
        #endregion
		
	}
}
