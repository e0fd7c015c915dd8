/*
 * Fills the defeat page with a title naming the opponent and one piece of advice, and sets up the
 * fightloseClose on buttonlabel to match. The advice is the session's own defeat text if it has
 * one. Otherwise the team's summed HP and defence are compared against the session's recommended
 * values. When the team falls short, the close button is pointed at the targets of this object's
 * examplebutton; with no shortfall, a random tip from loseShow is shown.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
		public class fightlose:BasicProcess
		{
				public GameObject buttonlabel;
				public GameObject[] Unrcbutton;
				public string sSmallSessionID = string.Empty;
				/// <summary>
				/// Pool of general gameplay tips, one of which is picked when the team meets both
				/// recommended values.
				/// </summary>
				private string[] loseShow = new string[] {
						"5星球星上场实力最强\u00A0",
						"球星升级可以提高伤害",
						"combo涨一级，伤害增加5%\u00A0",
						"球打中对方顶部伤害加50%\u00A0",
						"球打到对方底部伤害减20%\u00A0",
						"前锋打门将伤害高20%\u00A0",
						"门将打中场伤害高20%\u00A0",
						"中场打后腰伤害高20%\u00A0",
						"后腰打边锋伤害高20%\u00A0",
						"边锋打后卫伤害高20%\u00A0",
						"后卫打前锋伤害高20%",
						"击中血箱可回复血量哦",
						"每5回合，血箱会变化一次，增加的血量也会变多哦",
						"商城购买金币有几率获得高星级球星",
						"星级越高的球星反弹次数越多哦",
						"好的角度能保证更多的连击次数哦",
						"球星上显示OK后，点击可使其变成GO，踢出足球可释放技能哦"}; 
			 
				// Use this for initialization
				void Start ()
				{
						sSmallSessionID = buttonPara.getPara ("sSmallSessionID") + string.Empty;
						string tips = string.Empty;
						SmallSessionBean smallSessionBean = (SmallSessionBean)BeanManager.getManagerInstance ("SmallSessionManager").getBean (sSmallSessionID);
			
						// The five lineup slots are looked up by keys of the form slot|uid|1, for
						// slots 1 to 5.
						Bean[] fightCards = new Bean[5];
						for (int i=0; i<fightCards.Length; i++) {
								fightCards [i] = BeanManager.getManagerInstance ("CardFightManager").getBeanWithOutNet ((i + 1) + "|" + GlobalGame.sUID + "|1");
						}
						int allFightHp = (int)CardFightBasic.getInstance ().getAllCardHp (fightCards); 
						int allFightDef = (int)CardFightBasic.getInstance ().getAllCardDef (fightCards); 
			
			 
						// A session's own defeat text takes precedence over every stat check.
						if (!StringDeal.isNull (smallSessionBean.OpsDefeatDes)) {
								//clostwin处理
								buttonlabel.GetComponent<fightloseClose>().UnActiveGameObject = gameObject.GetComponent<fightlose> ().Unrcbutton;
								tips = smallSessionBean.OpsDefeatDes;
						} else if (allFightHp < smallSessionBean.OpiRecAtt && allFightDef < smallSessionBean.OpiRecDef) {
								tips = "亲！你队的血值才" + allFightHp + "、防御才" + allFightDef + "，都低于推荐的血值" + smallSessionBean.OpiRecAtt + "、防御" + smallSessionBean.OpiRecDef + "哦！快去更换高星球员或升级球员吧！";
								//clostwin处理
								((UILabel)buttonlabel.transform.FindChild ("Label").GetComponent (typeof(UILabel))).text = "去升级";
								// The close button takes over the examplebutton's targets and
								// animation, so closing leads to the upgrade screens.
								buttonlabel.GetComponent<fightloseClose>().ActiveGameObject = gameObject.GetComponent<examplebutton> ().ActiveGameObject;
								buttonlabel.GetComponent<fightloseClose>().ActiveAnim = gameObject.GetComponent<examplebutton>().ActiveAnim;
						} else if (allFightDef < smallSessionBean.OpiRecDef) {
								tips = "亲！你队的防御才" + allFightDef + "，低于推荐的防御" + smallSessionBean.OpiRecDef + "哦！快去更换高星球员或升级球员吧！";
								//clostwin处理
								((UILabel)buttonlabel.transform.FindChild ("Label").GetComponent (typeof(UILabel))).text = "去升级";
								buttonlabel.GetComponent<fightloseClose>().ActiveGameObject = gameObject.GetComponent<examplebutton> ().ActiveGameObject;
								buttonlabel.GetComponent<fightloseClose>().ActiveAnim = gameObject.GetComponent<examplebutton>().ActiveAnim;
						} else if (allFightHp < smallSessionBean.OpiRecAtt) {
								tips = "亲！你队的血值才" + allFightHp + "，低于推荐的血值" + smallSessionBean.OpiRecAtt + "哦！快去更换高星球员或升级球员吧！";
								//clostwin处理
								((UILabel)buttonlabel.transform.FindChild ("Label").GetComponent (typeof(UILabel))).text = "去升级";
								buttonlabel.GetComponent<fightloseClose>().ActiveGameObject = gameObject.GetComponent<examplebutton> ().ActiveGameObject;
								buttonlabel.GetComponent<fightloseClose>().ActiveAnim = gameObject.GetComponent<examplebutton>().ActiveAnim;
						} else {
								// No shortfall, so closing only deactivates the Unrcbutton
								// objects.
								buttonlabel.GetComponent<fightloseClose>().UnActiveGameObject = gameObject.GetComponent<fightlose> ().Unrcbutton;
								((UILabel)buttonlabel.transform.FindChild ("Label").GetComponent (typeof(UILabel))).text = "知道了";
				            
								// Random.Range with int bounds excludes the upper one, so the
								// index stays within loseShow.
								int tipIndex = UnityEngine.Random.Range (0, loseShow.Length);
								tips = "亲！" + loseShow [tipIndex];
						}
						((UILabel)gameObject.transform.FindChild ("tishi").GetComponent (typeof(UILabel))).text = tips;
						((UILabel)gameObject.transform.FindChild ("title").GetComponent (typeof(UILabel))).text = "对抗" + smallSessionBean.OpsName + "战术建议";
				}
		
				// Update is called once per frame
				void Update ()
				{
				}
		
		}
}
