/*
 * Implements the "m_call" skill, which places called monsters, bosses, obstacles or props on an 8
 * by 7 grid of board cells during a fight. The three coroutines run as start, fight and over
 * phases, and each ends by setting its SkillDo signal. SkillFight reads the call detail bean,
 * picks a random start index and asks getSite for the first free cell, probing forward with
 * wraparound. drawmonster then builds the objects and marks taken cells through setPoint. Cell
 * occupancy lives in the static pointinfo table keyed by getVector3Key, so every instance shares
 * it and it must exist before getSite is called.
 */
using System;
using System.Collections;
using UnityEngine;
using AssemblyCSharp;
using System.Collections.Generic;

public class MCallSkillDo : BasicSkillDo
{
	public List<Vector3> OldMonsterPosition;

	public int MinRandomNum;

	public int MaxRandomNum;

	public int Num;

	public int CallContent;

	public string RandomMonster;

	public bool RandomMonster_isback;

	/// <summary>
	/// Grid of call positions as [row, column]. It has 8 rows whose z steps down by 90 from 378 to
	/// -252 and 7 columns whose x steps by 88 from -264 to 264, all with y 0. getSiteWithCount maps
	/// a flat index n to Arr[n % 8, n / 8], so flat indices 0..55 cover every cell.
	/// </summary>
	public static Vector3[,] Arr = new Vector3[,]
	{
		{
			new Vector3(-264f, 0f, 378f),
			new Vector3(-176f, 0f, 378f),
			new Vector3(-88f, 0f, 378f),
			new Vector3(0f, 0f, 378f),
			new Vector3(88f, 0f, 378f),
			new Vector3(176f, 0f, 378f),
			new Vector3(264f, 0f, 378f)
		},
		{
			new Vector3(-264f, 0f, 288f),
			new Vector3(-176f, 0f, 288f),
			new Vector3(-88f, 0f, 288f),
			new Vector3(0f, 0f, 288f),
			new Vector3(88f, 0f, 288f),
			new Vector3(176f, 0f, 288f),
			new Vector3(264f, 0f, 288f)
		},
		{
			new Vector3(-264f, 0f, 198f),
			new Vector3(-176f, 0f, 198f),
			new Vector3(-88f, 0f, 198f),
			new Vector3(0f, 0f, 198f),
			new Vector3(88f, 0f, 198f),
			new Vector3(176f, 0f, 198f),
			new Vector3(264f, 0f, 198f)
		},
		{
			new Vector3(-264f, 0f, 108f),
			new Vector3(-176f, 0f, 108f),
			new Vector3(-88f, 0f, 108f),
			new Vector3(0f, 0f, 108f),
			new Vector3(88f, 0f, 108f),
			new Vector3(176f, 0f, 108f),
			new Vector3(264f, 0f, 108f)
		},
		{
			new Vector3(-264f, 0f, 18f),
			new Vector3(-176f, 0f, 18f),
			new Vector3(-88f, 0f, 18f),
			new Vector3(0f, 0f, 18f),
			new Vector3(88f, 0f, 18f),
			new Vector3(176f, 0f, 18f),
			new Vector3(264f, 0f, 18f)
		},
		{
			new Vector3(-264f, 0f, -72f),
			new Vector3(-176f, 0f, -72f),
			new Vector3(-88f, 0f, -72f),
			new Vector3(0f, 0f, -72f),
			new Vector3(88f, 0f, -72f),
			new Vector3(176f, 0f, -72f),
			new Vector3(264f, 0f, -72f)
		},
		{
			new Vector3(-264f, 0f, -162f),
			new Vector3(-176f, 0f, -162f),
			new Vector3(-88f, 0f, -162f),
			new Vector3(0f, 0f, -162f),
			new Vector3(88f, 0f, -162f),
			new Vector3(176f, 0f, -162f),
			new Vector3(264f, 0f, -162f)
		},
		{
			new Vector3(-264f, 0f, -252f),
			new Vector3(-176f, 0f, -252f),
			new Vector3(-88f, 0f, -252f),
			new Vector3(0f, 0f, -252f),
			new Vector3(88f, 0f, -252f),
			new Vector3(176f, 0f, -252f),
			new Vector3(264f, 0f, -252f)
		}
	};

