using System;
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// The player's side of a fight, on "fightcenter" beside FightFunction and MonsterFunction. At
	/// the start it lays the five line-up cards and the helper's card into kpNPC/mykpN/kpN, then
	/// holds the team's HP and defence and moves the HP bar, the Slider_manage on
	/// FightFunction.getHp.
	/// </summary>
	public class CardFunction : FunctionBasic
	{
		/// <summary>
		/// Whether a card may start a skill now: FightCard clears it while a skill runs and sets it
		/// when the skill is over, and MonsterFunction sets it when the player's turn comes back.
		/// </summary>
		public bool isSkill = true;

		/// <summary>
		/// Raised through setMydel when the HP bar has drained to 0. FightFunction then shows the
		/// defeat and MonsterFunction ends its turn; both clear it again.
		/// </summary>
		public bool mydel_isback;

		/// <summary>
		/// Cards react to presses only while set: from when the team is laid out, and not while the
		/// team is down.
		/// </summary>
		public bool carddown_isback;

		/// <summary>
		/// The team's HP now, from 0 to oidiMyBlood.
		/// </summary>
		public float iMyBlood;

		/// <summary>
		/// The team's full HP: the HP of the five line-up cards added up, as on the session page.
		/// </summary>
		public float oidiMyBlood;

		/// <summary>
		/// The defence monster attacks meet; defence skills scale it until FightCard puts
		/// oldiMyDefense back.
		/// </summary>
		public float iMyDefense;

		/// <summary>
		/// The team's own defence: the mean defence of the line-up cards.
		/// </summary>
		public float oldiMyDefense;

		/// <summary>
		/// What the skill now running has changed (HP healed or defence added, negative for a
		/// cut); the skills reset it to 0 before they apply.
		/// </summary>
		public float jn_num;

		/// <summary>
		/// The helper friend whose card plays sixth. An empty bean (no friend ID) when there is none.
		/// </summary>
		public FriendFightBean friendFightBean;

		/// <summary>
		/// Lays out the team, fills the HP bar, lets the stick put the first card on the ball and
		/// starts the first round. It waits one frame first, so that the Start of FightFunction,
		/// PropFunction, FightCard and ydManage has run: FightCard copies its starting values
		/// there, and PropFunction loads the item bonuses used for the cards.
		/// </summary>
		private new IEnumerator Start()
		{
			base.Start();
			yield return null;
			this.initFriendFightBean();
			this.initTeam();
			this.carddown_isback = true;
			// The bar fills from empty to full; past 80% Slider_manage lets the stick kick.
			this.iMyBlood = 0f;
			this.setMyHP(1f, 1, (int)this.oidiMyBlood);
			GameObject joy = GameObject.Find("Joy");
			if (joy != null)
			{
				// MyStick puts the first card on the ball only once this is set.
				joy.GetComponent<MyStick>().onecardisback_f = true;
			}
			this.startFirstRound();
		}

		/// <summary>
		/// Heals the team by fRate × iNum × iHP, up to full HP, and fills the bar to the new value.
		/// For example the restore skill passes its Para1, the number of cards of its attribute and
		/// the caster's HP; a revive sets iMyBlood to 0 first and passes (1, 1, full HP).
		/// </summary>
		public void setMyHP(float fRate, int iNum, int iHP)
		{
			float fOld = this.iMyBlood;
			this.iMyBlood = Math.Min(this.oidiMyBlood, this.iMyBlood + fRate * iNum * iHP);
			if (this.iMyBlood < 0f)
			{
				this.iMyBlood = 0f;
			}
			this.jn_num += this.iMyBlood - fOld;
			if (this.iMyBlood > 0f)
			{
				this.carddown_isback = true;
			}
			this.showHP(fOld, 0);
		}

		/// <summary>
		/// Multiplies the defence by sPer, e.g. "1.5" for the defence-up skill and "0.5" for a
		/// monster's defence cut; each matching card applies it once.
		/// </summary>
		public void setiMyDefense(string sPer)
		{
			float fOld = this.iMyDefense;
			this.iMyDefense = this.iMyDefense * float.Parse(sPer);
			this.jn_num += this.iMyDefense - fOld;
		}

		/// <summary>
		/// A monster's attack on the team. As with a ball on a monster, only the attack above the
		/// defence hurts: attack 120 against defence 50 takes 70 HP. The bar drains to the new
		/// value; when it reaches 0, Slider_manage calls setMydel(true).
		/// </summary>
		public void Hurt(FightMonster fightMonster)
		{
			float fOld = this.iMyBlood;
			float fHurt = fightMonster.iAttack > this.iMyDefense ? fightMonster.iAttack - this.iMyDefense : 0f;
			this.iMyBlood = Math.Max(0f, this.iMyBlood - fHurt);
			this.showHP(fOld, 1);
		}

		/// <summary>
		/// The card at 0-based slot iCard (kp iCard+1) kicks this turn: the ball takes its
		/// attribute, attack, star and bounce count. iLastCard is the slot that kicked before
		/// (-1 on the first turn); the ball's new card replaces it, so it needs nothing more.
		/// </summary>
		public void addpath(int iCard, int iLastCard)
		{
			Transform card = getCard(iCard + 1);
			GameObject sphere = GameObject.Find("Sphere");
			if (card == null || sphere == null)
			{
				Debug.LogWarning("CardFunction addpath: no card kp" + (iCard + 1) + " or no Sphere");
				return;
			}
			sphere.GetComponent<BollFighter>().setInfo(card.gameObject);
		}

		/// <summary>
		/// Marks the team as down (true) or up. Slider_manage calls it with true when the bar has
		/// drained to 0; the cards stop reacting until a heal.
		/// </summary>
		public void setMydel(bool isDel)
		{
			this.mydel_isback = isDel;
			if (isDel)
			{
				this.carddown_isback = false;
			}
		}

		/// <summary>
		/// Moves the bar from fOld to iMyBlood out of the full HP; judge 0 fills, 1 drains. Any HP
		/// above 0 shows as at least 1, so only an empty team reads 0 and is put down.
		/// </summary>
		private void showHP(float fOld, int judge)
		{
			FightFunction fightFunction = gameObject.GetComponent<FightFunction>();
			if (fightFunction == null || fightFunction.getHp == null || this.oidiMyBlood <= 0f)
			{
				return;
			}
			Slider_manage slider = fightFunction.getHp.GetComponent<Slider_manage>();
			if (slider != null)
			{
				slider.Slidergo((int)Math.Ceiling(this.iMyBlood), (int)Math.Ceiling(fOld), (int)Math.Ceiling(this.oidiMyBlood), judge);
			}
		}

		/// <summary>
		/// The helper chosen before the fight (qiehuan keeps it in GlobalGame.fightfriend), or the
		/// one named by the scene parameter fightFriendID.
		/// </summary>
		private void initFriendFightBean()
		{
			this.friendFightBean = GlobalGame.fightfriend;
			if (this.friendFightBean == null && this.buttonPara != null)
			{
				string sFightFriendID = this.buttonPara.getPara("fightFriendID") + string.Empty;
				if (!StringDeal.isNull(sFightFriendID))
				{
					this.friendFightBean = BeanManager.getManagerInstance("FriendFightManager").getBeanWithOutNet(sFightFriendID) as FriendFightBean;
				}
			}
			if (this.friendFightBean == null)
			{
				this.friendFightBean = new FriendFightBean(string.Empty);
			}
		}

		/// <summary>
		/// Fills kp1..kp5 from the line-up slots "n|uid|1" and kp6 from the helper's card, and
		/// takes the team's HP and defence the way the session page and fightlose count them.
		/// </summary>
		private void initTeam()
		{
			Bean[] cardFightBean = new Bean[5];
			for (int i = 0; i < cardFightBean.Length; i++)
			{
				cardFightBean[i] = BeanManager.getManagerInstance("CardFightManager").getBeanWithOutNet((i + 1) + "|" + GlobalGame.sUID + "|1");
				try
				{
					CardFight cardFight = cardFightBean[i] as CardFight;
					CardBean cardBean = cardFight == null ? null : BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(cardFight.OpsCardId) as CardBean;
					CardSysBean cardSysBean = cardBean == null ? null : BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(cardBean.OpsCardID) as CardSysBean;
					if (cardSysBean != null)
					{
						setCard(i + 1, cardSysBean, CardBasic.getInstance().getCardAtt(cardBean), CardBasic.getInstance().getCardHP(cardBean), CardBasic.getInstance().getCardDef(cardBean));
					}
				}
				catch (Exception e)
				{
					Debug.LogWarning("CardFunction: card " + (i + 1) + " not set: " + e);
				}
			}
			try
			{
				CardSysBean friendCard = BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(this.friendFightBean.OpsCardID) as CardSysBean;
				if (friendCard != null)
				{
					int iLevel = this.friendFightBean.OpiCardLevel;
					setCard(6, friendCard, CardBasic.getInstance().getCardAtt(friendCard, iLevel), CardBasic.getInstance().getCardHP(friendCard, iLevel), CardBasic.getInstance().getCardDef(friendCard, iLevel));
				}
			}
			catch (Exception e)
			{
				Debug.LogWarning("CardFunction: helper card not set: " + e);
			}
			this.oidiMyBlood = CardFightBasic.getInstance().getAllCardHp(cardFightBean);
			this.oldiMyDefense = CardFightBasic.getInstance().getAllCardDef(cardFightBean);
			this.iMyDefense = this.oldiMyDefense;
			try
			{
				// Shows each card's cooldown and its ready icon.
				Transform first = getCard(1);
				if (first != null)
				{
					first.GetComponent<FightCard>().jganimation();
				}
			}
			catch (Exception e)
			{
				Debug.LogWarning("CardFunction: card icons not set: " + e);
			}
		}

		/// <summary>
		/// Gives card iOrder its attribute, stats, skill and faces. The item bonuses raise the
		/// attack of an attribute and add bounces; collisionNumold keeps the card's own count, so
		/// its popup shows the bonus as "+1".
		/// </summary>
		private void setCard(int iOrder, CardSysBean cardSysBean, int iAttack, int iHP, int iDefence)
		{
			Transform card = getCard(iOrder);
			if (card == null)
			{
				return;
			}
			FightCard fightCard = card.GetComponent<FightCard>();
			PropFunction propFunction = gameObject.GetComponent<PropFunction>();
			fightCard.iCardOrder = iOrder;
			fightCard.sAttribute = cardSysBean.OpsCardAttType;
			fightCard.CardAttribute(fightCard.sAttribute);
			fightCard.mycardid = CardSysBasic.getInstance().getCardSprite(cardSysBean);
			fightCard.cstar = cardSysBean.OpiStar;
			fightCard.iAttack = iAttack * getPropertyUp(propFunction, fightCard.sAttribute);
			fightCard.oldiAttack = fightCard.iAttack;
			fightCard.iHP = iHP;
			fightCard.iDefence = iDefence;
			fightCard.collisionNumold = CardSysBasic.getInstance().getINum(cardSysBean);
			fightCard.collisionNum = fightCard.collisionNumold + getCardFightNum(propFunction, fightCard.sAttribute);
			SkillSysBean skill = BeanManager.getManagerInstance("SkillSysManager").getBeanWithOutNet(cardSysBean.OpsSkillId) as SkillSysBean;
			if (skill != null)
			{
				fightCard.SkillId = skill.getKey();
				fightCard.SkillType = skill.OpsSkillType;
				fightCard.SkillName = skill.OpsSkillName;
				fightCard.SkillIntro = skill.OpsSkillIntro;
				fightCard.SkillAttribute = skill.OpsSkillAttribute;
				fightCard.Para1 = skill.OpsPara1;
				fightCard.Para2 = skill.OpsPara2;
				// The skill is ready after iSkillRound turns, and its buff lasts iSkilllast turns.
				fightCard.iCD = skill.OpiSkillRound;
				fightCard.addcd = skill.OpiSkilllast;
			}
			fightCard.iLastSkillRound = fightCard.iCD;
			fightCard.oldaddcd = fightCard.addcd;
			// The card faces, drawn as ConvergeManage draws the skill card.
			tk2dSprite face = card.GetComponent<tk2dSprite>();
			if (face != null)
			{
				face.SetSprite(fightCard.mycardid);
			}
			Transform db = card.parent.FindChild("mykp_db" + iOrder);
			if (db != null)
			{
				db.GetComponent<tk2dSprite>().SetSprite(fightCard.sAttribute);
			}
			Transform wk = card.parent.FindChild("mykp_wk" + iOrder);
			if (wk != null)
			{
				wk.GetComponent<tk2dSprite>().SetSprite(fightCard.sAttribute + "_wk");
			}
			Transform cd = card.parent.FindChild("card_cd" + iOrder);
			if (cd != null)
			{
				cd.GetComponent<tk2dTextMesh>().text = fightCard.iCD + string.Empty;
				cd.GetComponent<tk2dTextMesh>().Commit();
			}
		}

		private static float getPropertyUp(PropFunction propFunction, string sAttribute)
		{
			try
			{
				return propFunction == null ? 1f : propFunction.GetPropertyUp(sAttribute);
			}
			catch (Exception)
			{
				// No item record for this fight: no bonus.
				return 1f;
			}
		}

		private static int getCardFightNum(PropFunction propFunction, string sAttribute)
		{
			try
			{
				return propFunction == null ? 0 : propFunction.GetCardFightNum(sAttribute);
			}
			catch (Exception)
			{
				return 0;
			}
		}

		/// <summary>
		/// The first round's monsters. A level-1 player (ydManage.yd_isback) first gets the guide
		/// step "button_yd_2", whose tap in ontouch draws them; otherwise they come at once.
		/// </summary>
		private void startFirstRound()
		{
			GameObject fightYd = GameObject.Find("fight_yd");
			if (fightYd != null && fightYd.GetComponent<ydManage>().yd_isback && showFirstGuide(fightYd))
			{
				return;
			}
			gameObject.GetComponent<MonsterFunction>().drawbefore(gameObject.GetComponent<FightFunction>().iRoundNow);
		}

		/// <summary>
		/// The first guide girl, built like the later steps in ontouch: a full-screen tap target and
		/// voice line 1. Its speech is the prefab's own text. False when it can't be built, so the
		/// fight starts without it.
		/// </summary>
		private bool showFirstGuide(GameObject fightYd)
		{
			GameObject yd_yd = null;
			try
			{
				yd_yd = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/fight_yd/yd_mygirl"));
				yd_yd.name = "button_yd_2";
				yd_yd.transform.parent = fightYd.transform;
				yd_yd.GetComponent<BoxCollider>().size = new Vector3(2000, 2000, 0);
				yd_yd.transform.localPosition = new Vector3(0, -250, -0.5f);
				yd_yd.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
			}
			catch (Exception e)
			{
				// A half-built step could be tapped later and draw the monsters a second time.
				if (yd_yd != null)
				{
					Destroy(yd_yd);
				}
				Debug.LogWarning("CardFunction: no first guide step: " + e);
				return false;
			}
			try
			{
				yd_yd.transform.FindChild("yd_talkdown_s").GetComponent<UILabel>().text = "点击屏幕继续";
				GameObject sound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/ydSound/1_s"));
				GameObject.Find("yd_Sound").gameObject.GetComponent<AudioSource>().clip = sound.GetComponent<AudioSource>().clip;
				Destroy(sound);
				GameObject.Find("yd_Sound").gameObject.GetComponent<AudioSource>().Play();
			}
			catch (Exception e)
			{
				// Without the hint text or the voice line the step still waits for its tap.
				Debug.LogWarning("CardFunction: no voice for the first guide step: " + e);
			}
			return true;
		}

		/// <summary>
		/// Card n is kpNPC/mykpn/kpn; null when the scene lacks it.
		/// </summary>
		private static Transform getCard(int iOrder)
		{
			GameObject kpNPC = GameObject.Find("kpNPC");
			if (kpNPC == null)
			{
				return null;
			}
			Transform holder = kpNPC.transform.FindChild("mykp" + iOrder);
			return holder == null ? null : holder.FindChild("kp" + iOrder);
		}
	}
}
