/*
 * Shows a detail popup for a card while its slot is held down and hides it on release. OnEnable
 * loads the popup prefab from Resources. The first press instantiates it, and later presses reuse
 * that instance and refill its labels. The labels come from the card system bean whose id the
 * child card head carries.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
		public class enterdropcardbutton:MyButtonBasicProcess
		{
				private string shakebigInfo;
				private string shakeSmallInfo;
				public BoxUserBean boxUserBean;
				public UnityEngine.Object shakebigInfoobj;
				public GameObject shakebiginstance;
	
				public enterdropcardbutton ()
				{
				}
				
				private void Start ()
				{
						base.Start ();
				}
		
				private void OnEnable ()
				{
						shakebigInfo = "ui_res/ui/shakebigInfo";
						shakeSmallInfo = "ui_res/ui/shakeSmallInfo";
						shakebigInfoobj = Resources.Load (shakebigInfo);

				}

				/// <summary>
				/// NGUI calls this with true on press and false on release.
				/// </summary>
				private void OnPress (bool isOver)
				{
						CardSysBasic cardSysBasic = CardSysBasic.getInstance ();
						if (isOver) { 
								// The popup is created once and then kept, so repeated presses do
								// not create more objects.
								if (shakebiginstance == null) {
										shakebiginstance = (GameObject)Instantiate (shakebigInfoobj); 
								}
								// The card id comes from the InitCardHead on the spawned playerimg
								// child, so that head must exist before a press.
								string sid = gameObject.transform.FindChild ("playerimg(Clone)").gameObject.GetComponent<InitCardHead> ().scardsysid;
								CardSysBean cardSysBean = (CardSysBean)BeanManager.getManagerInstance (typeof(CardSysManager)).getBeanWithOutNet (sid);
								shakebiginstance.transform.FindChild ("label_name").GetComponent<UILabel> ().text = cardSysBean.OpsCardName + "(身价：" + cardSysBean.OpcardPrice + ")";
								shakebiginstance.transform.FindChild ("label_star").GetComponent<UILabel> ().text = "星级：" + cardSysBean.OpiStar + "星(Max：" + cardSysBean.OpiMaxStar + "星)";
								shakebiginstance.transform.FindChild ("label_attack").GetComponent<UILabel> ().text = "攻击：" + cardSysBasic.getCardAtt (cardSysBean) + "(成长" + cardSysBasic.getCardUpAtt (cardSysBean) + ")";
								shakebiginstance.transform.FindChild ("label_defence").GetComponent<UILabel> ().text = "防御：" + cardSysBasic.getCardDef (cardSysBean) + "(成长" + cardSysBasic.getCardUpDef (cardSysBean) + ")";
								shakebiginstance.transform.FindChild ("label_HP").GetComponent<UILabel> ().text = "血值：" + cardSysBasic.getCardHP (cardSysBean) + "(成长" + cardSysBasic.getCardUpHP (cardSysBean) + ")";
								shakebiginstance.transform.FindChild ("label_sIntro").GetComponent<UILabel> ().text = "位置：" + cardSysBasic.getCardSite (cardSysBean);
								shakebiginstance.transform.FindChild ("label_skill").GetComponent<UILabel> ().text = "技能：" + cardSysBasic.getCardSkillName (cardSysBean);
			 
								// Parented to the slot's parent at unit scale, with z set to -10
								// to place it in front of the slot.
								shakebiginstance.transform.parent = gameObject.transform.parent;
								shakebiginstance.transform.localScale = new Vector3 (1, 1, 1);
								shakebiginstance.transform.localPosition = new Vector3 (0, 0, -10);
								shakebiginstance.SetActive (true);
						} else {
								// Release only hides the popup; it is kept for the next press.
								if (shakebiginstance != null) {
										shakebiginstance.SetActive (false); 
								}
						}
		
				}
		}
}
