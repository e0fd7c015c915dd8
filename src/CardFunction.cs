using System;
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// The player's side of a fight, on "fightcenter" beside FightFunction and MonsterFunction: it
	/// lays the five line-up cards and the helper's card into kpNPC/mykpN/kpN, holds the team's HP
	/// and defence, and moves the HP bar (the Slider_manage on FightFunction.getHp).
	/// </summary>
	public class CardFunction : FunctionBasic
	{
		// A card may start a skill (FightCard clears it while one runs).
		public bool isSkill = true;
		// The HP bar has drained to 0: the team is down.
		public bool mydel_isback;
		// The cards react to presses.
		public bool carddown_isback;
		// The team's HP now.
		public float iMyBlood;
		// The team's full HP.
		public float oidiMyBlood;
		// The defence monster attacks meet now.
		public float iMyDefense;
		// The team's own defence.
		public float oldiMyDefense;
		// What the skill now running has changed.
		public float jn_num;
		// The helper, whose card plays sixth.
		public FriendFightBean friendFightBean;

		/// <summary>
		/// Waits one frame, as MonsterFunction.Init does, so that PropFunction has read the props
		/// the cards use. Then it lays out the team, lets the stick put the first card on the ball,
		/// and fills the HP bar from 0 (past 80% Slider_manage hands the stick the ball). The first
		/// round's monsters come from the scene's opening animation (its event calls
		/// MonsterFunction.twom), or for a level-1 player from the guide's first step.
		/// </summary>
		IEnumerator Start()
		{
			base.Start();
			yield return null;
			friendFightBean = GlobalGame.fightfriend;
			Bean[] cardFightBean = new Bean[5];
			for(int i=0;i<cardFightBean.Length;i++)
			{
				cardFightBean[i] = BeanManager.getManagerInstance("CardFightManager").getBeanWithOutNet((i+1)+"|"+GlobalGame.sUID+"|1");
				CardBean cardBean = (CardBean)BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(((CardFight)cardFightBean[i]).OpsCardId);
				CardSysBean cardSysBean = (CardSysBean)BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(cardBean.OpsCardID);
				setCard(i+1, cardSysBean, CardBasic.getInstance().getCardAtt(cardBean), CardBasic.getInstance().getCardHP(cardBean), CardBasic.getInstance().getCardDef(cardBean));
			}
			CardSysBean friendCard = (CardSysBean)BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(friendFightBean.OpsCardID);
			setCard(6, friendCard, CardBasic.getInstance().getCardAtt(friendCard, friendFightBean.OpiCardLevel), CardBasic.getInstance().getCardHP(friendCard, friendFightBean.OpiCardLevel), CardBasic.getInstance().getCardDef(friendCard, friendFightBean.OpiCardLevel));
			// HP and defence as the stage page and fightlose count them: the line-up's HP added up,
			// its mean defence.
			oidiMyBlood = CardFightBasic.getInstance().getAllCardHp(cardFightBean);
			oldiMyDefense = CardFightBasic.getInstance().getAllCardDef(cardFightBean);
			iMyDefense = oldiMyDefense;
			GameObject.Find("kp1").GetComponent<FightCard>().jganimation();
			carddown_isback = true;
			GameObject.Find("Joy").GetComponent<MyStick>().onecardisback_f = true;
			iMyBlood = 0f;
			setMyHP(1f, 1, (int)oidiMyBlood);
			// A level-1 player (FightFunction turns ydManage.yd_isback on) first gets the guide girl
			// "button_yd_2", made as ontouch makes the later steps; her tap draws the first round.
			if (GameObject.Find("fight_yd").GetComponent<ydManage>().yd_isback)
			{
				GameObject yd_yd = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/fight_yd/yd_mygirl"));
				yd_yd.name = "button_yd_2";
				yd_yd.transform.parent = GameObject.Find("fight_yd").transform;
				yd_yd.GetComponent<BoxCollider>().size = new Vector3(2000, 2000, 0);
				yd_yd.transform.localPosition = new Vector3(0, -250, -0.5f);
				yd_yd.transform.FindChild("yd_talkdown_s").GetComponent<UILabel>().text = "点击屏幕继续";
				GameObject sound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/ydSound/1_s"));
				GameObject.Find("yd_Sound").GetComponent<AudioSource>().clip = sound.GetComponent<AudioSource>().clip;
				Destroy(sound);
				GameObject.Find("yd_Sound").GetComponent<AudioSource>().Play();
			}
		}

		/// <summary>
		/// Card iOrder gets its attribute, stats, skill and faces. The props raise the attack of an
		/// attribute and add bounces; collisionNumold keeps the card's own count (its popup shows
		/// the bonus as "+1"). The starting cooldown, buff length and attack are kept as FightCard
		/// keeps them in its Start.
		/// </summary>
		private void setCard(int iOrder, CardSysBean cardSysBean, int iAttack, int iHP, int iDefence)
		{
			GameObject mykp = GameObject.Find("kpNPC").transform.FindChild("mykp"+iOrder).gameObject;
			FightCard fightCard = mykp.transform.FindChild("kp"+iOrder).GetComponent<FightCard>();
			PropFunction propFunction = gameObject.GetComponent<PropFunction>();
			SkillSysBean skillSysBean = (SkillSysBean)BeanManager.getManagerInstance("SkillSysManager").getBeanWithOutNet(cardSysBean.OpsSkillId);
			fightCard.iCardOrder = iOrder;
			fightCard.sAttribute = cardSysBean.OpsCardAttType;
			fightCard.CardAttribute(fightCard.sAttribute);
			fightCard.mycardid = CardSysBasic.getInstance().getCardSprite(cardSysBean);
			fightCard.cstar = cardSysBean.OpiStar;
			fightCard.iAttack = iAttack * propFunction.GetPropertyUp(fightCard.sAttribute);
			fightCard.oldiAttack = fightCard.iAttack;
			fightCard.iHP = iHP;
			fightCard.iDefence = iDefence;
			fightCard.collisionNumold = CardSysBasic.getInstance().getINum(cardSysBean);
			fightCard.collisionNum = fightCard.collisionNumold + propFunction.GetCardFightNum(fightCard.sAttribute);
			fightCard.SkillId = skillSysBean.getKey();
			fightCard.SkillType = skillSysBean.OpsSkillType;
			fightCard.SkillName = skillSysBean.OpsSkillName;
			fightCard.SkillIntro = skillSysBean.OpsSkillIntro;
			fightCard.SkillAttribute = skillSysBean.OpsSkillAttribute;
			fightCard.Para1 = skillSysBean.OpsPara1;
			fightCard.Para2 = skillSysBean.OpsPara2;
			// Ready after iSkillRound turns; the buff lasts iSkilllast turns.
			fightCard.iCD = skillSysBean.OpiSkillRound;
			fightCard.addcd = skillSysBean.OpiSkilllast;
			fightCard.iLastSkillRound = fightCard.iCD;
			fightCard.oldaddcd = fightCard.addcd;
			// The faces, as ConvergeManage draws the skill card.
			fightCard.GetComponent<tk2dSprite>().SetSprite(fightCard.mycardid);
			mykp.transform.FindChild("mykp_db"+iOrder).GetComponent<tk2dSprite>().SetSprite(fightCard.sAttribute);
			mykp.transform.FindChild("mykp_wk"+iOrder).GetComponent<tk2dSprite>().SetSprite(fightCard.sAttribute+"_wk");
			mykp.transform.FindChild("card_cd"+iOrder).GetComponent<tk2dTextMesh>().text = fightCard.iCD+"";
			mykp.transform.FindChild("card_cd"+iOrder).GetComponent<tk2dTextMesh>().Commit();
		}

		/// <summary>
		/// Heals by fRate * iNum * iHP, up to full HP, and fills the bar to the new value: the restore
		/// skill passes its Para1, the cards of its attribute and the caster's HP; a revive sets
		/// iMyBlood to 0 first and passes (1, 1, full HP).
		/// </summary>
		public void setMyHP(float fRate, int iNum, int iHP)
		{
			float fOld = iMyBlood;
			iMyBlood = Math.Min(oidiMyBlood, iMyBlood + fRate * iNum * iHP);
			jn_num += iMyBlood - fOld;
			if (iMyBlood > 0)
			{
				carddown_isback = true;
			}
			showHP(fOld, 0);
		}

		/// <summary>
		/// Multiplies the defence by sPer: "1.2" for the defence-up skill, "0.8" for a monster's cut.
		/// </summary>
		public void setiMyDefense(string sPer)
		{
			float fOld = iMyDefense;
			iMyDefense = iMyDefense * float.Parse(sPer);
			jn_num += iMyDefense - fOld;
		}

		/// <summary>
		/// A monster's attack: as with the ball on a monster, only the attack above the defence
		/// hurts (attack 60 against defence 53.2 takes 6.8 HP). The bar drains to the new value;
		/// at 0 Slider_manage calls setMydel(true).
		/// </summary>
		public void Hurt(FightMonster fightMonster)
		{
			float fOld = iMyBlood;
			if (fightMonster.iAttack > iMyDefense)
			{
				iMyBlood = Math.Max(0f, iMyBlood - (fightMonster.iAttack - iMyDefense));
			}
			showHP(fOld, 1);
		}

		/// <summary>
		/// Card iCard+1 (kp1..kp6) kicks this turn: the ball takes its attribute, attack, star and
		/// bounces. iLastCard is the card that kicked before (-1 on the first turn).
		/// </summary>
		public void addpath(int iCard, int iLastCard)
		{
			GameObject.Find("Sphere").GetComponent<BollFighter>().setInfo(GameObject.Find("kp"+(iCard+1)));
		}

		/// <summary>
		/// Slider_manage calls it with true when the bar has drained to 0: the team is down and
		/// the cards stop reacting until a heal.
		/// </summary>
		public void setMydel(bool isDel)
		{
			mydel_isback = isDel;
			carddown_isback = !isDel;
		}

		// judge 0 fills the bar, 1 drains it; HP shows rounded up, so only an empty team reads 0.
		private void showHP(float fOld, int judge)
		{
			gameObject.GetComponent<FightFunction>().getHp.GetComponent<Slider_manage>().Slidergo((int)Math.Ceiling(iMyBlood), (int)Math.Ceiling(fOld), (int)Math.Ceiling(oidiMyBlood), judge);
		}
	}
}
