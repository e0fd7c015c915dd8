/*
 * Drives one player card in the fight scene: it holds the card's stats and skill data, reacts to
 * presses and releases, and updates cooldown and buff displays between rounds. A press shows an
 * info panel, or fires the skill at once when fight_yd has children and ydManage.yd_last_isback is
 * set. A release on the card matching MyStick.nextcard toggles the skill between armed and
 * disarmed and passes the skill data to MyStick.GetSkill. The completion callback handed to
 * GetSkill sets CardFunction.isSkill back to true. DeductionOfRounds ticks the cooldown and the
 * buff counter, and jganimation refreshes the skill icons of every card under kpNPC. Much of the
 * shared state lives on scene objects found by name on each call.
 */
using Assets.Scripts.fight.card;
using Assets.Scripts.proto;
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class FightCard : MonoBehaviour
	{
		public GameObject tag;

		public GameObject jncd;

		public string sAttribute = string.Empty;

		public string MyCardAttribute = string.Empty;

		public string mycardid = string.Empty;

		public int cstar;

		/// <summary>
		/// Suffix used to find this card's scene objects by name (card_skill{n}, card_cd{n},
		/// card_jncd{n}, card_tag{n}); compared with MyStick.nextcard to decide whether a release
		/// may fire the skill.
		/// </summary>
		public int iCardOrder;

		public float iAttack;

		/// <summary>
		/// Attack captured in Start; restored when the buff counter addcd runs out.
		/// </summary>
		public float oldiAttack;

		public int iHP;

		public int iDefence;

		public int iLastSkillRound;

		/// <summary>
		/// Rounds left before the skill can fire; 0 means ready for isSkillDo, and
		/// DeductionOfRounds never takes it below 0.
		/// </summary>
		public int iCD;

		/// <summary>
		/// Rounds left on an active buff while cardcd_isback is true; oldaddcd keeps the starting
		/// value that is put back when it reaches 0.
		/// </summary>
		public int addcd;

		public int oldaddcd;

		public bool cardcd_isback;

		/// <summary>
		/// When collisionNum and collisionNumold differ, the info panel shows collisionNumold plus
		/// one instead of collisionNum.
		/// </summary>
		public int collisionNum;

		public int collisionNumold;

		public string SkillType = string.Empty;

		public string SkillId = string.Empty;

		public string SkillName = string.Empty;

		public string SkillIntro = string.Empty;

		/// <summary>
		/// Numeric text: parsed with float.Parse when filling the "c" placeholder, and passed
		/// unparsed to GetSkill through td.
		/// </summary>
		public string Para1 = string.Empty;

		public string Para2 = string.Empty;

		public string SkillAttribute = string.Empty;

		private FightFunction fightFunction;

		private CardFunction cardfunction;

		private SkillSysBean skillSysBean;

		private GameObject skillbuttonk;

		/// <summary>
		/// True while the skill is armed (sprite other_skill3, ball particles on); sent to GetSkill
		/// on every skill call.
		/// </summary>
		public bool GoOrOk_isback;

		private string[] level_ts = new string[]
		{
			"tisgj",
			"tisfy",
			"quanp",
			"jiangdfy",
			"huif",
			"jiangdgj"
		};

		/// <summary>
		/// Rebuilt on each skill call, carrying Para1, Para2, oldaddcd and iAttack.
		/// </summary>
		public TempData<object> td;

		private UnityEngine.Object popup_o;

		private UnityEngine.Object popupkp_o;

		private UnityEngine.Object mykp_db_o;

		private UnityEngine.Object mykp_wk_o;

		private UnityEngine.Object cardskill_o1;

		private UnityEngine.Object cardskill_o2;

		private UnityEngine.Object cardskill_o3;

		private UnityEngine.Object getadd_o;

		public GameObject popup;

		public GameObject popupkp;

		public GameObject mykp_db;

		public GameObject mykp_wk;

		public GameObject cardskill1;

		public GameObject cardskill2;

		public GameObject cardskill3;

		public GameObject getadd;

		/// <summary>
		/// Snapshots the starting cooldown, buff length and attack; DeductionOfRounds restores
		/// addcd and iAttack from these when a buff ends.
		/// </summary>
		private void Start()
		{
			this.GoOrOk_isback = false;
			this.iLastSkillRound = this.iCD;
			this.oldaddcd = this.addcd;
			this.oldiAttack = this.iAttack;
		}

		/// <summary>
		/// Each private Object field is paired with a public GameObject that its set method fills
		/// by casting; an argument that is not a GameObject throws InvalidCastException.
		/// </summary>
		private void setPopup(UnityEngine.Object o)
		{
			this.popup_o = o;
			this.popup = (GameObject)this.popup_o;
		}

		private void setBoll(UnityEngine.Object o)
		{
			this.popupkp_o = o;
			this.popupkp = (GameObject)this.popupkp_o;
		}

		private void setMykp_db(UnityEngine.Object o)
		{
			this.mykp_db_o = o;
			this.mykp_db = (GameObject)this.mykp_db_o;
		}

		private void setMykp_wk(UnityEngine.Object o)
		{
			this.mykp_wk_o = o;
			this.mykp_wk = (GameObject)this.mykp_wk_o;
		}

		private void setJn1(UnityEngine.Object o)
		{
			this.cardskill_o1 = o;
			this.cardskill1 = (GameObject)this.cardskill_o1;
		}

		private void setJn2(UnityEngine.Object o)
		{
			this.cardskill_o2 = o;
			this.cardskill2 = (GameObject)this.cardskill_o2;
		}

		private void setJn3(UnityEngine.Object o)
		{
			this.cardskill_o3 = o;
			this.cardskill3 = (GameObject)this.cardskill_o3;
		}

		private void setDjanimation(UnityEngine.Object o)
		{
			this.getadd_o = o;
			this.getadd = (GameObject)this.getadd_o;
		}

		/// <summary>
		/// Ready only when the cooldown is 0, MonsterFunction.fightcard_isback is false,
		/// MyStick.skill_isback is true and the ball is not flying; iCD is checked first, so the
		/// scene lookups are skipped while cooling down.
		/// </summary>
		public bool isSkillDo()
		{
			return this.iCD == 0 && !GameObject.Find("fightcenter").GetComponent<MonsterFunction>().fightcard_isback && GameObject.Find("Joy").GetComponent<MyStick>().skill_isback && !GameObject.Find("Sphere").GetComponent<BollFighter>().bollfly;
		}

		public void setSkillCanDo(bool skillstate)
		{
			GameObject.Find("fightcenter").GetComponent<CardFunction>().isSkill = skillstate;
		}

		/// <summary>
		/// Sets isSkill to true, not false; passed to GetSkill as the AsyncSkillFightOver callback,
		/// so isSkill, cleared on release, is set true again when that callback runs.
		/// </summary>
		public void setSkillCanDofalse()
		{
			this.setSkillCanDo(true);
		}

		public void DestroyEffects()
		{
			GameObject myEffects = GameObject.Find("myeffects");
			// Object.Destroy takes effect at the end of the frame, so childCount and indices stay
			// stable while this loop runs.
			for (int i = 0; i < myEffects.transform.childCount; i++)
			{
				UnityEngine.Object.Destroy(myEffects.transform.GetChild(i).gameObject);
			}
		}

		private void OnMouseDown()
		{
			// Presses are ignored unless CardFunction.carddown_isback is set.
			if (GameObject.Find("fightcenter").GetComponent<CardFunction>().carddown_isback)
			{
				if (GameObject.Find("fight_yd").transform.childCount > 0)
				{
					// In this case a press arms the skill and calls GetSkill just like the arming
					// branch of OnMouseUp, then removes all fight_yd children.
					if (GameObject.Find("fight_yd").GetComponent<ydManage>().yd_last_isback)
					{
						GameObject.Find("cb").transform.FindChild("Cube-down").GetComponent<wallfighter>().downfight_isback = false;
						this.GoOrOk_isback = true;
						base.gameObject.transform.parent.FindChild("card_skill" + this.iCardOrder).GetComponent<tk2dSprite>().SetSprite("other_skill3");
						GameObject.Find("other").gameObject.transform.FindChild("boll_jg").GetComponent<ParticleEmitter>().emit = true;
						base.gameObject.transform.parent.FindChild("card_skill" + this.iCardOrder).GetComponent<Animator>().Play("loopskillanim");
						AsyncSkillFightOver asyncSkillFightOver = new AsyncSkillFightOver(this.setSkillCanDofalse);
						this.td = new TempData<object>(true);
                        this.td.putValue("Para1", this.Para1);
                        this.td.putValue("Para2", this.Para2);
                        this.td.putValue("oldaddcd", this.oldaddcd);
                        this.td.putValue("iAttack", this.iAttack);
						GameObject.Find("Joy").GetComponent<MyStick>().GetSkill(this.SkillType, this, this.sAttribute, this.mycardid, this.SkillId, this.cstar + string.Empty, asyncSkillFightOver, this.td, this.GoOrOk_isback);
						base.gameObject.GetComponent<StorageParameters>().StorageParametersgo();
						GameObject.Find("Joy").GetComponent<MyStick>().bollendover = true;
						for (int i = 0; i < GameObject.Find("fight_yd").transform.childCount; i++)
						{
							// Destroy is deferred, so walking the indices up to childCount still
							// reaches every child.
							UnityEngine.Object.Destroy(GameObject.Find("fight_yd").transform.GetChild(i).gameObject);
						}
					}
				}
				else
				{
					// With no fight_yd children the last-step flag is cleared, which OnMouseUp's
					// disarm branch needs before it can run.
					GameObject.Find("fight_yd").GetComponent<ydManage>().yd_last_isback = false;
				}
				this.DestroyEffects();
				// Cards other than MyStick.nextcard get an info panel under myeffects; OnMouseUp
				// removes it on release.
				if (this.iCardOrder != GameObject.Find("Joy").GetComponent<MyStick>().nextcard)
				{
					this.skillbuttonk = (GameObject)UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("fight_res/oldanim/SkillBuutonK"));
					this.skillbuttonk.name = "skillbuttonk";
					this.skillbuttonk.transform.parent = GameObject.Find("myeffects").transform;
					this.skillbuttonk.transform.localPosition = Vector3.zero;
					// Same placeholder order as ConvergeManage.PlayConvergeAnim: "a" becomes the
					// count of same-attribute cards, "c" becomes count × iHP × Para1, and "b"
					// becomes iAttack. E.g. count 3, iHP 50 and Para1 "2" give 300 for "c".
					string withCount = this.SkillIntro.Replace("a", string.Empty + this.SameAttributes());
					string withHP = withCount.Replace("c", string.Empty + this.SameAttributes() * this.iHP * float.Parse(this.Para1));
					string intro = withHP.Replace("b", string.Empty + this.iAttack);
					this.skillbuttonk.transform.FindChild("Label_ms").GetComponent<UILabel>().text = "描述：" + intro;
					this.skillbuttonk.transform.FindChild("Label_jn").GetComponent<UILabel>().text = "技能：" + this.SkillName;
					// Label prefixes are fixed Chinese captions; the position text comes from
					// CardAttribute.
					this.skillbuttonk.transform.FindChild("Label_wz").GetComponent<UILabel>().text = "位置：" + this.CardAttribute(this.sAttribute);
					this.skillbuttonk.transform.FindChild("Label_gj").GetComponent<UILabel>().text = "攻击：" + this.iAttack;
					// E.g. collisionNum 4 and collisionNumold 3 show "3+1" rather than 4.
					if (this.collisionNum != this.collisionNumold)
					{
						this.skillbuttonk.transform.FindChild("Label_pz").GetComponent<UILabel>().text = "碰撞：" + this.collisionNumold + "+1";
					}
					else
					{
						this.skillbuttonk.transform.FindChild("Label_pz").GetComponent<UILabel>().text = "碰撞：" + this.collisionNum;
					}
				}
			}
		}

		/// <summary>
		/// Maps the six attribute strings to Chinese position names and keeps the result in
		/// MyCardAttribute; an unmatched or null value leaves the previous MyCardAttribute, at
		/// first empty, in place.
		/// </summary>
		public string CardAttribute(string Attribute)
		{
			switch (Attribute)
			{
			case "fire":
				this.MyCardAttribute = "前锋";
				break;
			case "dark":
				this.MyCardAttribute = "边锋";
				break;
			case "wind":
				this.MyCardAttribute = "中场";
				break;
			case "light":
				this.MyCardAttribute = "门将";
				break;
			case "water":
				this.MyCardAttribute = "后腰";
				break;
			case "land":
				this.MyCardAttribute = "后卫";
				break;
			}
			return this.MyCardAttribute;
		}

		private void OnMouseUp()
		{
			if (GameObject.Find("fightcenter").GetComponent<CardFunction>().carddown_isback)
			{
				bool canSkill = this.isSkillDo();
				if (this.iCardOrder == GameObject.Find("Joy").GetComponent<MyStick>().nextcard)
				{
					if (canSkill)
					{
						// isSkill is cleared before GetSkill; the setSkillCanDofalse callback sets
						// it back to true.
						this.setSkillCanDo(false);
						// The sprite id of the card_skill icon chooses the toggle: id 1 arms, and
						// id 2 disarms unless ydManage.yd_last_isback is set. Any other id changes
						// nothing, but GetSkill is still called with the current GoOrOk_isback.
						if (base.gameObject.transform.parent.FindChild("card_skill" + this.iCardOrder).GetComponent<tk2dSprite>().spriteId == 1)
						{
							GameObject.Find("cb").transform.FindChild("Cube-down").GetComponent<wallfighter>().downfight_isback = false;
							this.GoOrOk_isback = true;
							base.gameObject.transform.parent.FindChild("card_skill" + this.iCardOrder).GetComponent<tk2dSprite>().SetSprite("other_skill3");
							GameObject.Find("other").gameObject.transform.FindChild("boll_jg").GetComponent<ParticleEmitter>().emit = true;
							base.gameObject.transform.parent.FindChild("card_skill" + this.iCardOrder).GetComponent<Animator>().Play("loopskillanim");
						}
						else if (base.gameObject.transform.parent.FindChild("card_skill" + this.iCardOrder).GetComponent<tk2dSprite>().spriteId == 2 && !GameObject.Find("fight_yd").GetComponent<ydManage>().yd_last_isback)
						{
							// Disarming undoes each step of the arming branch: downfight on,
							// GoOrOk off, sprite other_skill2, loop loopskillanim1, particles off.
							GameObject.Find("cb").transform.FindChild("Cube-down").GetComponent<wallfighter>().downfight_isback = true;
							this.GoOrOk_isback = false;
							base.gameObject.transform.parent.FindChild("card_skill" + this.iCardOrder).GetComponent<tk2dSprite>().SetSprite("other_skill2");
							base.gameObject.transform.parent.FindChild("card_skill" + this.iCardOrder).GetComponent<Animator>().Play("loopskillanim1");
							GameObject.Find("other").gameObject.transform.FindChild("boll_jg").GetComponent<ParticleEmitter>().emit = false;
						}
						AsyncSkillFightOver asyncSkillFightOver = new AsyncSkillFightOver(this.setSkillCanDofalse);
						this.td = new TempData<object>(true);
                        this.td.putValue("Para1", this.Para1);
                        this.td.putValue("Para2", this.Para2);
                        this.td.putValue("oldaddcd", this.oldaddcd);
                        this.td.putValue("iAttack", this.iAttack);
						GameObject.Find("Joy").GetComponent<MyStick>().GetSkill(this.SkillType, this, this.sAttribute, this.mycardid, this.SkillId, this.cstar + string.Empty, asyncSkillFightOver, this.td, this.GoOrOk_isback);
					}
				}
				else if (this.skillbuttonk != null)
				{
					// A release on any other card closes the info panel opened by the press.
					UnityEngine.Object.Destroy(this.skillbuttonk);
				}
				this.DestroyEffects();
			}
		}

		/// <summary>
		/// Counts kpNPC cards that share this card's sAttribute; the info panel uses it for both
		/// "a" and "c", so it is computed twice per panel.
		/// </summary>
		public int SameAttributes()
		{
			int count = 0;
			GameObject kpNPC = GameObject.Find("kpNPC");
			for (int i = 0; i < kpNPC.transform.childCount; i++)
			{
				if (kpNPC.transform.childCount != 0 && kpNPC.transform.GetChild(i).GetComponentInChildren<FightCard>().sAttribute == this.sAttribute)
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Advances this card by i rounds: the cooldown drops by i, the skill icons of all kpNPC
		/// cards are refreshed, the cd label animates, and an active buff loses one round whatever
		/// i is. E.g. iCD 3 with i 5 gives 0, and jganimation then shows the icon as ready.
		/// </summary>
		public void DeductionOfRounds(int i)
		{
			// The cooldown stays put at 0 and never drops below 0. Any nonzero value counts as
			// cooling down.
			if (this.iCD != 0)
			{
				this.iCD = Math.Max(0, this.iCD - i);
			}
			// Runs after the cooldown change so this card's icon reflects the new iCD; it
			// refreshes every card, not only this one.
			this.jganimation();
			if (this.iCD != 0)
			{
				GameObject.Find("card_skill" + this.iCardOrder).animation.Play("skillanim");
				GameObject cardCd = GameObject.Find("card_cd" + this.iCardOrder);
				// Single-digit values get a leading space before cdanim starts, e.g. 7 becomes "
				// 7"; the text is then set again to the plain value.
				if (this.iCD >= 10)
				{
					cardCd.GetComponent<tk2dTextMesh>().text = this.iCD.ToString();
					cardCd.GetComponent<tk2dTextMesh>().Commit();
				}
				else
				{
					cardCd.GetComponent<tk2dTextMesh>().text = " " + this.iCD.ToString();
					cardCd.GetComponent<tk2dTextMesh>().Commit();
				}
				cardCd.animation.Play("cdanim");
				cardCd.GetComponent<tk2dTextMesh>().text = this.iCD.ToString();
				cardCd.GetComponent<tk2dTextMesh>().Commit();
			}
			if (this.cardcd_isback)
			{
				// E.g. addcd 2 shows 1 after the first call and ends the buff after the second,
				// restoring addcd, iAttack and defense.
				this.addcd--;
				if (this.addcd != 0)
				{
					GameObject cardJncd = GameObject.Find("card_jncd" + this.iCardOrder);
					cardJncd.GetComponent<tk2dTextMesh>().text = this.addcd.ToString();
					cardJncd.GetComponent<tk2dTextMesh>().Commit();
				}
				else
				{
					this.addcd = this.oldaddcd;
					this.iAttack = this.oldiAttack;
					GameObject fightcenter = GameObject.Find("fightcenter");
					// Defense is restored on the shared CardFunction rather than on this card.
					fightcenter.GetComponent<CardFunction>().iMyDefense = fightcenter.GetComponent<CardFunction>().oldiMyDefense;
					// GameObject.Find returns only active objects, so both labels must still be
					// active when the buff ends.
					GameObject cardJncd = GameObject.Find("card_jncd" + this.iCardOrder);
					GameObject cardTag = GameObject.Find("card_tag" + this.iCardOrder);
					cardJncd.SetActive(false);
					cardTag.SetActive(false);
					this.cardcd_isback = false;
				}
			}
		}

		/// <summary>
		/// Sets each kpNPC card's skill icon from its own iCD. At 0 it shows sprite other_skill2
		/// with the loopskillanim1 animation and hides the cd label. Otherwise it disables the
		/// Animator, shows other_skill1 and shows the cd label. Each child needs a FightCard in its
		/// hierarchy and children named with that card's iCardOrder.
		/// </summary>
		public void jganimation()
		{
			GameObject kpNPC = GameObject.Find("kpNPC");
			for (int i = 0; i < kpNPC.transform.childCount; i++)
			{
				if (kpNPC.transform.childCount != 0)
				{
					if (kpNPC.transform.GetChild(i).GetComponentInChildren<FightCard>().iCD == 0)
					{
						kpNPC.transform.GetChild(i).Find("card_skill" + kpNPC.transform.GetChild(i).GetComponentInChildren<FightCard>().iCardOrder).GetComponent<tk2dSprite>().SetSprite("other_skill2");
						kpNPC.transform.GetChild(i).Find("card_skill" + kpNPC.transform.GetChild(i).GetComponentInChildren<FightCard>().iCardOrder).GetComponent<Animator>().enabled = true;
						kpNPC.transform.GetChild(i).Find("card_skill" + kpNPC.transform.GetChild(i).GetComponentInChildren<FightCard>().iCardOrder).GetComponent<Animator>().Play("loopskillanim1");
						kpNPC.transform.GetChild(i).Find("card_cd" + kpNPC.transform.GetChild(i).GetComponentInChildren<FightCard>().iCardOrder).gameObject.SetActive(false);
					}
					else
					{
						kpNPC.transform.GetChild(i).Find("card_skill" + kpNPC.transform.GetChild(i).GetComponentInChildren<FightCard>().iCardOrder).GetComponent<Animator>().enabled = false;
						kpNPC.transform.GetChild(i).Find("card_skill" + kpNPC.transform.GetChild(i).GetComponentInChildren<FightCard>().iCardOrder).GetComponent<tk2dSprite>().SetSprite("other_skill1");
						kpNPC.transform.GetChild(i).Find("card_cd" + kpNPC.transform.GetChild(i).GetComponentInChildren<FightCard>().iCardOrder).gameObject.SetActive(true);
					}
				}
			}
		}

		/// <summary>
		/// Plays hurt animations on this card, its mykp_db{id} and mykp_wk{id} siblings and the
		/// mySlider bar, then spawns a hit effect for this card's attribute named getadd{id} under
		/// Anchor; position is set after parenting so the effect sits at the card's world position.
		/// </summary>
		public void getfight(int id)
		{
			base.animation.Play("cardHurt");
			base.transform.parent.FindChild("mykp_db" + id).animation.Play("card_Hurt_db");
			base.transform.parent.FindChild("mykp_wk" + id).animation.Play("card_Hurt_wk");
			GameObject.Find("mySlider").gameObject.animation.Play("Slideranim");
			GameObject hitEffect = (GameObject)UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/card_getfight/card_getfight_" + this.sAttribute));
			hitEffect.name = "getadd" + id;
			hitEffect.transform.parent = GameObject.Find("Anchor").transform;
			hitEffect.transform.position = base.transform.position;
		}

		public void endcardanimated(Animated animated)
		{
			MonoBehaviour.print(string.Empty);
		}

		/// <summary>
		/// Caches the FightFunction on first use; if the object has none, the field stays null and
		/// the lookup repeats on each call.
		/// </summary>
		public FightFunction getFightFunction()
		{
			if (this.fightFunction == null)
			{
				this.fightFunction = base.gameObject.GetComponent<FightFunction>();
			}
			return this.fightFunction;
		}
	}
}