	/// <summary>
	/// Occupancy per grid cell, keyed by getVector3Key: 0 means free and 1 means taken. It is
	/// static, so all instances share it and it persists until initPoitInfo replaces it. setPoint
	/// creates it on demand, but getSite and SkillFight read it directly and need it to exist
	/// already.
	/// </summary>
	public static Hashtable pointinfo = null;

	public override bool isMyskilltype()
	{
		// Only the skill type string "m_call" is handled by this class.
		return this.sSkillType.Equals("m_call");
	}

	/// <summary>
	/// Start phase: unless the caller is the fightcenter object, shows a prompt effect and a call
	/// effect at the caller for about one second, then signals skillstartover.
	/// </summary>
	public override IEnumerator SkillStartDo()
	{
		if (this.caller.gameObject != GameObject.Find("fightcenter"))
		{
			MonsterCallSkillDetialBean cs = (MonsterCallSkillDetialBean)BeanManager.getManagerInstance("MonsterCallSkillDetailManager").getBeanWithOutNet(this.sSpriteID);
			MonsterBean mb = (MonsterBean)BeanManager.getManagerInstance("MonsterBeanManager").getBeanWithOutNet(cs.opsCallMonsterID);
			GameObject collideEffect = UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/monsterskillprompt")) as GameObject;
			collideEffect.name = "effects";
			collideEffect.transform.parent = GameObject.Find("myeffects").transform;
			// Blocking monsters (atlas "monster_block") get one prompt sprite, and every other
			// called type gets the other.
			if (mb.OpsAtlasNameForTK2D.Equals("monster_block"))
			{
				collideEffect.GetComponent<tk2dSprite>().SetSprite("zengjzd");
			}
			else
			{
				collideEffect.GetComponent<tk2dSprite>().SetSprite("tibsc");
			}
			GameObject skill_callXff1 = UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/skill_callXff")) as GameObject;
			skill_callXff1.name = "skill_callXff";
			skill_callXff1.transform.parent = GameObject.Find("myeffects").transform;
			skill_callXff1.transform.position = this.caller.transform.position;
			// One frame passes before the one-second wait, then both effects are destroyed, so
			// each cast removes the pair it created under myeffects.
			yield return null;
			yield return this.caller.StartCoroutine(BasicSkillDo.WaitAndPrint(1f));
			UnityEngine.Object.Destroy(skill_callXff1);
			UnityEngine.Object.Destroy(collideEffect);
		}
		yield return null;
		// Reached on both paths, so whoever waits on skillstartover is released even when the
		// caller is fightcenter and no effect is shown.
		SkillDo.skillstartover.Set();
		yield return null;
		yield break;
	}

	/// <summary>
	/// Resets the table to all 56 cells free by building a new Hashtable, so calling it again never
	/// hits a duplicate-key error from Add.
	/// </summary>
	public static void initPoitInfo()
	{
		MCallSkillDo.pointinfo = new Hashtable();
		for (int i = 0; i < 8; i++)
		{
			for (int j = 0; j < 7; j++)
			{
				MCallSkillDo.pointinfo.Add(MCallSkillDo.getVector3Key(MCallSkillDo.Arr[i, j]), 0);
			}
		}
	}

	/// <summary>
	/// The key is x|y|z built from the float components, e.g. (-88, 0, 198) gives "-88|0|198".
	/// Lookups match only when the components equal a grid value exactly, so off-grid points have
	/// no key.
	/// </summary>
	public static string getVector3Key(Vector3 v3)
	{
		return v3.x + "|" + v3.y + "|" + v3.z;
	}

	/// <summary>
	/// Marks a cell taken when iState is 1 and free for any other value. Points that are not grid
	/// cells are ignored silently, which lets drawmonster mark a boss's 3 by 3 block near the edge
	/// without bounds checks.
	/// </summary>
	public static void setPoint(Vector3 v3, int iState)
	{
		if (MCallSkillDo.pointinfo == null)
		{
			MCallSkillDo.initPoitInfo();
		}
		string key = MCallSkillDo.getVector3Key(v3);
		if (MCallSkillDo.pointinfo.ContainsKey(key))
		{
			int state = int.Parse(MCallSkillDo.pointinfo[MCallSkillDo.getVector3Key(v3)] + string.Empty);
			// Remove then Add replaces the value; Hashtable.Add would throw if the key were still
			// present.
			MCallSkillDo.pointinfo.Remove(key);
			if (iState == 1)
			{
				MCallSkillDo.pointinfo.Add(key, 1);
			}
			else
			{
				MCallSkillDo.pointinfo.Add(key, 0);
			}
		}
	}

