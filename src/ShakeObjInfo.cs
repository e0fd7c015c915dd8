/*
 * Press-and-hold popup for a prize box: pressing shows what boxUserBean's reward is, and releasing
 * hides it. Non-card rewards, and cards whose attack type contains "score", get the small popup
 * with just the reward name. Other cards get the big popup filled from CardSysBasic with price,
 * stars, stats with growth, position and skill. Both popups are static, so all boxes share one of
 * each, created on first use and then reused. Nothing shows once no shakes are left, and
 * dosthbeforeexit destroys the shared popups.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class ShakeObjInfo:MyButtonBasicProcess
	{

		public BoxUserBean boxUserBean;

		private string shakebigInfo;

		private string shakeSmallInfo;

		public UnityEngine.Object shakebigInfoobj;
		
		public UnityEngine.Object shakeSmallInfoobj;

		/// <summary>
		/// Static, so whichever box was pressed last relabels and repositions the one shared
		/// instance.
		/// </summary>
		public static GameObject shakesmallinstance;

		public static GameObject shakebiginstance;

		public ShakeObjInfo ()
		{
		}

		private void Start ()
		{
			base.Start ();
		}
		
		/// <summary>
		/// Prefabs are reloaded on each enable, which restores them after dosthbeforeexit has set
		/// them to null.
		/// </summary>
		private void OnEnable () 
		{
			shakebigInfo = "ui_res/ui/shakebigInfo";
			shakeSmallInfo= "ui_res/ui/shakeSmallInfo";
			shakebigInfoobj   = Resources.Load (shakebigInfo);
			shakeSmallInfoobj = Resources.Load (shakeSmallInfo);
		}

		/// <summary>
		/// i == 1 replaces the small popup prefab; any other value replaces the big one.
		/// </summary>
		public void setmyobj(UnityEngine.Object o,int i){

			if(i == 1){
				shakeSmallInfoobj = o;
			}else {
				shakebigInfoobj = o;
			}
		}

		/// <summary>
		/// Dosthbeforeexits the process.
		/// </summary>
		public override void dosthbeforeexit ()
		{
			
			base.dosthbeforeexit ();
			// Destroys only while a prefab reference is still held; the instance fields are nulled
			// either way, so the next press creates fresh popups.
			if (shakeSmallInfoobj != null && shakesmallinstance != null) {
				UnityEngine.Object.Destroy (shakesmallinstance);
			}
			if (shakebigInfoobj != null && shakebiginstance != null) {
				UnityEngine.Object.Destroy (shakebiginstance);
			}
			shakesmallinstance = null;
			shakeSmallInfoobj = null;
			shakebigInfoobj =null;
			
			shakebiginstance = null;
		}

		private void OnPress (bool isOver)
		{
			//获取玩家已摇奖次数、可摇奖次数
			//检查是否可以摇奖
			//获取玩家已摇奖次数
			Bean shakeBean = BeanManager.getManagerInstance(typeof(ShakeBeanManager)).getBeanWithOutNet(GlobalGame.sUID);
			// Without a shake record, one shake is assumed left; with a record but no basicconf,
			// it stays 0 and the press is ignored. Example: limit 3 with 2 shakes done leaves 1.
			int iLeftShakeTime = 0;
			if (shakeBean == null) {
				iLeftShakeTime = 1;
			} else {
				Bean ConfigureBean = BeanManager.getManagerInstance (typeof(ConfigureManager)).getBeanWithOutNet ("basicconf");
				if (ConfigureBean != null) {
					iLeftShakeTime = ((ConfigureBean)ConfigureBean).OpiShakeTimeLimit - ((ShakeBean)shakeBean).OpiShakeTime; 
				}
			}
			
			if (iLeftShakeTime <= 0) {
				return ;
			}

			CardSysBasic m_CardSysBasic = CardSysBasic.getInstance ();
			
			// NGUI passes true when the press starts and false when it ends.
			if(isOver)
			{
				// Both prefabs and boxUserBean must be set, otherwise a press shows nothing.
				if (shakeSmallInfoobj != null && shakebigInfoobj != null && boxUserBean != null) {
					if(boxUserBean.OpsBonuceType.Equals("card"))
					{
						// The big popup is created for every card reward, even when the small one
						// ends up shown.
						if(shakebiginstance == null){
							shakebiginstance  = UnityEngine.Object.Instantiate (shakebigInfoobj)as GameObject;
						}

						string sBonuceCardID = boxUserBean.OpsPara1;
						CardSysBean bonuceCard = (CardSysBean)BeanManager.getManagerInstance(typeof(CardSysManager)).getBeanWithOutNet(sBonuceCardID);
						// IndexOf >= 0 means "score" appears anywhere in the attack type; such
						// cards get only the name label.
						if(bonuceCard.OpsCardAttType.IndexOf("score")>=0)
						{
							if(shakesmallinstance == null){
								shakesmallinstance  = UnityEngine.Object.Instantiate (shakeSmallInfoobj)as GameObject;
							}
							shakesmallinstance.transform.FindChild("label").GetComponent<UILabel>().text = boxUserBean.OpsName;
							shakesmallinstance.transform.parent = gameObject.transform.parent;
							shakesmallinstance.transform.localScale = new Vector3(1, 1, 1);
							// Placed 70 units above this box in the parent's local space, in front
							// at z = -10.
							shakesmallinstance.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y+70, -10);
							shakesmallinstance.SetActive(true);
						}
						else
						{
							// Labels are found by child name, so the big popup prefab needs
							// children label_name, label_star, label_attack, label_defence,
							// label_HP, label_sIntro and label_skill.
							shakebiginstance.transform.FindChild("label_name").GetComponent<UILabel>().text =bonuceCard.OpsCardName+"(身价："+bonuceCard.OpcardPrice+")";
							shakebiginstance.transform.FindChild("label_star").GetComponent<UILabel>().text =string.Concat(
								new object[] {
									"星级：", 
									bonuceCard.OpiStar, 
									"星(Max：", 
									bonuceCard.OpiMaxStar, 
									"星)"
								});
							shakebiginstance.transform.FindChild("label_attack").GetComponent<UILabel>().text = string.Concat(
								new object[] {
									"攻击：", 
									m_CardSysBasic.getCardAtt (bonuceCard), 
									"(成长", 
									m_CardSysBasic.getCardUpAtt (bonuceCard),
									")"
								});
							shakebiginstance.transform.FindChild("label_defence").GetComponent<UILabel>().text =string.Concat(
								new object[] {
									"防御：", 
									m_CardSysBasic.getCardDef (bonuceCard), 
									"(成长", 
									m_CardSysBasic.getCardUpDef (bonuceCard),
									")"
								});
							shakebiginstance.transform.FindChild("label_HP").GetComponent<UILabel>().text =string.Concat(
								new object[] {
									"血值：", 
									m_CardSysBasic.getCardHP (bonuceCard), 
									"(成长", 
									m_CardSysBasic.getCardUpHP (bonuceCard),
									")"
								});
							shakebiginstance.transform.FindChild("label_sIntro").GetComponent<UILabel>().text = "位置：" + m_CardSysBasic.getCardSite(bonuceCard);
							shakebiginstance.transform.FindChild("label_skill").GetComponent<UILabel>().text = "技能：" + m_CardSysBasic.getCardSkillName(bonuceCard);
							shakebiginstance.transform.parent = gameObject.transform.parent;
							shakebiginstance.transform.localScale = new Vector3(1, 1, 1);
							// The big popup sits 160 units above the box, higher than the small
							// one's 70.
							shakebiginstance.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y+160, -10);
							shakebiginstance.SetActive(true);
						}
					}
					else {
						if(shakesmallinstance == null){
							shakesmallinstance  = UnityEngine.Object.Instantiate (shakeSmallInfoobj)as GameObject;
						}
						shakesmallinstance.transform.FindChild("label").GetComponent<UILabel>().text = boxUserBean.OpsName;
						shakesmallinstance.transform.parent = gameObject.transform.parent;
						shakesmallinstance.transform.localScale = new Vector3(1, 1, 1);
						shakesmallinstance.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y+70, -10);
						shakesmallinstance.SetActive(true);
					}
				}
			}
			else
			{
				// Release only hides the popups, so the next press reuses them.
				if(shakebiginstance != null)
					shakebiginstance.SetActive(false);
				if(shakesmallinstance != null)
					shakesmallinstance.SetActive(false);
			}
		}
	}
}
