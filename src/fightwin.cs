/*
 * Drives the match result page. It reads the result parameters, draws the rewards and obtained
 * cards, and then processes each obtained card in turn. A card gets a compound animation where
 * CompoundBasic says one is needed, and at the end the ScoreUpdateSlider on the sibling exp object
 * is started. RunCompound handles the first card, and CompoundOver, called directly or as the
 * CompoundManage callback, moves iCardSite through the rest. The card snapshot in
 * GlobalGame.cardMapvalues_OLD and iCardSite are shared by these steps and are reset when the
 * chain ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
		public class fightwin:SendServerEventProcess
		{
				public GameObject[] lastSesObjects;
				private UserBean userBean;
				private bool isEnter = false;
				private bool isNeedYD = false;
				public GameObject compound;
				private bool isCompound = false;
				private string loopsmnum = string.Empty;
				private string sSmallSessionID = string.Empty;
				private string sBigSessionID = string.Empty;
				private string sSmallSessionName = string.Empty;
				private string sBigSessionName = string.Empty;
				private string getMoney = string.Empty;
				private string allCardID = string.Empty;
				private string getScore = "0";
				/// <summary>
				/// Count of comma-separated entries in allCardID, empty ones included; it sets the
				/// delay before compounding starts.
				/// </summary>
				private int hcGoNum = 0;
				/// <summary>
				/// Non-empty card system ids obtained in this match, in parameter order.
				/// </summary>
				private List<string> card = new List<string> ();
				/// <summary>
				/// Index in card of the card being processed; CompoundOver advances it and resets
				/// it to 0 when the chain ends.
				/// </summary>
				private int iCardSite = 0;
				/// <summary>
				/// Keeps the exp bar from being started more than once by this component.
				/// </summary>
				private bool isRunExp = false;
				private string sSessionType = string.Empty;
				private string state = string.Empty;
				public fightwin ()
				{
				}
	
				public void Start ()
				{ 
						base.Start (); 
				}
	
				public void OnEnable ()
				{
						if (buttonPara != null) {
								sSmallSessionID = buttonPara.getPara ("sSmallSessionID") + string.Empty;
								sBigSessionID = buttonPara.getPara ("sBigSessionID") + string.Empty;
								loopsmnum = buttonPara.getPara ("loopsmnum") + string.Empty;
								sSmallSessionName = ((SmallSessionBean)BeanManager.getManagerInstance ("SmallSessionManager").
										getBeanWithOutNet (sSmallSessionID)).OpsName;
								sBigSessionName = ((BigSessionBean)BeanManager.getManagerInstance ("BigSessionManager").
										getBeanWithOutNet (sBigSessionID)).OpsName;
								getMoney = buttonPara.getPara ("getMoney") + string.Empty;
								allCardID = buttonPara.getPara ("allCardID") + string.Empty;
								sSessionType = ((BigSessionBean)BeanManager.getManagerInstance (typeof(BigSessionManager)).getBeanWithOutNet (sBigSessionID)).OpsSessionType;
								state = buttonPara.getPara ("sState") + string.Empty;
				    
				    
								getScore = buttonPara.getPara ("getScore") + string.Empty;
				    
								if (getScore.Equals (string.Empty)) {
										getScore = "0";
								}  
				    
				    
								// The score is kept only on a win or in an endless big session.
								// The zero is written back into buttonPara so that later readers
								// of getScore, such as ScoreUpdateSlider, also see it.
								if (!state.Equals ("win") && !UserEndlessSessionBasic.getInstance ().isEndLessBigSession (sBigSessionID)) {
										getScore = "0";
										buttonPara.setPara ("getScore", getScore);
								}
				    
								// Copies every parameter into sParaKey and ParaValue for the base
								// class; the two slots beyond count are not filled here.
								Hashtable hb = buttonPara.getParaTable ();
								int count = hb.Count;
								sParaKey = new string[count + 2];
								ParaValue = new string[count + 2];
								IEnumerator e = hb.Keys.GetEnumerator ();
								int i = 0;
								while (e.MoveNext()) {
										string key = e.Current + string.Empty;
										string value = hb [key] + string.Empty;
										sParaKey [i] = key;
										ParaValue [i] = value;
										i++;
								}
								if (GlobalGame.fightfriend == null || GlobalGame.fightfriend.opisFriend == 1) {
										isNeedYD = true;
								}
								userBean = (UserBean)BeanManager.getManagerInstance ("UserBeanManager").
										getBean (GlobalGame.sUID);
								hcGoNum = 0;
								card.Clear ();
								// For example, "a,,b" gives an hcGoNum of 3 but puts only a and b
								// in card.
								if (allCardID != string.Empty) {
										string[] allCards = allCardID.Split (new char[] {
				                ','
				            });
										hcGoNum = allCards.Length;
										card.Clear ();
										for (int j=0; j<allCards.Length; j++) {
												if (allCards [j] != string.Empty) {
														card.Add (allCards [j]);
												}
										}
								}
						}
		 
						drawUI ();
		 
						CardManager allManager = (CardManager)BeanManager.getManagerInstance (typeof(CardManager));
						// Snapshot of the owned cards taken before compounding; each isCompound
						// check compares against it, including cards added to it during this
						// chain.
						GlobalGame.cardMapvalues_OLD = allManager.getListFromCollection (string.Empty, OrderType.Asc, null, null); //获取球星系统数据 
						// isCompound is never cleared, so only the first enable schedules
						// compounding, after 0.8 s per entry (3 entries wait 2.4 s). Later enables
						// end the chain at once.
						if (!isCompound) {
								isCompound = true;
								Invoke ("RunCompound", hcGoNum * 0.8f);
						} else { 
								CompoundOver (null);
						}
				}
	
				/// <summary>
				/// Handles card[0]: it either starts the compound animation with CompoundOver as
				/// the callback, or adds a card built from the system bean to the snapshot and
				/// moves straight on.
				/// </summary>
				private void RunCompound ()
				{
						if (card.Count <= 0) {
								CompoundOver (null);
								return;
						}
						CardSysManager cardSysManager = (CardSysManager)BeanManager.getManagerInstance (typeof(CardSysManager)); 
						CompoundBasic compoundBasic = CompoundBasic.getInstance ();
						string newSysID = card [iCardSite];
						CardSysBean cardSysBean = (CardSysBean)cardSysManager.getBeanWithOutNet (newSysID);
						CompoundManage cpm = compound.GetComponent<CompoundManage> (); //获取合成管理类的实例
						if (compoundBasic.isCompound (cardSysBean, GlobalGame.cardMapvalues_OLD)) { //判断是否需要进行碎片合成
								bool isTureCompound = CompoundBasic.getInstance ().setManagerPara (cpm, cardSysBean);
								if (isTureCompound) {
										cpm.compoundOver = new CompoundOver (this.CompoundOver); 
										compound.SetActive (true);
										cpm.StartRun ();
								} else {
										CompoundOver (null);
								}
						} else {//不需要合成
								// Adding the card to the snapshot lets later isCompound checks in
								// this batch see it.
								GlobalGame.cardMapvalues_OLD.Add (CardBasic.getInstance ().gecardBeanBySys (cardSysBean, -(iCardSite - 1)));
								CompoundOver (cpm);
						}
				}
		
				/// <summary>
				/// Advances to the next card. A null argument, a failed setManagerPara or an id
				/// with no system bean ends the whole chain, so any remaining cards are skipped.
				/// Cards that need no compounding recurse straight into the next call, so the call
				/// depth grows with their number.
				/// </summary>
				public void CompoundOver (CompoundManage compoundManage)
				{ 
						iCardSite++;
						// End of chain: hides the compound view, clears the shared snapshot and
						// index, shows the page's active objects and starts the exp bar at most
						// once.
						if (compoundManage == null || card == null || iCardSite >= card.Count) { 
								compound.SetActive (false); 
								iCardSite = 0;
								GlobalGame.cardMapvalues_OLD = null; 
								isDeal = false;
								setActiveObj ();
								if (!isRunExp) { 
										isRunExp = true;
										transform.parent.FindChild ("exp").GetComponent<ScoreUpdateSlider> ().beginRun ();
								}
						} else { 
								CardSysManager cardSysManager = (CardSysManager)BeanManager.getManagerInstance (typeof(CardSysManager)); 
								CompoundBasic compoundBasic = CompoundBasic.getInstance ();
								string newSysID = card [iCardSite];
								if (StringDeal.isNull (newSysID) || cardSysManager.getBeanWithOutNet (newSysID) == null) {
										CompoundOver (null);
										return;
								}
								CardSysBean cardSysBean = (CardSysBean)cardSysManager.getBeanWithOutNet (newSysID);
								if (compoundBasic.isCompound (cardSysBean, GlobalGame.cardMapvalues_OLD)) { //判断是否需要进行碎片合成
										bool isTureCompound = CompoundBasic.getInstance ().setManagerPara (compoundManage, cardSysBean);
										if (isTureCompound) {
												compoundManage.compoundOver = new CompoundOver (this.CompoundOver); 
												compound.SetActive (true);
												compoundManage.StartRun ();
										} else {
												CompoundOver (null);
										}
								} else {

										// Here iCardSite is at least 1, so the second argument is
										// 0 or below; for the third card (iCardSite 2) it is -1.
										GlobalGame.cardMapvalues_OLD.Add (CardBasic.getInstance ().gecardBeanBySys (cardSysBean, -(iCardSite - 1)));
										CompoundOver (compoundManage);
								}
						}
				}
		 
				/// <summary>
				/// Fills the result labels and up to eight card slots under the sibling get_card;
				/// cards beyond the eighth are not shown.
				/// </summary>
				private void drawUI ()
				{  
						if (card.Count <= 0) {
								((UILabel)gameObject.transform.parent.transform.
								 FindChild ("l_card").GetComponent (typeof(UILabel))).text = "未获得卡牌";
						}
						UserBean userBean = (UserBean)BeanManager.getManagerInstance ("UserBeanManager").getBeanWithOutNet (GlobalGame.sUID);
						((UILabel)gameObject.transform.parent.transform.
						 FindChild ("exp").FindChild ("l_lv").GetComponent (typeof(UILabel))).text = userBean.OpiLevel + "";
						
						// The name and result labels are found by name across the whole scene,
						// while the exp and money labels are children of this page's exp object.
						GameObject l_name_obj = GameObject.Find ("min_name");
						GameObject l_exp_obj = transform.parent.FindChild ("exp").FindChild ("get_exp_num").gameObject;
						GameObject l_money_obj = transform.parent.FindChild ("exp").FindChild ("get_money_num").gameObject;
						GameObject l_ok_obj = GameObject.Find ("l_win");
						for (int i=0; i<8; i++) {
								//设置八个人头像
								if (i < card.Count) {
										gameObject.transform.parent.FindChild ("get_card").GetChild (i).active = true;
										gameObject.transform.parent.FindChild ("get_card").GetChild (i).GetComponent<AutoAddCardPrefab> ().sCardSysID = card [i];
										GameObject cardSlot = gameObject.transform.parent.FindChild ("get_card").GetChild (i).gameObject;
										
										// Each label and tk2d sprite of the card head is set to
										// alpha 0 before the slot animation plays; Spritexx is
										// touched only when it is present and active.
										cardSlot.transform.FindChild ("playerimg(Clone)").gameObject.transform.
												FindChild ("l_xx").GetComponent<UILabel> ().color = new Color (1, 1, 1, 0);
										cardSlot.transform.FindChild ("playerimg(Clone)").gameObject.transform.
												FindChild ("Label").GetComponent<UILabel> ().color = new Color (1, 1, 1, 0);

										cardSlot.transform.FindChild ("playerimg(Clone)").gameObject.transform.
												FindChild ("Spritehead").FindChild ("headsprite(Clone)").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
										cardSlot.transform.FindChild ("playerimg(Clone)").gameObject.transform.
												FindChild ("Spriteback").FindChild ("headsprite(Clone)").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
										if (cardSlot.transform.FindChild ("playerimg(Clone)").gameObject.transform.
												FindChild ("Spritexx").gameObject != null && cardSlot.transform.FindChild ("playerimg(Clone)").gameObject.transform.
												FindChild ("Spritexx").gameObject.active) {
												cardSlot.transform.FindChild ("playerimg(Clone)").gameObject.transform.
														FindChild ("Spritexx").FindChild ("headsprite(Clone)").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
										}
										cardSlot.transform.FindChild ("playerimg(Clone)").gameObject.transform.
												FindChild ("Spriteybk").FindChild ("headsprite(Clone)").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
						                       
										gameObject.transform.parent.FindChild ("get_card").GetChild (i).gameObject.animation.Play ();
										CardSysBean syscard = (CardSysBean)BeanManager.getManagerInstance ("CardSysManager").getBean (card [i]);
										((UILabel)gameObject.transform.parent.FindChild ("get_card").GetChild (i).FindChild ("l_name").GetComponent (typeof(UILabel))).text = syscard.OpsCardName;
								} else {
										// Slots with no card are deactivated on every draw.
										gameObject.transform.parent.FindChild ("get_card").GetChild (i).active = false;
								}
						}
						l_money_obj.GetComponent<UILabel> ().text = "" + getMoney;
						//设置大局里小局人名
						if (state.Equals ("win")) {
								if (UserEndlessSessionBasic.getInstance ().isEndLessSmallSession (sSmallSessionID)) { 
										l_name_obj.GetComponent<UILabel> ().text = "勇闯天梯赛";
										l_ok_obj.GetComponent<UILabel> ().text = "恭喜通关";
										l_exp_obj.GetComponent<UILabel> ().text = "" + getScore;
								} else {
										l_name_obj.GetComponent<UILabel> ().text = "战胜" + sSmallSessionName;
										l_ok_obj.GetComponent<UILabel> ().text = "胜利";
										l_exp_obj.GetComponent<UILabel> ().text = "" + getScore;
								}
						} else if (state.Equals ("fail")) {
								if (UserEndlessSessionBasic.getInstance ().isEndLessBigSession (sBigSessionID)) {
										l_exp_obj.GetComponent<UILabel> ().text = "" + getScore;
								} else {
										l_exp_obj.GetComponent<UILabel> ().text = "0";
								}
								if (UserEndlessSessionBasic.getInstance ().isEndLessSmallSession (sSmallSessionID)) {
										// For an endless small session, the loopsmnum parameter
										// gives the floor reached.
										l_name_obj.GetComponent<UILabel> ().text = "勇闯天梯赛达到" + loopsmnum + "层";
										l_ok_obj.GetComponent<UILabel> ().text = "成功挑战";
								} else {
										l_name_obj.GetComponent<UILabel> ().text = "不敌" + sSmallSessionName;
										l_ok_obj.GetComponent<UILabel> ().text = "失败";
								}
						} else if (state.Equals ("stop")) {
								if (UserEndlessSessionBasic.getInstance ().isEndLessBigSession (sBigSessionID)) {
										l_exp_obj.GetComponent<UILabel> ().text = "" + getScore;
								} else {
										l_exp_obj.GetComponent<UILabel> ().text = "0";
								}
								l_name_obj.GetComponent<UILabel> ().text = "不敌" + sSmallSessionName;
								l_ok_obj.GetComponent<UILabel> ().text = "失败";
						}
				} 
		}  
}