	/// <summary>
	/// Returns a boxed Vector3 for a free grid cell, or null when all 56 are taken.
	/// ThisRandomMonster must be in 0..55.
	/// </summary>
	public static object getSite(int ThisRandomMonster)
	{
		return MCallSkillDo.getSiteWithCount(ThisRandomMonster, 0);
	}

	private static object getSiteWithCount(int ThisRandomMonster, int iCount)
	{
		// Stops after 56 probes, one per cell, so a full board ends the recursion with null.
		if (iCount >= MCallSkillDo.Arr.Length)
		{
			return null;
		}
		// The flat index walks down a column first: n = 13 gives row 5, column 1, i.e. (-176, 0,
		// -72). An index of 56 or more would give column 7, past the end of the array.
		Vector3 v3 = MCallSkillDo.Arr[ThisRandomMonster % 8, ThisRandomMonster / 8];
		int returnVal = (int)MCallSkillDo.pointinfo[MCallSkillDo.getVector3Key(v3)];
		if (returnVal == 0)
		{
			return v3;
		}
		// Probes the next flat index and wraps 55 to 0, so from any start every cell is tried
		// exactly once.
		return MCallSkillDo.getSiteWithCount((ThisRandomMonster + 1) % MCallSkillDo.Arr.Length, iCount + 1);
	}

	/// <summary>
	/// Same search restricted to the given candidate positions. ThisRandomMonster must be a valid
	/// index into al, and each position must be a grid cell because its table value is unboxed to
	/// int.
	/// </summary>
	public static object getSite(int ThisRandomMonster, List<Vector3> al)
	{
		return MCallSkillDo.getSiteWithCount(ThisRandomMonster, 0, al);
	}

	private static object getSiteWithCount(int ThisRandomMonster, int iCount, List<Vector3> al)
	{
		// An empty list returns null at once, and a list whose cells are all taken returns null
		// after al.Count probes.
		if (iCount >= al.Count)
		{
			return null;
		}
		Vector3 v3 = al[ThisRandomMonster];
		int returnVal = (int)MCallSkillDo.pointinfo[MCallSkillDo.getVector3Key(v3)];
		if (returnVal == 0)
		{
			return v3;
		}
		// Wraps to the start of al; with 5 candidates, for example, index 4 moves on to 0.
		return MCallSkillDo.getSiteWithCount((ThisRandomMonster + 1) % al.Count, iCount + 1, al);
	}

	public void endcardanimated(Animated animated)
	{
	}

	/// <summary>
	/// Fight phase: places cs.opsCallMonsterNum called units, stopping early when no free cell
	/// remains, then signals skillfightover.
	/// </summary>
	public override IEnumerator SkillFight()
	{
		MonsterCallSkillDetialBean cs = (MonsterCallSkillDetialBean)BeanManager.getManagerInstance("MonsterCallSkillDetailManager").getBeanWithOutNet(this.sSpriteID);
		SkillSysBean skb = (SkillSysBean)BeanManager.getManagerInstance("SkillSysManager").getBean(this.sKillID);
		MonsterBean mb = (MonsterBean)BeanManager.getManagerInstance("MonsterBeanManager").getBeanWithOutNet(cs.opsCallMonsterID);
		MonsterType memt = MonsterBasic.getInstance().getMonsterType(mb);
		// quanp picks from the whole grid, and fquanp picks only from the positions parsed out of
		// cs.opsPosition. Any other type places nothing but still signals.
		if (cs.opsType.Equals("quanp"))
		{
			for (int i = 0; i < int.Parse(cs.opsCallMonsterNum); i++)
			{
				// The int upper bound is exclusive, so with 56 entries the start is 0..55, which
				// keeps Arr's column index below 7. A monster, boss or obstacle marks its cell in
				// drawmonster before the next iteration searches, while props leave their cell
				// free.
				int ThisRandomMonster = UnityEngine.Random.Range(0, MCallSkillDo.pointinfo.Count);
				object site = MCallSkillDo.getSite(ThisRandomMonster);
				if (site == null)
				{
					// A null site means every cell is taken, so later iterations could not succeed
					// either.
					break;
				}
				this.drawmonster(mb, memt, i, (Vector3)site);
			}
		}
		else if (cs.opsType.Equals("fquanp"))
		{
			List<Vector3> al = MonsterCallSkillDetailManager.positionAnalyzer(cs.opsPosition);
			for (int i = 0; i < int.Parse(cs.opsCallMonsterNum); i++)
			{
				// When al is empty the start is 0 and getSite returns null, so the loop ends at
				// once.
				int ThisRandomMonster = UnityEngine.Random.Range(0, al.Count);
				object site = MCallSkillDo.getSite(ThisRandomMonster, al);
				if (site == null)
				{
					break;
				}
				this.drawmonster(mb, memt, i, (Vector3)site);
			}
		}
		yield return null;
		SkillDo.skillfightover.Set();
		yield return null;
		yield break;
	}

