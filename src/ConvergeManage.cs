/*
 * Shows a large skill-card overlay for a card in two timed steps. PlayConverge hides the boss
 * object, stops the ball particle emitter, copies the card's stats and names into fields and draws
 * the card sprites. After 0.35 s PlayConvergeAnim shows the label with placeholders filled from
 * those copied fields, so PlayConverge must run first. endover brings the boss back, and
 * unDrawBigSkill hides every direct child of this object.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class ConvergeManage : MonoBehaviour
	{
		public GameObject skillcard;

		public GameObject skillcardbg;

		public GameObject skill_anim;

		public GameObject skillcardblackbg;

		private int cardhp;

		private int cardatt;

		public GameObject boss;

		private string Mcardname = string.Empty;

		private string McardAttribute = string.Empty;

		private string Mbiglabel = string.Empty;

		private string Mminlabel = string.Empty;

		private string para1 = string.Empty;

		/// <summary>
		/// card must carry a FightCard; cardAttribute is both the sprite name for the card frame
		/// and the attribute that SameAttributes matches.
		/// </summary>
		public void PlayConverge(MonoBehaviour card, string cardAttribute, string biglabel, string minlabel)
		{
			GameObject.Find("other").gameObject.transform.FindChild("boll_jg").GetComponent<ParticleEmitter>().emit = false;
			this.Showback(false);
			this.para1 = card.GetComponent<FightCard>().Para1;
			this.cardhp = card.GetComponent<FightCard>().iHP;
			this.cardatt = (int)card.GetComponent<FightCard>().iAttack;
			this.Mcardname = card.GetComponent<FightCard>().mycardid;
			this.McardAttribute = cardAttribute;
			this.Mbiglabel = biglabel;
			this.Mminlabel = minlabel;
			this.skillcard.SetActive(true);
			this.skillcardbg.SetActive(true);
			this.DrawMCard();
			// Unity calls PlayConvergeAnim once after 0.35 s, letting the
			// card appear before the label.
			base.Invoke("PlayConvergeAnim", 0.35f);
		}

		public void PlayConvergeAnim()
		{
			this.skill_anim.SetActive(true);
			this.skillcardblackbg.SetActive(true);
			this.skill_anim.transform.FindChild("skill_big_label").GetComponent<tk2dSprite>().SetSprite(this.Mbiglabel);
			// Fills the template in order: every "a" becomes the count of same-attribute cards,
			// every "c" becomes count × HP × Para1, and every "b" becomes attack. E.g. count 2, HP
			// 100 and Para1 "0.5" turn "c" into 100. float.Parse throws a FormatException when
			// Para1 is not a number.
			string countFilled = this.Mminlabel.Replace("a", string.Empty + this.SameAttributes());
			string hpFilled = countFilled.Replace("c", string.Empty + this.SameAttributes() * this.cardhp * float.Parse(this.para1));
			string attackFilled = hpFilled.Replace("b", string.Empty + this.cardatt);
			this.skill_anim.transform.FindChild("skill_big_labelinfo").GetComponent<UILabel>().text = attackFilled;
		}

		public void unDrawBigSkill()
		{
			// Only direct children are deactivated; their own children keep their active flags and
			// show again when the parent is reactivated.
			for (int i = 0; i < base.gameObject.transform.childCount; i++)
			{
				base.gameObject.transform.GetChild(i).gameObject.SetActive(false);
			}
		}

		public int SameAttributes()
		{
			// Counts cards under kpNPC whose FightCard attribute equals the one given to
			// PlayConverge; with no children the loop never runs and the result is 0.
			int count = 0;
			GameObject kpNPC = GameObject.Find("kpNPC");
			for (int i = 0; i < kpNPC.transform.childCount; i++)
			{
				if (kpNPC.transform.childCount != 0 && kpNPC.transform.GetChild(i).GetComponentInChildren<FightCard>().sAttribute == this.McardAttribute)
				{
					count++;
				}
			}
			return count;
		}

		public void Showback(bool isback)
		{
			this.boss.SetActive(isback);
		}

		public void endover()
		{
			this.Showback(true);
		}

		public void DrawMCard()
		{
			// Sprite names come straight from the card id and attribute, e.g. attribute "fire"
			// selects sprites "fire" and "fire_wk", so they must exist in the tk2d collection.
			this.skillcard.transform.FindChild("mykp").GetComponent<tk2dSprite>().SetSprite(this.Mcardname);
			this.skillcard.transform.FindChild("mykp_db").GetComponent<tk2dSprite>().SetSprite(this.McardAttribute);
			this.skillcard.transform.FindChild("mykp_wk").GetComponent<tk2dSprite>().SetSprite(this.McardAttribute + "_wk");
		}

		private void Start()
		{
		}

		private void Update()
		{
		}
	}
}
