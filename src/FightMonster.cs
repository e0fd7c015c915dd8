/*
 * Manages one enemy or prop on the fight board: it reacts to ball hits, computes damage and score,
 * and runs the per-frame fade, HP-bar and combo-number animations. A hit enters through
 * Panimation, which either plays a prop effect (block, recover, board bomb, element bomb, trap) or
 * a normal hit effect. It then always calls MonsterCollision, which runs PropertiesDifferent,
 * HurtMonster and fromcombo in that order. These steps share getiHurt, PropertiesDifferentNum and
 * the boolean flags that Update polls each frame to drive upjy (entry fade), downSlider, downjy
 * (death fade, drops, destruction) and combonum. Turn-based behaviour arrives from outside through
 * DeductionOfRounds and Monsterfight.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class FightMonster : Collender {
		public GameObject tag;
		public GameObject jncd;
		/// <summary>
		/// Current HP. It is lowered by HurtMonster and compared against oldhp, the value captured
		/// in Start, when the HP bar is drawn.
		/// </summary>
		public float iHp;
		/// <summary>
		/// Damage from the latest hit, as computed by HurtMonster. On a killing hit it is replaced
		/// by the HP the monster had before the hit. Score, the floating number and downSlider all
		/// read this value.
		/// </summary>
		private float getiHurt;
		private float oldhp;

		public string MonsterSkillId = string.Empty;
		public float iAttack;
		/// <summary>
		/// Baseline attack and defense captured in Start. newcd_updata restores iAttack and
		/// iDenfense to these when a timed buff or debuff runs out.
		/// </summary>
		public float oldiAttack;
		public float iDenfense;
		public float oldiDenfense;
		/// <summary>
		/// Index of this monster in MonsterFunction.listMonsterObj, found on the first Update. upjy
		/// uses it to stagger entry fades by 0.1 s per index.
		/// </summary>
		private int monster_num;
		public string iOpsAttributeType;
		public string ballsAttribute;
		public Vector3 ballpos;
		public string iMonsterMaxType;
		public string iMonsterMinType;
		public string monstertype=string.Empty;
		public string SpeciadropCardID = string.Empty;
		public string dropCardID = string.Empty;
		public int mstar;
		public string iKey;
		public int iCD;
		/// <summary>
		/// Full cooldown. iCD is reset to this whenever it reaches zero or below.
		/// </summary>
		public int oldicd;
		public int iLastFightRound;
		public GameObject DropObj;
		public GameObject boll;
		public GameObject effects;
		public bool drop_Cardisback;
		public bool drop_Moneyisback;
		public bool drop_Speciaisback;

		/// <summary>
		/// HP just before the most recent damage step, used to cap getiHurt on a killing blow.
		/// </summary>
		private float lastnum;
		/// <summary>
		/// How far the HP bar animation has progressed toward getiHurt, in HP units. It grows by 5
		/// per frame.
		/// </summary>
		private float ihurt_anim;
		/// <summary>
		/// While true, Update calls downSlider each frame. It is set by HurtMonster and cleared
		/// when the bar animation finishes.
		/// </summary>
		private bool hurtanim_isback;
		
		private float AlphaValue = 1.0f;
		/// <summary>
		/// time and state are shared between combonum and downjy. Once state is set true, nothing
		/// in this class sets it back to false.
		/// </summary>
		private float time;
		private bool state;
		/// <summary>
		/// Set by MyDead. While true, Update runs the death fade in downjy.
		/// </summary>
		private bool isback = false;

		private float combAlphaValue = 1.0f;
		private bool combo_isback;
		
		/// <summary>
		/// One-shot guard so downjy triggers drops or destruction only once.
		/// </summary>
		private bool myDropObjisback = true;
		
		/// <summary>
		/// Starts true, so the entry fade in upjy runs from the first frame. It is cleared once the
		/// fade reaches full opacity.
		/// </summary>
		public bool chu_isback = true;
		private float chu_AlphaValue;
		private float chu_time;
		private bool chu_state;
		private bool chu_myDropObjisback = true;
		public bool cd_isback = false;
		/// <summary>
		/// When true, child UI objects are named with gameObject.name as their suffix. Otherwise
		/// they use iKey. Every method that takes a name follows this choice.
		/// </summary>
		public bool callobj_isback = false;
		/// <summary>
		/// Remaining rounds of a timed stat change. newcd_updata counts it down while cd_isback is
		/// set.
		/// </summary>
		public int monster_addcd;
		
		private float iHurt;
		private Vector3 inormal;
		private int icombo;
		bool call_isback=true;
		/// <summary>
		/// 1 means the current hit should add score. Prop branches in Panimation set it to 0 before
		/// MonsterCollision reads it, and the normal-hit branch sets it back to 1. The same-element
		/// branch leaves it unchanged.
		/// </summary>
		int fight_isback=1;
		
		/// <summary>
		/// Element multiplier, either 1.0 or 1.2. It is set by PropertiesDifferent before each
		/// damage calculation, and fromcombo also reads it to choose an effect.
		/// </summary>
		private float PropertiesDifferentNum = 1.0f;
		private string[] sAttributecolor = {"fire","wind","water","light","dark","land"};
		
		private List<string> listAttributeType;
		
		private string[] level_ts = {"m_attack","m_tisgj","m_tisfy","m_call","m_jiangdgj","m_jiangdfy"};
		
		public int mystate;
		public int recovercd;
		public int recoverHp;
		
		bool yd_coll_isback=true;
		/// <summary>
		/// Number of summon skills used so far, plus one. Monsterfight compares it against the
		/// summon limit.
		/// </summary>
		int CallMonsterTimes=1;
		/// <summary>
		/// Heal multiplier for Recover. newcd_updata raises it to 2 after 5 rounds and to 4 after
		/// 10 rounds.
		/// </summary>
		int recovernum = 1;

		int isUpdate;

		/// <summary>
		/// Set on death so Monsterfight stops issuing attacks.
		/// </summary>
		bool isDead = false;

		/// <summary>
		/// Makes Update look up monster_num once, on its first frame.
		/// </summary>
		bool myjy_time_isback=true;

		/// <summary>
		/// Runs before the first Update, so the inspector or spawner must have set iHp, iCD,
		/// iAttack and iDenfense by then. Those values become the baselines.
		/// </summary>
		void Start () {
			myjy_time_isback=true;
			mystate=1;
			// The order of this list defines the case indices used in PropertiesDifferent, so
			// reordering it changes which element is strong against which.
			listAttributeType = new List<string>(6); //6种属性
			listAttributeType.Add("dark");
			listAttributeType.Add("fire");
			listAttributeType.Add("land");
			listAttributeType.Add("light");
			listAttributeType.Add("water");
			listAttributeType.Add("wind");
			boll = GameObject.Find ("Sphere");
			oldhp = iHp;
			oldicd = iCD;
			oldiAttack = iAttack;
			oldiDenfense = iDenfense;
			// Both components are taken from the scene object named fightcenter, which must exist
			// when the monster starts.
			fightFunction= GameObject.Find ("fightcenter").GetComponent<FightFunction>();
			msf = GameObject.Find ("fightcenter").GetComponent<MonsterFunction>();
		}
		
		
		
		#region 加载
		private Object fightnumb1_o;
		private Object collideEffect_o;
		private Object sound_combo_o;
		private Object fightnumb2_o;
		private Object combonumb_o;
		private Object sound_Drop_card1_o;
		private Object DropObj1_o;
		private Object sound_Drop_card2_o;
		private Object DropObj2_o;
		private Object sound_monster_o;
		private Object monster_fight_o;
		
		public GameObject fightnumb1;
		public GameObject collideEffect;
		public AudioClip sound_combo;
		public GameObject fightnumb2;
		public GameObject combonumb;
		public AudioClip sound_Drop_card1;		
		public GameObject DropObj1;
		public AudioClip sound_Drop_card2;
		public GameObject DropObj2;
		public AudioClip sound_monster;
		public GameObject monster_fight;
		MonsterFunction msf;
		FightFunction fightFunction;
		/// <summary>
		/// Each setter below stores the loaded asset and casts it to the field's type. A wrong
		/// asset type throws InvalidCastException.
		/// </summary>
		void setFightnum1(Object o)
		{
			fightnumb1_o = o;
			fightnumb1 = (GameObject)fightnumb1_o;
		}
		void setSAttribute(Object o)
		{
			collideEffect_o = o;
			collideEffect = (GameObject)collideEffect_o;
		}
		void setCombo_s(Object o)
		{
			sound_combo_o = o;
			sound_combo = (AudioClip)sound_combo_o;
		}
		void setFightnum2(Object o)
		{
			fightnumb2_o = o;
			fightnumb2 = (GameObject)fightnumb2_o;
		}
		void setCombo(Object o)
		{		
			combonumb_o = o;
			combonumb = (GameObject)combonumb_o;
		}
		void setDrop_card1_s(Object o)
		{
			sound_Drop_card1_o = o;
			sound_Drop_card1 = (AudioClip)sound_Drop_card1_o;
		}
		void setTreasure(Object o)
		{
			DropObj1_o = o;
			DropObj1 = (GameObject)DropObj1_o;
		}
		void setDrop_card2_s(Object o)
		{
			sound_Drop_card2_o = o;
			sound_Drop_card2 = (AudioClip)sound_Drop_card2_o;
		}
		void setDrop_money(Object o)
		{
			DropObj2_o = o;
			DropObj2 = (GameObject)DropObj2_o;
		}
		void setMonster_fight_s(Object o)
		{
			sound_monster_o = o;
			sound_monster = (AudioClip)sound_monster_o;
		}
		void setMonster_fight(Object o)
		{
			monster_fight_o = o;
			monster_fight = (GameObject)monster_fight_o;
		}
		#endregion
		
		/// <summary>
		/// Damage formula: (iHurt minus iDenfense) times a direction factor, times (1 + combo ×
		/// 0.05), times the element multiplier. Damage is 0 when the attack does not exceed
		/// defense. Example: iHurt 100, defense 40, combo 4, multiplier 1.2 and a hit with normal z
		/// = 1 gives 60 × 1.5 × 1.2 × 1.2 = 129.6.
		/// </summary>
		public void HurtMonster()
		{
			
			 // If normal.x is 0 but z is neither 1 nor -1, no branch runs. iHp and lastnum stay
			 // unchanged, and getiHurt keeps its previous value.
			 if (inormal.x == 0)
            {
                if (inormal.z == 1)
                {
                    //掉血计算，用自身属性
                    if (iHurt > iDenfense)
                    {
                        // A normal of (0,0,1) uses factor 1.5, (0,0,-1) uses 0.8, and any normal
                        // with non-zero x uses 1.0.
                        getiHurt = (iHurt - iDenfense) * 1.5f * (1 + (icombo) * 0.05f) * PropertiesDifferentNum;
                    }
                    else
                    {
                        getiHurt = 0;
                    }

                    lastnum = iHp;
                    iHp = iHp - getiHurt;
				}
                else if (inormal.z == -1)
                {
                    if (iHurt > iDenfense)
                    {
                        getiHurt = (iHurt - iDenfense) * 0.8f * (1 + (icombo) * 0.05f) * PropertiesDifferentNum;
                    }
                    else
                    {
                        getiHurt = 0;
                    }
                    lastnum = iHp;
                    iHp = iHp - getiHurt;
                }
				
            }
            else
            {
                // effPanimation passes (1,1,1), so skill and bomb damage always takes this
                // 1.0-factor path.
                if (iHurt > iDenfense)
                {
                    getiHurt = (iHurt - iDenfense) * 1.0f * (1 + (icombo) * 0.05f) * PropertiesDifferentNum;
                }
                else
                {
                    getiHurt = 0;
                }
                lastnum = iHp;
                iHp = iHp - getiHurt;
            }
			if(iHp<=0){
				// On a killing hit the displayed and scored damage becomes the HP left before the
				// hit. For example, 30 HP hit for 90 reports 30. iHp itself stays negative.
				getiHurt = lastnum;
				hurtanim_isback=true;
				MyDead();
			}else{
				hurtanim_isback=true;
			}
		}
		
		
		
		//主动技
		public void effPanimation(Vector3 point,string sAttribute,float iAttack,int skillorboom){		
			// Deals skill or bomb damage to monster or boss types only, using the given attack
			// value with combo 0, so the combo factor is exactly 1.
			if(monstertype.Equals("monster")||monstertype.Equals("boss")){
				inormal = new Vector3(1,1,1);
				//掉血计算，用自身属性
				iHurt = iAttack;
				icombo = 0;
				PropertiesDifferent(sAttribute);
				HurtMonster();
				gameObject.animation.Play("monsterHurt");
				// A skillorboom of 0 always adds score. A value of 1 adds score only if iHp is not
				// below zero after the hit, so exactly 0 HP still scores.
				if(skillorboom==0){
					GameObject fightscore = GameObject.Find("score");  
					fightscore.GetComponent<fightscore>().setscorenum((int)getiHurt,1);		//加分
					fightscore.GetComponent<fightscore>().score_isback = true;
					fightscore.GetComponent<fightscore>().setscore();//积分
				}else if(skillorboom==1){
					if(iHp<0){
					}else{
						GameObject fightscore = GameObject.Find("score");  
						fightscore.GetComponent<fightscore>().setscorenum((int)getiHurt,1);		//加分
						fightscore.GetComponent<fightscore>().score_isback = true;
						fightscore.GetComponent<fightscore>().setscore();//积分
					}
				}

                GameObject oldGetFight = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/other_getfight_m")); //加载怪退退场就删除
                oldGetFight.name = "other_getfight_m";
                oldGetFight.transform.parent = gameObject.transform;
                oldGetFight.GetComponent<Animated>().Play(new Vector3(gameObject.transform.position.x, -0.01f, gameObject.transform.position.z), null);
				// The normal (1,0,0) here is not (0,0,1), so fromcombo never picks the other_zt
				// effect for skill damage.
				if(callobj_isback){
				 	fromcombo(gameObject.name,0,new Vector3(1,0,0));	
				}else{
					fromcombo(iKey,0,new Vector3(1,0,0));	
				}

				combo_isback =true;
			}
		}
		
		
		/// <summary>
		/// Second half of every ball hit, always called at the end of Panimation. It stores the hit
		/// inputs in fields that HurtMonster reads, so they must be set before HurtMonster is
		/// called.
		/// </summary>
		public void MonsterCollision(Vector3 point,string sAttribute,float iAttack,int combo,Vector3 normal){
			
			inormal = normal;
			//球属性同怪物属性，吸收球的属性效果
			//掉血计算，用自身属性
			iHurt = iAttack;
			icombo = combo;
			if(monstertype.Equals("monster")||monstertype.Equals("boss")){
				// For monster and boss types, a ball of the same element as the monster deals no
				// damage and scores nothing. Other types, such as props, always take damage.
				if(!ballsAttribute.Equals(iOpsAttributeType)){
					PropertiesDifferent(sAttribute);
					HurtMonster();
					// The score is added only when Panimation has marked this as a normal hit.
					// Prop branches set fight_isback to 0 just before this runs.
					if(fight_isback==1){
						GameObject fightscore = GameObject.Find("score");  
						fightscore.GetComponent<fightscore>().setscorenum((int)getiHurt,combo);		//加分
					}
				}
			}else{
				PropertiesDifferent(sAttribute);
				HurtMonster();
				if(fight_isback==1){
					GameObject fightscore = GameObject.Find("score");  
					fightscore.GetComponent<fightscore>().setscorenum((int)getiHurt,combo);		//加分
				}
			}
			// Queues the floating number and combo fade for Update, under whichever name suffix
			// this object's children use.
			if(callobj_isback){
					fromcombo(gameObject.name,combo,normal);
			}else{
				fromcombo(iKey,combo,normal);
			}
			
			combo_isback = true;
		}
		
		/// <summary>
		/// Does nothing unless this object has a child named "gw_dps" plus name. The parents of the
		/// spawned objects are looked up by the same name across the whole scene.
		/// </summary>
		public void fromcombo(string name,int combo,Vector3 normal){
			
			if(gameObject.transform.FindChild ("gw_dps"+name)!=null){
				// Only the first matching case plays: same element, then a hit with normal
				// (0,0,1), then the 1.2 element bonus. When none of these match, no effect is
				// spawned.
				if(ballsAttribute.Equals(iOpsAttributeType)){	
					GameObject normal_cool = Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/other_pz/other_sx"))as GameObject;
					normal_cool.name ="normal_cool"+name;
					normal_cool.transform.parent = GameObject.Find("gw_dps"+name).transform;
					normal_cool.GetComponent<Animated>().CrashPlay(new Vector3(0,-70,40),mynormal_cool);
				}else if(normal == new Vector3(0,0,1)){
					GameObject sound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/s_fight_head"));
					MySoundManage.PlayAudioClip(sound.GetComponent<AudioSource> ().clip, new Vector3 (0, 0, 0), 1);
					Destroy (sound);
					GameObject normal_cool = Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/other_pz/other_zt"))as GameObject;
					normal_cool.name ="normal_cool"+name;
					normal_cool.transform.parent = GameObject.Find("gw_dps"+name).transform;
					normal_cool.GetComponent<Animated>().CrashPlay(new Vector3(0,-70,40),mynormal_cool);
				}else if(PropertiesDifferentNum==1.2f){
					GameObject normal_cool = Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/other_pz/other_jc"))as GameObject;
					normal_cool.name ="normal_cool"+name;
					normal_cool.transform.parent = GameObject.Find("gw_dps"+name).transform;
					normal_cool.GetComponent<Animated>().CrashPlay(new Vector3(0,-70,40),mynormal_cool);
				}
				
				
				// The damage number is shown for any element mismatch. A combo count is added only
				// when combo is 2 or more.
				if(!ballsAttribute.Equals(iOpsAttributeType)){
					GameObject fightnumb = Instantiate(ResOldBeanBasic.getAsset("fight_res/oldanim/fightnum"))as GameObject;
					fightnumb.name ="fightnumb_"+name;
					fightnumb.transform.parent = GameObject.Find("gw_dps"+name).transform;
					fightnumb.transform.localPosition = new Vector3(-70,100,40);
					fightnumb.GetComponentInChildren<tk2dTextMesh>().text =((int)getiHurt).ToString();
					fightnumb.GetComponentInChildren<tk2dTextMesh>().Commit();
					if(combo>1){
						combonumb = Instantiate(ResOldBeanBasic.getAsset("fight_res/oldanim/combo"))as GameObject;
						combonumb.name = "combo_"+name;
						combonumb.transform.parent = GameObject.Find("gw_dps"+name).transform;
						combonumb.transform.localPosition = new Vector3(-15,24,40);
						combonumb.transform.FindChild("cb").transform.localPosition = new Vector3(65,-15,0);
						combonumb.GetComponent<tk2dSpriteAnimator>().Play("other_fight_combo");
						combonumb.GetComponentInChildren<tk2dTextMesh>().text =combo.ToString();
						combonumb.GetComponentInChildren<tk2dTextMesh>().Commit();
					}
				}
			}
			
			
		}
		/// <summary>
		/// Completion callback passed to CrashPlay. It does nothing.
		/// </summary>
		public void mynormal_cool(Animated animated){
		}
		
		/// <summary>
		/// Turning this collider into a trigger lets the ball pass through the bomb from now on.
		/// </summary>
		public void Allbomb()
		{
			gameObject.GetComponent<BoxCollider> ().isTrigger = true;
			//所有子节点
			for (int i = 0; i < transform.parent.transform.parent.transform.childCount; i++) {
					// Walks every slot under the grandparent transform and hits the first child of
					// each non-empty slot. Each of those children must carry a FightMonster, or
					// GetComponent returns null and the access throws.
					GameObject card = transform.parent.transform.parent.transform.GetChild (i).gameObject;
					if (card.transform.childCount != 0) {
						if (card.transform.GetChild (0).GetComponent<FightMonster> ().monstertype.Equals ("monster") || card.transform.GetChild (0).GetComponent<FightMonster> ().monstertype.Equals ("boss")) {
							// Every monster or boss, whatever its own element, takes fire-element
							// skill damage equal to the bomb's baseline attack, made positive. It
							// is scored as skill damage (skillorboom 0).
							card.transform.GetChild (0).GetComponent<FightMonster> ().effPanimation (card.transform.GetChild (0).transform.position, "fire", System.Math.Abs (oldiAttack), 0);	
						}
					}
			}
		}
		public void Allbomb_endmonsteranimated(Animated animated){
		}
		
		
		/// <summary>
		/// Clears every child of the scene object "cardskill". Unity's Destroy takes effect at the
		/// end of the frame, so childCount stays stable while this loop runs.
		/// </summary>
		public void Destroyskill()
		{
			GameObject cardskill = GameObject.Find("cardskill");
			for (int i = 0; i < cardskill.transform.childCount; i++) {
					GameObject skilltag = cardskill.transform.GetChild(i).gameObject;
					Destroy(skilltag);
			}
			
		}
		
		/// <summary>
		/// Same board walk as Allbomb, but only monsters sharing this prop's element are hit. This
		/// collider is not made a trigger here.
		/// </summary>
		public void Attributebomb()
		{
			//所有子节点
			for (int i = 0; i < transform.parent.transform.parent.transform.childCount; i++) {
					GameObject card = transform.parent.transform.parent.transform.GetChild (i).gameObject;
					if (card.transform.childCount != 0) {
						// Uses string == for comparison, which matches Equals for these values.
						if (card.transform.GetChild (0).GetComponent<FightMonster> ().iOpsAttributeType == iOpsAttributeType) {
							if (card.transform.GetChild (0).GetComponent<FightMonster> ().monstertype.Equals ("monster") || card.transform.GetChild (0).GetComponent<FightMonster> ().monstertype.Equals ("boss")) {
								card.transform.GetChild (0).GetComponent<FightMonster> ().effPanimation (card.transform.GetChild (0).transform.position, "fire", System.Math.Abs (oldiAttack), 0);	
							}
						}
					}
			}
		}
		public void Attributebomb_endmonsteranimated(Animated animated){
		}
		//恢复回血值
		public void Recover(){
			// Shows a prompt sprite, then heals the player through CardFunction.setMyHP by
			// recoverHp × recovernum. For example, with recoverHp 50 after ten rounds (recovernum
			// 4), the heal is 200.
			GameObject sk = Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/monsterskillprompt"))as GameObject;
			sk.name ="effects";
			sk.transform.parent = GameObject.Find("myeffects").transform;
			sk.GetComponent<tk2dSprite>().SetSprite("zengjxl");
			
			GameObject joy = GameObject.Find ("fightcenter");
			joy.GetComponent<CardFunction>().setMyHP(1f,1,recoverHp*recovernum);
		}
		//将死状态
		public void Trap(){
			// Halts the ball and hands the turn back. It sets the combo to 10, puts the rigidbody
			// to sleep, clears the ball's spawned objects and moves it to the position stored in
			// BollFighter.speed. It then resets MonsterFunction's turn state and calls
			// MyStick.Attackswitch.
			GameObject ball = GameObject.Find("Sphere");
			GameObject joy = GameObject.Find ("Joy");
			ball.GetComponent<BollFighter>().bolliCombo = 10;
			ball.rigidbody.Sleep();
			ball.GetComponent<BollFighter>().bollzero_isback = true;
			ball.GetComponent<BollFighter>().destroyall();
			ball.transform.localPosition = ball.GetComponent<BollFighter> ().speed;
			msf.GetComponent<MonsterFunction>().isback = true;
			msf.GetComponent<MonsterFunction>().i = 0;
			joy.GetComponent<MyStick>().Attackswitch();
			ball.GetComponent<BollFighter>().idel = 1;
			ball.GetComponent<BollFighter>().iCombo = 1;
		}
		
		//被动技
		public override void Panimation(Vector3 point,string sAttribute,float iAttack,int combo,Vector3 normal){
			// The ball's element and contact point are saved for Mgetfight, which runs 0.35 s
			// later. A second hit inside that window overwrites them.
			ballsAttribute = sAttribute;
			ballpos = point;	
			// The branch is chosen by iMonsterMaxType: block, recover, board bomb, black hole, an
			// element bomb whose suffix matches this object's own element, and otherwise an
			// ordinary monster hit.
			if(iMonsterMaxType.Equals("monster_block")){
				// getCollisionwall(1) makes the ball treat this prop like a wall. The blackhole
				// branch does not call it.
				boll.GetComponent<BollFighter>().getCollisionwall(1);

				if(iMonsterMinType.Equals("wood")){
					GameObject sound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/s_wood"));
					MySoundManage.PlayAudioClip(sound.GetComponent<AudioSource> ().clip, new Vector3 (0, 0, 0), 1);
					Destroy (sound);
					GameObject blocks = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/prop_block_get"));
                    blocks.name = "prop_block_get";
                    blocks.transform.parent = gameObject.transform;
                    blocks.GetComponent<Animated>().Play(new Vector3(gameObject.transform.position.x, -0.01f, gameObject.transform.position.z), null);
				}else if(iMonsterMinType.Equals("bigwood")){
					GameObject sound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/s_bigwood"));
					MySoundManage.PlayAudioClip(sound.GetComponent<AudioSource> ().clip, new Vector3 (0, 0, 0), 1);
					Destroy (sound);
					GameObject crash1 = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/other_crash1"));
					crash1.name = "effects";
					crash1.transform.parent = GameObject.Find("myeffects").transform;
					crash1.transform.position  =point;
				}
				// Props still fall through to MonsterCollision below and take damage. The 0 here
				// only stops that hit from adding score.
				fight_isback =0;
			}else if(iMonsterMaxType.Equals("recover")){
				boll.GetComponent<BollFighter>().getCollisionwall(1);
				
				GameObject sound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/sound_boom_recover_s"));
				MySoundManage.PlayAudioClip(sound.GetComponent<AudioSource> ().clip, new Vector3 (0, 0, 0), 1);
				Destroy (sound);
				GameObject boomrecover = (GameObject)Instantiate(ResOldBeanBasic.getAsset ("fight_res/newfightanim/other_boomrecover"));
				boomrecover.name = "effects";
				boomrecover.transform.parent =GameObject.Find("myeffects").transform ;
				boomrecover.transform.position  =new Vector3 (transform.position.x,0,transform.position.z);
				fight_isback=0;
				// The heal happens on every hit of a recover prop. Its size grows with rounds
				// survived through recovernum.
				Recover();
			}else if(iMonsterMaxType.Equals("bigboom")){
				boll.GetComponent<BollFighter>().getCollisionwall(1);
				GameObject soundboom = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/sound_boom_s"));
				MySoundManage.PlayAudioClip(soundboom.GetComponent<AudioSource> ().clip, new Vector3 (0, 0, 0), 1);
				Destroy (soundboom);
				
				GameObject boom = (GameObject)Instantiate(ResOldBeanBasic.getAsset ("fight_res/newfightanim/prop_everymonster_boom"));
				boom.name = "effects";
				boom.transform.parent =GameObject.Find("myeffects").transform ;
				boom.transform.position  =transform.position;
				fight_isback =0;
				// The explosion effect is spawned before Allbomb damages the board.
				Allbomb();
			}else if(iMonsterMaxType.Equals ("blackhole")){
				GameObject soundrap = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/blackhole_sound_s"));
				MySoundManage.PlayAudioClip(soundrap.GetComponent<AudioSource> ().clip, new Vector3 (0, 0, 0), 1);
				Destroy (soundrap);
				GameObject blackhole = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/prop_blackhole_get"));
                blackhole.name = "prop_blackhole_get";
                blackhole.transform.parent = gameObject.transform;
                blackhole.GetComponent<Animated>().Play(new Vector3(gameObject.transform.position.x, -0.01f, gameObject.transform.position.z), null);
				fight_isback =0;
				// Trap resets the ball and the turn immediately, so nothing later in this hit
				// moves the ball.
				Trap();
			}else if(iMonsterMaxType.Equals("propertyboom_"+iOpsAttributeType)){
				boll.GetComponent<BollFighter>().getCollisionwall(1);
				GameObject soundboom = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/sound_boom_s"));
				MySoundManage.PlayAudioClip(soundboom.GetComponent<AudioSource> ().clip, new Vector3 (0, 0, 0), 1);
				Destroy (soundboom);	
				
				GameObject boom = (GameObject)Instantiate(ResOldBeanBasic.getAsset ("fight_res/newfightanim/prop_everymonster_boom"));
				boom.name = "effects";
				boom.transform.parent =GameObject.Find("myeffects").transform ;
				boom.transform.position  =transform.position;
				fight_isback =0;
				Attributebomb();
			}else{
				// Shows the tutorial overlay once: only while both tutorial flags are set. It
				// clears yd_isback so later hits skip it, and sets bollendover to false so the
				// ball's turn does not end while the overlay is up.
				if(GameObject.Find ("fight_yd").GetComponent<ydManage> ().yd_isback && GameObject.Find ("Joy").GetComponent<MyStick> ().joy_yd_isback) {
					//是否触发引导
					GameObject My_Joy = GameObject.Find ("Joy");
					My_Joy.GetComponent<MyStick>().bollendover = false;
					GameObject.Find ("fight_yd").GetComponent<ydManage> ().yd_isback = false; 
					GameObject ydGirl_tag = (GameObject)Instantiate(ResOldBeanBasic.getAsset ("fight_res/newfightanim/fight_yd/yd_mygirl"));
					ydGirl_tag.name = "button_yd_4";
					ydGirl_tag.transform.parent = GameObject.Find ("fight_yd").transform;
					ydGirl_tag.GetComponent<BoxCollider> ().size = new Vector3(2000,2000,0);
					ydGirl_tag.transform.localPosition = new Vector3 (0, -260, -0.5f);
					ydGirl_tag.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
					ydGirl_tag.transform.FindChild ("yd_talk_s").transform.localPosition = new Vector3(0,130,-0.1f);
					ydGirl_tag.transform.FindChild ("yd_talk_s").GetComponent<UILabel>().text = "打到对方球员就会扣血" + "\n\n" + "\r" + "\r" + "血条扣空他就得退场啰!";
					ydGirl_tag.transform.FindChild ("yd_talkdown_s").GetComponent<UILabel>().text ="点击屏幕继续";
					
					GameObject tag_ban = (GameObject)Instantiate(ResOldBeanBasic.getAsset ("fight_res/newfightanim/fight_yd/yd_ban"));
					tag_ban.name = "yd_san";
					tag_ban.transform.parent =GameObject.Find("fight_yd").transform ;
					tag_ban.transform.localScale= new Vector3(0.85f,0.5f,1);
					tag_ban.transform.localPosition = new Vector3(0,293,0);
					tag_ban.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
					tag_ban.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.5f);
					
					GameObject sound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/ydSound/4_s"));
					GameObject.Find ("yd_Sound").gameObject.GetComponent<AudioSource> ().clip = sound.GetComponent<AudioSource> ().clip;
					Destroy (sound);
					GameObject.Find ("yd_Sound").gameObject.GetComponent<AudioSource> ().Play ();
				} 
				
				// An ordinary hit with a different element plays the hit effects and raises the
				// ball's combo. A hit with the same element makes the ball bounce like a wall and
				// does not count toward the combo.
				if(ballsAttribute != iOpsAttributeType){
					// The sound asset path includes the combo number, so every combo value that
					// can reach here needs a matching s_<combo> asset.
					GameObject sound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/comb/s_" + combo.ToString()));
					MySoundManage.PlayAudioClip(sound.GetComponent<AudioSource> ().clip, new Vector3 (0, 0, 0), 1);
					Destroy (sound);
					// Random.Range with int arguments excludes the upper bound, so this picks one
					// of other_collision_1 to other_collision_5.
					GameObject collision = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/other_collision_XFF/other_collision_"+UnityEngine.Random.Range(1,6)));
					collision.name = "effects";
					collision.transform.parent = GameObject.Find("myeffects").transform;
					collision.transform.position  =point;
					
					// The element-specific hit effect is delayed by 0.35 s through Invoke. It
					// reads the stored ballsAttribute and ballpos at that time.
					Invoke("Mgetfight",0.35f);
					
					GameObject oldGetFight = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/other_getfight_m")); //加载怪退退场就删除
                    oldGetFight.name = "other_getfight_m";
                    oldGetFight.transform.parent = gameObject.transform;
					// Bosses get the hit animation at double scale.
					if(monstertype.Equals("boss")){
						oldGetFight.transform.localScale=new Vector3(2f,2f,0);
					}
                    oldGetFight.GetComponent<Animated>().Play(new Vector3(gameObject.transform.position.x, -0.01f, gameObject.transform.position.z), null);
					gameObject.animation.Play("monsterHurt");
					fight_isback =1;
					boll.GetComponent<BollFighter>().iCombogo(1);
				}else{
					boll.GetComponent<BollFighter>().getCollisionwall(1);
					GameObject crash1 = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/other_crash1"));
					crash1.name = "effects";
					crash1.transform.parent = GameObject.Find("myeffects").transform;
					crash1.transform.position  =point;
					GameObject sound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/s_bigwood"));
					MySoundManage.PlayAudioClip(sound.GetComponent<AudioSource> ().clip, new Vector3 (0, 0, 0), 1);
					Destroy (sound);
				}
			}
			// Runs for every branch above, after fight_isback has been set for this hit.
			MonsterCollision(point,sAttribute,iAttack,combo,normal);
		}
		/// <summary>
		/// The asset path ends in the ball's element, so there must be one Mgetfight asset per
		/// element name.
		/// </summary>
		public void Mgetfight(){
			GameObject Mgetfight = (GameObject)Instantiate(ResOldBeanBasic.getAsset ("fight_res/newfightanim/Mgetfight/"+ballsAttribute)); //加载怪退退场就删除
			Mgetfight.name =  "Mgetfight";
			Mgetfight.transform.parent = GameObject.Find("myeffects").transform;
			Mgetfight.GetComponent<Animated>().Play(ballpos,null);
		}
		/// <summary>
		/// Clears the floating damage and combo objects under "gw_dps" plus iKey, looked up across
		/// the scene. It always uses iKey, even for called objects.
		/// </summary>
		public void ds(){
			GameObject ds = GameObject.Find("gw_dps"+iKey);
			if(ds!=null){
				for (int i = 0; i < ds.transform.childCount; i++) {
					Destroy (ds.transform.GetChild (i).gameObject);
				}
			}
			
		}
		
		/// <summary>
		/// Sets the multiplier to 1.2 when the ball's element is listed against this monster's
		/// element. If no case matches, the value is 1.0. Index order follows
		/// listAttributeType: dark, fire, land, light, water, wind.
		/// </summary>
		public void PropertiesDifferent(string sAttribute){
			// Reset first so that a monster whose element is not in the list, or a ball with a
			// neutral element, deals normal damage.
			PropertiesDifferentNum = 1.0f;
			// At most one entry of listAttributeType can equal iOpsAttributeType, so at most one
			// case runs. For example, a water monster (index 4) takes 1.2× only from fire.
			for (int i = 0; i < 6; i++) {
				if (listAttributeType[i].Equals(iOpsAttributeType)) {
					switch (i) {
					case 0: // 光打暗
						if (sAttribute.Equals("light")) {
							PropertiesDifferentNum = 1.2f;
						}
						break;
					case 1:
						if (sAttribute.Equals("water")) {
							PropertiesDifferentNum = 1.2f;
						}
						break;
					case 2:
						if (sAttribute.Equals("wind")) {
							PropertiesDifferentNum = 1.2f;
						}						
						break;
					case 3: // 暗打光
						if (sAttribute.Equals("dark")) {
							PropertiesDifferentNum = 1.2f;
						}						
						break;
					case 4:
						if (sAttribute.Equals("fire")) {
							PropertiesDifferentNum = 1.2f;
						}						
						break;
					case 5:
						if (sAttribute.Equals("land")) {
							PropertiesDifferentNum = 1.2f;
						}						
						break;
					default:

						break;
					}
				
			}
			}
		}
		
		/// <summary>
		/// Does nothing when called.
		/// </summary>
		public void DestroyPanimation()
		{
		}
		
		/// <summary>
		/// Does not destroy anything. It makes the collider a trigger, blocks further attacks
		/// through isDead and sets isback so Update starts downjy, which later handles drops and
		/// destruction.
		/// </summary>
		public void MyDead() //怪物退场死亡过渡
		{
			gameObject.GetComponent<BoxCollider> ().isTrigger = true;
			isDead = true;
			isback = true;
		}
		
		/// <summary>
		/// Destroys this GameObject along with all its children, including any drop animation
		/// parented to it.
		/// </summary>
		public void Destroy()
		{
			Destroy (gameObject);
		}
		//掉落接口
		public void myDropObj()
		{
			//记录怪物目前掉落，加入结算
			GameObject fightcenter = GameObject.Find("fightcenter");
			// The three drop flags are checked independently, so a monster can play a card, money
			// and special drop together. DropObj keeps only the last one spawned. The earlier ones
			// are children of this object and go with it.
			if(drop_Cardisback){
				GameObject sound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/s_Drop_card"));
				MySoundManage.PlayAudioClip(sound.GetComponent<AudioSource> ().clip, new Vector3 (0, 0, 0), 1);
				Destroy (sound);
				
				// Each drop is recorded in MonsterFunction for the end-of-fight summary before the
				// animation finishes.
				DropObj = (GameObject)Instantiate (ResOldBeanBasic.getAsset("fight_res/newfightanim/other_getcard")); //卡片飞走动画 
				DropObj.name = "DropObj";
				DropObj.transform.parent = gameObject.transform;
				DropObj.GetComponent<Animated>().CrashPlay(new Vector3(0,0,0),drop_endmonsteranimated);
				//记录当前掉落卡片
				fightcenter.GetComponent<MonsterFunction>().setTreasureNum_card(dropCardID);
			}
			if(drop_Moneyisback){
				GameObject sound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/s_Drop_money"));
				MySoundManage.PlayAudioClip(sound.GetComponent<AudioSource> ().clip, new Vector3 (0, 0, 0), 1);
				Destroy (sound);
				DropObj = (GameObject)Instantiate (ResOldBeanBasic.getAsset ("fight_res/newfightanim/other_getmoney")); //钱币飞走动画
				DropObj.name = "DropObj";
				DropObj.transform.parent = gameObject.transform;
				DropObj.GetComponent<Animated>().CrashPlay(new Vector3(0,0,0),drop_endmonsteranimated);
				fightcenter.GetComponent<MonsterFunction>().setTreasureNum_money("");
			}
			if(drop_Speciaisback){//特殊掉落
				GameObject sound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/s_Drop_card"));
				MySoundManage.PlayAudioClip(sound.GetComponent<AudioSource> ().clip, new Vector3 (0, 0, 0), 1);
				Destroy (sound);
				
				DropObj = (GameObject)Instantiate (ResOldBeanBasic.getAsset("fight_res/newfightanim/other_getcard")); //卡片飞走动画 
				DropObj.name = "DropObj";
				DropObj.transform.parent = gameObject.transform;
				DropObj.GetComponent<Animated>().CrashPlay(new Vector3(0,0,0),drop_endmonsteranimated);
				fightcenter.GetComponent<MonsterFunction>().setTreasureNum_card(SpeciadropCardID);
			}
			 
			// The kill is counted whether or not anything dropped. Update's CD-animation roll uses
			// this count to work out how many monsters are still alive.
			fightcenter.GetComponent<MonsterFunction>().setdiemonster(1);
			// Waits 1 s so the drop animation can play before the monster is removed.
			Invoke("DestroyDropObj", 1f);
		}
		//动画播放完删除怪物
		public void DestroyDropObj(){
			// MCallSkillDo is notified with this slot's local position before the monster is
			// destroyed.
			MCallSkillDo.setPoint(gameObject.transform.parent.localPosition,0); 	
			Destroy();
			if(DropObj!=null){
				Destroy(DropObj);				
			}
		}
		
		/// <summary>
		/// Called every frame while combo_isback is set. After more than 0.8 s the floating number
		/// and combo fade by 0.02 alpha per frame, so a full fade takes about 50 frames. After that
		/// the children are destroyed and the flag is cleared.
		/// </summary>
		public void combonum(string name){
			
			// time and state are shared with downjy. Once state has been set, later combos begin
			// fading on their first frame without the 0.8 s wait.
			time += Time.deltaTime; //时间进度
			if(time > 0.8f){ //当时间大于0.8秒时 
				state = true; //计算开始
				time=0;		//清空时间
			}
			if(state){
				combAlphaValue -= 0.02f;
			}
			if(gameObject.transform.FindChild ("gw_dps"+name)!=null){
				GameObject dpsHolder = gameObject.transform.FindChild ("gw_dps"+name).gameObject;
				for (int i = 0; i < dpsHolder.transform.childCount; i++) {
					if(dpsHolder.transform.GetChild(i).gameObject.name.Equals("combo_"+name)){
						// Alpha is applied to the first tk2dSprite or tk2dTextMesh found under the
						// holder. The name match only decides whether that happens.
						dpsHolder.GetComponentInChildren<tk2dSprite>().color = new Color(dpsHolder.GetComponentInChildren<tk2dSprite>().color.r,dpsHolder.GetComponentInChildren<tk2dSprite>().color.g,dpsHolder.GetComponentInChildren<tk2dSprite>().color.b,combAlphaValue);
					}
					if(dpsHolder.transform.GetChild(i).gameObject.name.Equals("fightnumb_"+name)){
						dpsHolder.GetComponentInChildren<tk2dTextMesh>().color = new Color(dpsHolder.GetComponentInChildren<tk2dTextMesh>().color.r,dpsHolder.GetComponentInChildren<tk2dTextMesh>().color.g,dpsHolder.GetComponentInChildren<tk2dTextMesh>().color.b,combAlphaValue);
					}
				}
			}
			// Alpha is reset to 1 so the next combo starts fully visible.
			if(combAlphaValue<=0){
				combAlphaValue = 1;
				combo_isback = false;
				//将伤害数删除
				if(gameObject.transform.FindChild ("gw_dps"+name)!=null){
					for (int i = 0; i < gameObject.transform.FindChild ("gw_dps"+name).childCount; i++) {
						// Safe to destroy while iterating by index because Unity defers Destroy
						// until the end of the frame.
						Destroy ((gameObject.transform.FindChild ("gw_dps"+name).GetChild(i)).gameObject);
					}
				}
			}
		}
		
		/// <summary>
		/// Death fade, called every frame while isback is set. After more than 0.5 s the body
		/// sprite and HP panel lose 0.1 alpha per frame. The base, cooldown, icon, skill-cooldown
		/// and tag widgets are hidden at once with alpha 0.
		/// </summary>
		public void downjy(string name){
			
			// Shares time and state with combonum. If state is already set, the fade starts on the
			// first frame.
			time += Time.deltaTime; //时间进度
			if(time > 0.5f){ //当时间大于0.5秒时 
				state = true; //计算开始
				time=0;		//清空时间
			}
			if(state){
				// AlphaValue is never reset, so this fade only runs once per monster.
				AlphaValue = AlphaValue- 0.1f;
			}
			gameObject.GetComponent<tk2dSprite>().color = new Color(gameObject.GetComponent<tk2dSprite>().color.r, gameObject.GetComponent<tk2dSprite>().color.g,
			                                                          gameObject.GetComponent<tk2dSprite>().color.b,
			                                                          AlphaValue);
			if(gameObject.transform.FindChild("monster_hp"+name)!=null){
          		gameObject.transform.FindChild("monster_hp"+name).GetComponent<UIPanel>().alpha = AlphaValue;

				
				if(monstertype.Equals("monster")){
					GameObject objdb = gameObject.transform.FindChild("monster_objdb"+name).gameObject;
					objdb.GetComponent<tk2dSprite>().color = new Color(objdb.GetComponent<tk2dSprite>().color.r,
				                                                      objdb.GetComponent<tk2dSprite>().color.g,
				                                                      objdb.GetComponent<tk2dSprite>().color.b,
				                                                     AlphaValue);
					GameObject objwk = gameObject.transform.FindChild("monster_objwk"+name).gameObject;
					objwk.GetComponent<tk2dSprite>().color = new Color(objwk.GetComponent<tk2dSprite>().color.r,
				                                                      objwk.GetComponent<tk2dSprite>().color.g,
				                                                      objwk.GetComponent<tk2dSprite>().color.b,
				                                                     AlphaValue);
				}
				// These child widgets must all exist whenever the monster_hp child exists.
				// FindChild returns null otherwise and the access throws.
				GameObject db = gameObject.transform.FindChild("monster_db"+name).gameObject;
				db.GetComponent<tk2dSprite>().color = new Color(db.GetComponent<tk2dSprite>().color.r,
				                                                      db.GetComponent<tk2dSprite>().color.g,
				                                                      db.GetComponent<tk2dSprite>().color.b,
				                                                     0);
				
				GameObject cd = gameObject.transform.FindChild("monster_cd"+name).gameObject;
				cd.GetComponent<UILabel>().color = new Color(cd.GetComponent<UILabel>().color.r,
				                                                      cd.GetComponent<UILabel>().color.g,
				                                                      cd.GetComponent<UILabel>().color.b,
				                                                    0);
				
				GameObject tub = gameObject.transform.FindChild("monster_tub"+name).gameObject;
				tub.GetComponent<tk2dSprite>().color = new Color(tub.GetComponent<tk2dSprite>().color.r,
				                                                      tub.GetComponent<tk2dSprite>().color.g,
				                                                      tub.GetComponent<tk2dSprite>().color.b,
				                                                    0);

				if(gameObject.transform.FindChild ("monster_jncd"+name)!=null){

					GameObject jncd = gameObject.transform.FindChild("monster_jncd"+name).gameObject;
					jncd.GetComponent<UILabel>().color = new Color(jncd.GetComponent<UILabel>().color.r,
				                                                      jncd.GetComponent<UILabel>().color.g,
				                                                      jncd.GetComponent<UILabel>().color.b,
				                                                    0);
					
					GameObject tag = gameObject.transform.FindChild("monster_tag"+name).gameObject;
					tag.GetComponent<tk2dSprite>().color = new Color(tag.GetComponent<tk2dSprite>().color.r,
				                                                      tag.GetComponent<tk2dSprite>().color.g,
				                                                      tag.GetComponent<tk2dSprite>().color.b,
				                                                    0);		
				}
				
			}
			// Halfway through the fade, monsters with an HP bar go to myDropObj, which destroys
			// them 1 s later. Objects without a bar are destroyed immediately. The guard keeps
			// this from running again on later frames.
			if(AlphaValue<=0.5&&myDropObjisback){
				if((gameObject.transform.FindChild("monster_hp"+name)!=null)){
					myDropObj();										//怪物掉落设置
				}else{
					MCallSkillDo.setPoint(gameObject.transform.parent.localPosition,0); 	
					Destroy();
				}
				myDropObjisback = false;
			}
		}
		
		/// <summary>
		/// Entry fade, called every frame while chu_isback is set. The sprite stays at alpha 0
		/// until 0.5 + 0.1 × monster_num seconds have passed, for example 0.8 s for index 3.
		/// </summary>
		public void upjy(string name){

			float zero = 0;
			chu_time += Time.deltaTime; //时间进度
			if(chu_time > 0.5f+0.1f*monster_num){ //当时间大于0.5秒时 
				chu_state = true; //计算开始
				chu_time=0;		//清空时间
			}
			if(chu_state){
				// Once started, the alpha jumps to 0.5 and then gains 0.05 per frame. It reaches 1
				// after about ten frames, since chu_AlphaValue starts at 0.
				zero = 0.5f;
				chu_AlphaValue = chu_AlphaValue+ 0.05f;
			}
			gameObject.GetComponent<tk2dSprite>().color = new Color(gameObject.GetComponent<tk2dSprite>().color.r, gameObject.GetComponent<tk2dSprite>().color.g,
			                                                          gameObject.GetComponent<tk2dSprite>().color.b,
			                                                         chu_AlphaValue +zero);
			if(gameObject.transform.FindChild("monster_hp"+name)!=null&&monstertype.Equals("monster")){

				GameObject objdb = gameObject.transform.FindChild("monster_objdb"+name).gameObject;
				objdb.GetComponent<tk2dSprite>().color = new Color(objdb.GetComponent<tk2dSprite>().color.r,
				                                                      objdb.GetComponent<tk2dSprite>().color.g,
				                                                      objdb.GetComponent<tk2dSprite>().color.b,
				                                                     chu_AlphaValue+zero);
				
				GameObject objwk = gameObject.transform.FindChild("monster_objwk"+name).gameObject;
				objwk.GetComponent<tk2dSprite>().color = new Color(objwk.GetComponent<tk2dSprite>().color.r,
				                                                      objwk.GetComponent<tk2dSprite>().color.g,
				                                                      objwk.GetComponent<tk2dSprite>().color.b,
				                                                     chu_AlphaValue+zero);
			}
			// At full opacity the HP panel and its base, cooldown and icon widgets are switched
			// fully on, and the fade ends.
			if((chu_AlphaValue+zero)>=1){
				if(gameObject.transform.FindChild("monster_hp"+name)!=null){
					GameObject db = gameObject.transform.FindChild("monster_db"+name).gameObject;
					db.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
              		 gameObject.transform.FindChild("monster_hp"+name).GetComponent<UIPanel>().alpha = chu_AlphaValue+zero;
					
					GameObject cd = gameObject.transform.FindChild("monster_cd"+name).gameObject;
					cd.GetComponent<UILabel>().color = new Color(1,1,1,1);
					
					GameObject tub = gameObject.transform.FindChild("monster_tub"+name).gameObject;
					tub.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
				}
				chu_isback = false;
			}
		}
		
		/// <summary>
		/// Animates the HP bar down by 5 HP per frame from the pre-hit value to the new value. The
		/// displayed ratio is (iHp + getiHurt − ihurt_anim) / oldhp.
		/// </summary>
		public void downSlider(string name)
		{			
			if(gameObject.transform.FindChild("monster_hp"+name)!=null){
				if(iHp > 0)
				{
					// The bar sprite is chosen by the displayed ratio: g_hp_r below 0.3, g_hp_y
					// from 0.3 to below 0.8, and g_hp_i at 0.8 or more.
					if(((iHp+(getiHurt-ihurt_anim))/oldhp)<0.8f)
					{
						if(((iHp+(getiHurt-ihurt_anim))/oldhp)<0.3f)
						{
                            GameObject.Find("monster_hp" + name).transform.FindChild("Foreground").GetComponent<UISlicedSprite>().spriteName = "g_hp_r";
						}
						else
						{
                            GameObject.Find("monster_hp" + name).transform.FindChild("Foreground").GetComponent<UISlicedSprite>().spriteName = "g_hp_y";
						}
					}
					else 
					{
                        GameObject.Find("monster_hp" + name).transform.FindChild("Foreground").GetComponent<UISlicedSprite>().spriteName = "g_hp_i";
					} 
					// Example: oldhp 1000 and a 200 hit leaving iHp at 700. The bar shows 0.9 on
					// the first frame, then 0.895, and reaches 0.7 when ihurt_anim is 200, 41
					// frames later.
					GameObject.Find("monster_hp" + name).GetComponent<UISlider>().sliderValue = (iHp+(getiHurt-ihurt_anim))/oldhp;



					// The check runs before the increment, so the last frame shows exactly the new
					// HP before the animation stops.
					if(ihurt_anim>=getiHurt)
					{
						ihurt_anim = 0;
						hurtanim_isback = false;
					}else{
						ihurt_anim = ihurt_anim+ 5f;
					}
				}
				else
				{
					// After a kill, getiHurt holds the pre-hit HP. getiHurt + iHp therefore starts
					// at that HP minus the overkill, and the bar runs from there down to 0. For
					// example, 100 HP hit for 150 gives iHp −50 and a bar that runs from 50 down
					// to 0.
					GameObject.Find("monster_hp" + name).GetComponent<UISlider>().sliderValue = (getiHurt+iHp-ihurt_anim)/oldhp;
					if(ihurt_anim>=(iHp+getiHurt))
					{
						ihurt_anim = 0;
						hurtanim_isback = false;
					}else{
						ihurt_anim = ihurt_anim+5f;
					}
				}
			}
			
		}
		// Update is called once per frame
        void Update()
        {

            //cd计数
            if (iCD == 1 && !gameObject.animation.isPlaying)
            {
                // When the cooldown shows 1, there is a random chance each frame to play the CD
                // animation. The roll is 1 in (monsters alive × 100), so with 3 alive it is 1 in
                // 300.
                int roll = UnityEngine.Random.Range(0, (msf.listMonsterObj.Count - msf.diemonster) * 100);
                if (roll == 1)
                {
                    gameObject.animation.Play("fightmonsterCDAnim");
                }
            }

            // Finds this monster's index on the first frame. This runs before upjy below, so the
            // stagger delay uses the correct index.
            if (myjy_time_isback)
            {
                myjy_time_isback = false;

                // If several entries share this iKey, the last matching index wins.
                for (int i = 0; i < msf.listMonsterObj.Count; i++)
                {
                    if (msf.listMonsterObj[i] != null)
                        if (msf.listMonsterObj[i].GetComponent<FightMonster>().iKey == iKey)
                        {
                            monster_num = i;
                        }
                }

            }

            //血条
            if (hurtanim_isback)
            {
                // downSlider takes the same name suffix used for this object's children.
                // callobj_isback chooses it in each block below.
                if (callobj_isback)
                {
                    downSlider(gameObject.name);
                }
                else
                {
                    downSlider(iKey);
                }
            }

            // The last monster in the list sets MyStick.drawmonsterover once its entry fade has
            // finished. This assumes listMonsterObj is not empty.
            if (!GameObject.Find("Joy").GetComponent<MyStick>().drawmonsterover && msf.listMonsterObj[msf.listMonsterObj.Count - 1].GetComponent<FightMonster>().iKey == iKey)
            {
                if (!chu_isback)
                {
                    GameObject.Find("Joy").GetComponent<MyStick>().drawmonsterover = true;
                }
            }
            // The entry fade, death fade and combo fade are independent, so several can run in the
            // same frame.
            if (chu_isback)
            {
                if (callobj_isback)
                {
                    upjy(gameObject.name);
                }
                else
                {
                    upjy(iKey);
                }
            }
            if (isback)
            {
                if (callobj_isback)
                {
                    downjy(gameObject.name);
                }
                else
                {
                    downjy(iKey);
                }
            }
            if (combo_isback)
            {
                if (callobj_isback)
                {
                    combonum(gameObject.name);
                }
                else
                {
                    combonum(iKey);
                }
            }
        }
		
		/// <summary>
		/// Passed as the skill-finished callback in Monsterfight. It does nothing.
		/// </summary>
		public void setSkillCanDofalse()
		{
		}
		
		//怪物战斗
		public void Monsterfight(string myname)
		{
			// Dead monsters still in the turn order skip their attack.
			if(isDead){
				return;
			}
			// The skill bean is looked up by MonsterSkillId and must exist. Its OpsPara1 and
			// OpsPara2 are forwarded to the skill through tempData.
			SkillSysBean skillbean = (SkillSysBean)BeanManager.getManagerInstance("SkillSysManager").getBean(MonsterSkillId);
			AsyncSkillFightOver over = new AsyncSkillFightOver(setSkillCanDofalse);
			TempData<object> tempData = new TempData<object>(true);
			tempData.putValue("myname",myname);//冻结用
			tempData.putValue("cd",oldicd);//冻结用
			tempData.putValue("Para1",skillbean.OpsPara1);
			tempData.putValue("Para2",skillbean.OpsPara2);
			// A summon skill is used while CallMonsterTimes is at most the limit in the call
			// detail bean, and the counter is then raised. With a limit of 2, the first two turns
			// summon and later turns fall back to a plain attack.
			if(skillbean.OpsSkillType.Equals("m_call"))
			{
				Bean myskill = BeanManager.getManagerInstance("MonsterCallSkillDetailManager").getBeanWithOutNet(iKey);
				if(CallMonsterTimes<=((MonsterCallSkillDetialBean)myskill).opiCallMonsterTimes){
					CallMonsterTimes = CallMonsterTimes+1;
				StartCoroutine(SkillSysBasic.getInstance().SkillFight("m_call",this,iOpsAttributeType,iKey,MonsterSkillId,mstar+"",over,tempData));
				}else{
					// Only plain attacks queue the hurt sound, 0.4 s after the skill coroutine
					// starts.
					StartCoroutine(SkillSysBasic.getInstance().SkillFight("m_attack",this,iOpsAttributeType,iKey,MonsterSkillId,mstar+"",over,tempData));
					Invoke("sound_end",0.4f);
				}
				
			}else{
				StartCoroutine(SkillSysBasic.getInstance().SkillFight("m_attack",this,iOpsAttributeType,iKey,MonsterSkillId,mstar+"",over,tempData));
				Invoke("sound_end",0.4f);
			}
		}
		public void sound_end(){
			GameObject sound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/s_Be_hurt"));
			MySoundManage.PlayAudioClip(sound.GetComponent<AudioSource> ().clip, new Vector3 (0, 0, 0), 1);
			Destroy (sound);			
		}
		/// <summary>
		/// Animation callback that tells MonsterFunction this monster's attack has finished.
		/// </summary>
		public void endmonsteranimated(Animated animated)
		{
			GameObject.Find("fightcenter").GetComponent<MonsterFunction>().monsterfightCallback(true); 
		}
		/// <summary>
		/// Completion callback for drop animations. It does nothing, because removal is handled by
		/// the timed DestroyDropObj.
		/// </summary>
		public void drop_endmonsteranimated(Animated animated)
		{
		}
		
		
		/// <summary>
		/// Advances this object by i rounds. Monsters, which have an HP bar, count down their
		/// cooldown and timed stat change. Recover props count rounds to grow their heal.
		/// </summary>
		public void newcd_updata(string name,int i)
		{
			if(gameObject.transform.FindChild("monster_hp"+name)!=null){
				// Wraps at zero. For example, with oldicd 3 and iCD 1, one round gives 0, which
				// resets to 3. Skipping two rounds from 1 gives −1, which also resets to 3.
				iCD -= i;
				if(iCD <= 0)
				{
					iCD = oldicd;
				}
				gameObject.transform.Find("monster_cd"+name).animation.Play();
				gameObject.transform.Find("monster_db"+name).animation.Play("mskillanim");
				gameObject.transform.Find("monster_cd"+name).GetComponent<UILabel>().text = iCD+"";
				
				// The timed stat change drops by one per call, whatever i is. When it reaches 0,
				// attack and defense return to the Start baselines and the skill-cooldown label
				// and tag are hidden.
				if(cd_isback){
					
					monster_addcd--;
					
					if(monster_addcd!=0){
						GameObject newmonster_jncd = GameObject.Find("monster_jncd"+name);
						newmonster_jncd.GetComponent<UILabel>().text  = monster_addcd+"";
					}else{
						GameObject oldmonster_jncd = GameObject.Find("monster_jncd"+name);
						GameObject oldmonster_tag = GameObject.Find("monster_tag"+name);
						iAttack = oldiAttack;
						iDenfense = oldiDenfense;
						oldmonster_jncd.SetActive(false);
						oldmonster_tag.SetActive(false);
						cd_isback = false;
					}
					
					
				}
			}else if(iMonsterMaxType.Equals("recover")){
				// recovercd counts every call. The changes happen exactly at 5 and at 10, and
				// later rounds change nothing.
				recovercd ++;
				if(recovercd==5){
					gameObject.transform.localScale = Vector3.one;
					recovernum = 2;
				}else if(recovercd==10){					
					// The 0–255 channel values are divided by 255 to give Unity's 0–1 color range.
					gameObject.GetComponent<tk2dSprite>().color =(Color) new Vector4(199,230,10,255)/255;
					recovernum = 4;
				}
			}
		}
		
		/// <summary>
		/// Entry point for round ticks. It picks the name suffix this object's children use and
		/// passes it to newcd_updata.
		/// </summary>
		public void DeductionOfRounds(int i)
		{
			if(callobj_isback){
				newcd_updata(gameObject.name,i);
			}else{
				newcd_updata(iKey,i);
			}
		}
		
		
		void FightUser()
		{
			
		}
		
		/// <summary>
		/// Multiplies the current value, not the baseline, so repeated calls compound. For example,
		/// "0.5" twice leaves a quarter. float.Parse throws on text that is not a number and
		/// follows the current culture's number format.
		/// </summary>
		public  void setiAttack(string per){
			iAttack = iAttack * float.Parse(per);
		}
		/// <summary>
		/// Also compounds on the current value. newcd_updata restores the baseline once
		/// monster_addcd reaches zero.
		/// </summary>
		public  void setiDefense(string per){
			iDenfense = iDenfense * float.Parse(per);
		}
		void OnMouseUp(){
		}
	}
}