	/// <summary>
	/// Adds the overlay children of a fighting monster or boss under obj, the gw object. bagx and
	/// bagy scale the layout offsets: 1 for a monster and 2.9 for a boss, so an offset of 33
	/// becomes 95.7. bly shifts only the star badge down.
	/// </summary>
	public void drawother(MonsterBean mt, MonsterType monsterType, float bagx, float bagy, float blx, float bly, GameObject obj)
	{
		GameObject chibang = UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("fight_res/oldanim/monster")) as GameObject;
		chibang.name = "gw_dps" + obj.name;
		chibang.transform.parent = obj.transform;
		chibang.transform.localPosition = Vector3.zero;
		// Only plain monsters get the attribute base and frame sprites. Bosses get a base prefab
		// chosen by attribute type instead, and other types get neither.
		if (mt.OpsMonsterType.Equals("monster"))
		{
			GameObject obj_db = UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("fight_res/oldanim/monster_objdb")) as GameObject;
			obj_db.name = "monster_objdb" + obj.name;
			obj_db.transform.parent = obj.transform;
			obj_db.transform.localPosition = new Vector3(0f * bagx, 0f * bagy, 0.01f);
			obj_db.GetComponent<tk2dSprite>().SetSprite(mt.OpsAttributeType);
			GameObject wk = UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("fight_res/oldanim/monster_objwk")) as GameObject;
			wk.name = "monster_objwk" + obj.name;
			wk.transform.parent = obj.transform;
			wk.transform.localPosition = new Vector3(0f * bagx, 0f * bagy, -0.01f);
			wk.GetComponent<tk2dSprite>().SetSprite(mt.OpsAttributeType + "_wk");
		}
		else if (mt.OpsMonsterType.Equals("boss"))
		{
			GameObject boss_db = UnityEngine.Object.Instantiate(Resources.Load("fight_res/newfightanim/boss_db/boss_db_"+mt.OpsAttributeType)) as GameObject;
			boss_db.name = "boss_objdb" + obj.name;
			// The boss base is parented to the passed object.
			boss_db.transform.parent = obj.transform;
			boss_db.transform.localPosition = new Vector3(-20f, 0f, 0.01f);
			boss_db.transform.localRotation = Quaternion.Euler(new Vector3(90f, 0f, 0f));
		}
		GameObject card_db = UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("fight_res/oldanim/card_skill")) as GameObject;
		card_db.name = "monster_db" + obj.name;
		card_db.transform.parent = obj.transform;
		card_db.transform.localPosition = new Vector3(33f * bagx, 33f * bagy, -0.01f);
		card_db.transform.localScale = new Vector3(0.7f, 0.7f, 0f);
		// Alpha 0 makes the card layer invisible when it is created.
		card_db.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		GameObject monster_cd = UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("fight_res/oldanim/monster_cd_ui")) as GameObject;
		monster_cd.name = "monster_cd" + obj.name;
		monster_cd.transform.parent = obj.transform;
		monster_cd.transform.localPosition = new Vector3(33f * bagx, 33f * bagy, -0.02f);
		monster_cd.transform.localScale = new Vector3(16f, 16f, 0f);
		// This label and the hidden one below both show OpiRound, the same value drawmonster
		// writes into iCD.
		monster_cd.GetComponent<UILabel>().text = mt.OpiRound + string.Empty;
		GameObject miaoshu = UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/other_tag")) as GameObject;
		miaoshu.name = "monster_tag" + obj.name;
		miaoshu.transform.parent = obj.transform;
		miaoshu.transform.localPosition = new Vector3(29f * bagx, -28f * bagy, -0.04f);
		// The tag object and the jncd label are stored on the FightMonster component, and the jncd
		// label starts inactive.
		obj.GetComponent<FightMonster>().tag = miaoshu;
		GameObject jineng = UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("fight_res/oldanim/monster_cd_ui")) as GameObject;
		jineng.name = "monster_jncd" + obj.name;
		jineng.transform.parent = obj.transform;
		jineng.transform.localPosition = new Vector3(36f * bagx, -40f * bagy, -0.05f);
		jineng.GetComponent<UILabel>().text = mt.OpiRound.ToString();
		obj.GetComponent<FightMonster>().jncd = jineng;
		jineng.SetActive(false);
		GameObject minstar = UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("fight_res/oldanim/cardtub")) as GameObject;
		minstar.name = "monster_tub" + obj.name;
		minstar.GetComponent<tk2dSprite>().SetSprite(monsterType.OPimstar);
		minstar.transform.parent = obj.transform;
		// bly shifts the star down: for a boss the y offset is -20 * 2.9 - 30 = -88, and for a
		// monster it is -20.
		minstar.transform.localPosition = new Vector3(-37f * bagx, -20f * bagy + bly, -0.02f);
		GameObject minhp = UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("fight_res/oldanim/monster_hp")) as GameObject;
		minhp.name = "monster_hp" + obj.name;
		minhp.transform.parent = obj.transform;
		minhp.transform.localPosition = new Vector3(-36f * bagx, -39f * bagy, -0.05f);
		// The HP bar itself is scaled by the same factors, so a boss's bar is 2.9 times larger.
		minhp.transform.localScale = new Vector3(1f * bagx, 1f * bagy, 1f);
	}

	/// <summary>
	/// Over phase: reports to the fightcenter MonsterFunction with true before signalling
	/// skilloverover.
	/// </summary>
	public override IEnumerator SkillOverDo()
	{
		GameObject.Find("fightcenter").GetComponent<MonsterFunction>().monsterfightCallback(true);
		SkillDo.skilloverover.Set();
		yield return null;
		yield break;
	}

	public override int iSkillDoOrder()
	{
		return 0;
	}

	public override int getStartSeq()
	{
		return 10;
	}

	public void destroyall()
	{
	}

	private IEnumerator WaitAndPrint(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		yield break;
	}

	/// <summary>
	/// Returns v moved by i cells in x (88 each) and j cells in z (90 each), with y forced to 0,
	/// which matches the Arr spacing. From (0, 0, 18), i = -1 and j = 1 give (-88, 0, 108).
	/// </summary>
	public Vector3 SetBossPoint(Vector3 v, int i, int j)
	{
		int length = 90;
		int width = 88;
		return new Vector3(v.x + (float)(i * width), 0f, v.z + (float)(j * length));
	}

	/// <summary>
	/// Builds one called unit at callposition. It creates a container named new_monster plus the
	/// position under the boss object, plays a call animation there, and then adds the unit body
	/// chosen by OpsMonsterType.
	/// </summary>
	public void drawmonster(MonsterBean mt, MonsterType monsterType, int i, Vector3 callposition)
	{
		GameObject monster = UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("fight_res/oldanim/monster")) as GameObject;
		monster.name = "new_monster" + callposition;
		monster.transform.parent = GameObject.Find("boss").transform;
		monster.transform.localPosition = callposition;
		GameObject bcard = UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/skill_call")) as GameObject;
		bcard.name = "cardcallskill";
		bcard.transform.parent = GameObject.Find("myeffects").transform;
		// The animation plays at the container's world x and z with y 0, and its callback does
		// nothing.
		bcard.GetComponent<Animated>().Play(new Vector3(monster.transform.position.x, 0f, monster.transform.position.z), new AnimatedCallBack(this.endcardanimated));
		if (mt.OpsMonsterType.Equals("monster") || mt.OpsMonsterType.Equals("boss") || mt.OpsMonsterType.Equals("obstacle"))
		{
			GameObject gw = UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("fight_res/oldanim/gw")) as GameObject;
			gw.name = "call_gw" + callposition;
			// The parent is found again by the name given to the container above, so that name
			// must stay in step with this lookup and with the props branches.
			gw.transform.parent = GameObject.Find("new_monster" + callposition).transform;
			gw.transform.Rotate(90f, 0f, 0f);
			gw.transform.localScale = new Vector3(1f, 1f, 300f);
			// A temporary atlas instance lends its sprite collection and material to gw and is
			// then destroyed, leaving only the sprite name to select.
			GameObject monstertk2d = UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("fight_res/monster/" + mt.OpsAtlasNameForTK2D)) as GameObject;
			gw.GetComponentInChildren<tk2dSprite>().Collection = monstertk2d.GetComponent<tk2dSprite>().Collection;
			gw.GetComponentInChildren<Renderer>().material = monstertk2d.GetComponent<Renderer>().material;
			UnityEngine.Object.Destroy(monstertk2d);
			gw.GetComponentInChildren<tk2dSprite>().SetSprite(mt.OpsResourceName);
			gw.transform.localPosition = new Vector3(0f, 0f, 0f);
			// 88 by 88 matches one grid cell; the boss branch enlarges it below.
			gw.GetComponent<BoxCollider>().size = new Vector3(88f, 88f, 0.2f);
			gw.GetComponent<FightMonster>().iMonsterMaxType = mt.OpsAtlasNameForTK2D;
			gw.GetComponent<FightMonster>().iMonsterMinType = mt.OpsResourceName;
			gw.GetComponent<FightMonster>().MonsterSkillId = mt.OpsSkillId;
			// Obstacles take their cell but are not added to listMonsterObjFighting and get no
			// overlay.
			if (mt.OpsMonsterType.Equals("obstacle"))
			{
				MCallSkillDo.setPoint(monster.transform.localPosition, 1);
				// stont and bigwood get 999999 HP, and any other obstacle gets 0 HP. All obstacles
				// get CD 1000.
				if (mt.OpsResourceName.Equals("stont"))
				{
					gw.GetComponent<FightMonster>().iHp = 999999f;
					gw.GetComponent<FightMonster>().iAttack = 0f;
					gw.GetComponent<FightMonster>().iDenfense = 0f;
					gw.GetComponent<FightMonster>().iCD = 1000;
					gw.GetComponent<FightMonster>().iKey = mt.getKey();
					gw.GetComponent<FightMonster>().iOpsAttributeType = mt.OpsAttributeType;
				}
				else if (mt.OpsResourceName.Equals("bigwood"))
				{
					gw.GetComponent<FightMonster>().iHp = 999999f;
					gw.GetComponent<FightMonster>().iAttack = 0f;
					gw.GetComponent<FightMonster>().iDenfense = 0f;
					gw.GetComponent<FightMonster>().iCD = 1000;
					gw.GetComponent<FightMonster>().iKey = mt.getKey();
					gw.GetComponent<FightMonster>().iOpsAttributeType = mt.OpsAttributeType;
				}
				else
				{
					gw.GetComponent<FightMonster>().iHp = 0f;
					gw.GetComponent<FightMonster>().iAttack = 0f;
					gw.GetComponent<FightMonster>().iDenfense = 0f;
					gw.GetComponent<FightMonster>().iCD = 1000;
					gw.GetComponent<FightMonster>().iKey = mt.getKey();
					gw.GetComponent<FightMonster>().iOpsAttributeType = mt.OpsAttributeType;
				}
			}
			else
			{
				// Monsters and bosses join the fighting list, with stats from monsterType and CD
				// from OpiRound.
				GameObject.Find("fightcenter").GetComponent<MonsterFunction>().listMonsterObjFighting.Add(gw);
				gw.GetComponent<FightMonster>().mstar = monsterType.OPimstar;
				gw.GetComponent<FightMonster>().iHp = monsterType.OPiHP;
				gw.GetComponent<FightMonster>().iAttack = monsterType.OPiAttack;
				gw.GetComponent<FightMonster>().iDenfense = monsterType.OPiDefence;
				gw.GetComponent<FightMonster>().iCD = mt.OpiRound;
				gw.GetComponent<FightMonster>().iKey = mt.getKey();
				gw.GetComponent<FightMonster>().iOpsAttributeType = mt.OpsAttributeType;
				gw.GetComponent<FightMonster>().MonsterSkillId = mt.OpsSkillId;
				gw.GetComponent<FightMonster>().callobj_isback = true;
				gw.GetComponent<FightMonster>().monstertype = mt.OpsMonsterType;
				if (mt.OpsMonsterType.Equals("monster"))
				{
					MCallSkillDo.setPoint(monster.transform.localPosition, 1);
					gw.GetComponent<BoxCollider>().size = new Vector3(88f, 88f, 0.2f);
					this.drawother(mt, monsterType, 1f, 1f, 0f, 0f, gw);
				}
				if (mt.OpsMonsterType.Equals("boss"))
				{
					// A boss marks its own cell and all eight neighbours, a 3 by 3 block.
					// Neighbours outside the grid, such as x = 352 next to a boss at x = 264, have
					// no key and are skipped by setPoint.
					MCallSkillDo.setPoint(monster.transform.localPosition, 1);
					MCallSkillDo.setPoint(this.SetBossPoint(monster.transform.localPosition, 0, 1), 1);
					MCallSkillDo.setPoint(this.SetBossPoint(monster.transform.localPosition, -1, 1), 1);
					MCallSkillDo.setPoint(this.SetBossPoint(monster.transform.localPosition, 1, 1), 1);
					MCallSkillDo.setPoint(this.SetBossPoint(monster.transform.localPosition, -1, 0), 1);
					MCallSkillDo.setPoint(this.SetBossPoint(monster.transform.localPosition, 1, 0), 1);
					MCallSkillDo.setPoint(this.SetBossPoint(monster.transform.localPosition, -1, -1), 1);
					MCallSkillDo.setPoint(this.SetBossPoint(monster.transform.localPosition, 0, -1), 1);
					MCallSkillDo.setPoint(this.SetBossPoint(monster.transform.localPosition, 1, -1), 1);
					// 255 by 255 is just under three cells wide (3 * 88 = 264).
					gw.GetComponent<BoxCollider>().size = new Vector3(255f, 255f, 0.2f);
					this.drawother(mt, monsterType, 2.9f, 2.9f, 1f, -30f, gw);
				}
			}
		}
		else if (mt.OpsMonsterType.Equals("props"))
		{
			// Props never call setPoint, so their cell stays free in pointinfo. Each prop type
			// loads its own prefab through Resources.Load and gets HP 0 and attack from
			// monsterType, except where noted below.
			if (mt.OpsAtlasNameForTK2D.Equals("bigboom"))
			{
				GameObject bigboom = UnityEngine.Object.Instantiate(Resources.Load("fight_res/newfightanim/prop_bigboom")) as GameObject;
				bigboom.name = "prop_bigboom" + callposition;
				bigboom.transform.parent = GameObject.Find("new_monster" + callposition).transform;
				bigboom.transform.Rotate(90f, 0f, 0f);
				bigboom.transform.localScale = new Vector3(1f, 1f, 300f);
				bigboom.transform.localPosition = new Vector3(0f, 0f, 0f);
				bigboom.GetComponent<FightMonster>().iMonsterMaxType = mt.OpsAtlasNameForTK2D;
				bigboom.GetComponent<FightMonster>().iMonsterMinType = mt.OpsResourceName;
				bigboom.GetComponent<FightMonster>().iHp = 0f;
				bigboom.GetComponent<FightMonster>().iAttack = monsterType.OPiAttack;
				bigboom.GetComponent<FightMonster>().iDenfense = 0f;
				bigboom.GetComponent<FightMonster>().iCD = 1000;
				bigboom.GetComponent<FightMonster>().iKey = mt.getKey();
				bigboom.GetComponent<FightMonster>().iOpsAttributeType = mt.OpsAttributeType;
			}
			else if (mt.OpsAtlasNameForTK2D.Equals("recover"))
			{
				GameObject bigboom = UnityEngine.Object.Instantiate(Resources.Load("fight_res/newfightanim/prop_recover")) as GameObject;
				bigboom.name = "prop_recover" + callposition;
				bigboom.transform.parent = GameObject.Find("new_monster" + callposition).transform;
				bigboom.transform.Rotate(90f, 0f, 0f);
				bigboom.transform.localScale = new Vector3(0.8f, 0.8f, 300f);
				bigboom.transform.localPosition = new Vector3(0f, 0f, 0f);
				bigboom.GetComponent<FightMonster>().iMonsterMaxType = mt.OpsAtlasNameForTK2D;
				bigboom.GetComponent<FightMonster>().iMonsterMinType = mt.OpsResourceName;
				// recover stores monsterType.OPiHP in recoverHp instead of iHp, and its prefab is
				// scaled to 0.8.
				bigboom.GetComponent<FightMonster>().recoverHp = monsterType.OPiHP;
				bigboom.GetComponent<FightMonster>().iAttack = monsterType.OPiAttack;
				bigboom.GetComponent<FightMonster>().iDenfense = 0f;
				bigboom.GetComponent<FightMonster>().iCD = 1000;
				bigboom.GetComponent<FightMonster>().iKey = mt.getKey();
				bigboom.GetComponent<FightMonster>().iOpsAttributeType = mt.OpsAttributeType;
			}
			else if (mt.OpsAtlasNameForTK2D.Equals("blackhole"))
			{
				// blackhole gets 999999 HP and no attack.
				GameObject bigboom = UnityEngine.Object.Instantiate(Resources.Load("fight_res/newfightanim/prop_blackhole")) as GameObject;
				bigboom.name = "prop_bigboom" + callposition;
				bigboom.transform.parent = GameObject.Find("new_monster" + callposition).transform;
				bigboom.transform.Rotate(90f, 0f, 0f);
				bigboom.transform.localScale = new Vector3(1f, 1f, 300f);
				bigboom.transform.localPosition = new Vector3(0f, 0f, 0f);
				bigboom.GetComponent<FightMonster>().iMonsterMaxType = mt.OpsAtlasNameForTK2D;
				bigboom.GetComponent<FightMonster>().iMonsterMinType = mt.OpsResourceName;
				bigboom.GetComponent<FightMonster>().iHp = 999999f;
				bigboom.GetComponent<FightMonster>().iAttack = 0f;
				bigboom.GetComponent<FightMonster>().iDenfense = 0f;
				bigboom.GetComponent<FightMonster>().iCD = 1000;
				bigboom.GetComponent<FightMonster>().iKey = mt.getKey();
				bigboom.GetComponent<FightMonster>().iOpsAttributeType = mt.OpsAttributeType;
			}
			else if (mt.OpsAtlasNameForTK2D.Equals("propertyboom_"+mt.OpsAttributeType))
			{
				// Matches when the atlas name is propertyboom_ followed by this unit's own
				// attribute type, and loads the prefab with that same suffix.
				GameObject bigboom = UnityEngine.Object.Instantiate(Resources.Load("fight_res/newfightanim/prop_propertyboom/propertyboom_"+mt.OpsAttributeType)) as GameObject;
				bigboom.name = "prop_bigboom" + callposition;
				bigboom.transform.parent = GameObject.Find("new_monster" + callposition).transform;
				bigboom.transform.Rotate(90f, 0f, 0f);
				bigboom.transform.localScale = new Vector3(1f, 1f, 300f);
				bigboom.transform.localPosition = new Vector3(0f, 0f, 0f);
				bigboom.GetComponent<FightMonster>().iMonsterMaxType = mt.OpsAtlasNameForTK2D;
				bigboom.GetComponent<FightMonster>().iMonsterMinType = mt.OpsResourceName;
				bigboom.GetComponent<FightMonster>().iHp = 0f;
				bigboom.GetComponent<FightMonster>().iAttack = monsterType.OPiAttack;
				bigboom.GetComponent<FightMonster>().iDenfense = 0f;
				bigboom.GetComponent<FightMonster>().iCD = 1000;
				bigboom.GetComponent<FightMonster>().iKey = mt.getKey();
				bigboom.GetComponent<FightMonster>().iOpsAttributeType = mt.OpsAttributeType;
			}
		}
	}
}
