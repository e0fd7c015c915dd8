/*
 * Animates the experience bar after a match and saves the gained score to the user record. A
 * caller invokes beginRun, which makes init do three things: work out where the bar starts, store
 * the new score or level, and split the gain into equal ticks. Update then adds one tick every
 * sixth frame until the tick count is used up. If the bar reaches 1, the leftover points are
 * passed on as the iAddScore parameter and the level-up page is shown. Otherwise the confirm
 * button is shown and made clickable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
		public class ScoreUpdateSlider:MyButtonBasicProcess
		{
				/// <summary>
				/// Points to add in this run, read from the iAddScore or getScore parameter; zero
				/// means the bar does not move.
				/// </summary>
				public int iAddScore;
				/// <summary>
				/// Bar fraction added per tick, set by init to the gained fraction divided by
				/// iAllUpdateNums.
				/// </summary>
				public float fStepNums = 0.2f;
				/// <summary>
				/// Size of the final tick; Update uses it only on the last tick and only when it is
				/// positive.
				/// </summary>
				public float fLastStepNums = 0;
				public float fStart = 0;
				public UISlider uiSlider;
				public GameObject[] upLevelPage;
				public bool isStop = false;
				private bool isBeginRun = false;
				/// <summary>
				/// Fraction where the bar stops: 1 on a level-up, otherwise fStart plus the gained
				/// fraction.
				/// </summary>
				public float fEnd = 0;
				private int iLength = 100;
				/// <summary>
				/// Frame countdown; Update acts when it drops below zero and then resets it to 5,
				/// so there is one tick every six frames.
				/// </summary>
				private int istep = 5;
				/// <summary>
				/// Number of ticks; init may raise it by one in place, so it also counts an extra
				/// last tick.
				/// </summary>
				public int iAllUpdateNums = 20;
				/// <summary>
				/// Points left over after reaching the next level, handed to the level-up page.
				/// </summary>
				private int iNextAddScore = 0;
				private int ihasUpdateNums = 0;
	
				public ScoreUpdateSlider ()
				{
				}
	
				// Use this for initialization
				void Start ()
				{
						if (buttonPara != null && !StringDeal.isNull (buttonPara.getPara ("getScore") + string.Empty)) {
								iAddScore = int.Parse (buttonPara.getPara ("getScore") + string.Empty);
						}
						base.Start ();
				}
	
				/// <summary>
				/// The iAddScore parameter takes precedence over getScore, so a page opened with
				/// the leftover value animates only that remainder. If the run has already begun,
				/// init restarts it with the new amount.
				/// </summary>
				void OnEnable ()
				{
						if (buttonPara != null) {
								string myiAddScore = buttonPara.getPara ("iAddScore") + string.Empty;
								if (!StringDeal.isNull (myiAddScore)) {
										iAddScore = int.Parse (myiAddScore);
								} else { 
										myiAddScore = buttonPara.getPara ("getScore") + string.Empty;
										if (!StringDeal.isNull (myiAddScore)) {
												iAddScore = int.Parse (myiAddScore);
										}
 
								}
						}
						if (isBeginRun) { 
								init (0);
						}
				}
	
				/// <summary>
				/// Update stays idle until isBeginRun is set, so init always runs before the first
				/// tick.
				/// </summary>
				public void beginRun ()
				{ 
						init (0);
						isBeginRun = true;
				}
	
				public void init (int imyAddScore)
				{
		
						// Nothing to add, so the bar stays still and the confirm button is enabled
						// at once.
						if (iAddScore == 0) {
								isStop = true;
								setActiveObj ();
								transform.parent.FindChild ("button_qd").GetComponent<fightwinBtn> ().canClick = true;
						} else { 
								gameObject.GetComponent<UiSoundEffect> ().soundgo ("expgo_s", 1);  
								isStop = false;
						}
				    	
						UserBean bean = (UserBean)BeanManager.getManagerInstance (typeof(UserBeanManager)).getBeanWithOutNet (GlobalGame.sUID);
		
						int iLevel = bean.OpiLevel;
						int iScore = bean.OpiScore;
						int iLevelScore = UserBeanBasic.getInstance ().getLevelScore (iLevel + 1);
						int iBeginScore= UserBeanBasic.getInstance ().getLevelScore (iLevel);
						// Progress within the current level. For example, a level start of 100, a
						// next level of 200 and a score of 150 give 0.5.
						fStart = ((float)(iScore - iBeginScore)) / ((float)(iLevelScore - iBeginScore));
						uiSlider.sliderValue = fStart;
			
						// Level-up case: the bar runs only to the threshold and the stored score
						// is capped there. With the numbers above and 80 added, 50 points fill the
						// bar in 20 ticks of 0.025, and 30 remain in iNextAddScore.
						if (iScore + iAddScore >= iLevelScore) {  
				
								iLength = iLevelScore - iScore;
								bean.OpiLevel = bean.OpiLevel + 1;
								bean.OpiScore = iLevelScore; 
								BeanManager.getManagerInstance (typeof(UserBeanManager)).putBeanDbByFresh (bean);
				
				
								int ilength = iScore - iBeginScore;
								fStepNums = ((float)(iLevelScore - iScore) / ((float)(iLevelScore - iBeginScore))) / (float)iAllUpdateNums;
				  
								iNextAddScore = iAddScore - (iLevelScore - iScore); 
								fEnd = 1; 
								// One extra tick is counted, and it reuses fStepNums as its size.
								iAllUpdateNums = iAllUpdateNums + 1;
								fLastStepNums = fStepNums;
						} else {
				    
								// No level-up: the whole gain is stored, and the bar stops at
								// fStart plus the gained fraction.
								bean.OpiScore = iScore + iAddScore;
				
								BeanManager.getManagerInstance (typeof(UserBeanManager)).putBeanDbByFresh (bean);
								int iLength = iScore - iBeginScore;
								fStepNums = (((float)iAddScore) / ((float)(iLevelScore - iBeginScore))) / (float)iAllUpdateNums;
								fEnd = fStart + ((float)iAddScore) / ((float)(iLevelScore - iBeginScore));
				  
								// When float rounding leaves the steps short of the gained
								// fraction, an extra tick is added and fLastStepNums is taken from
								// the difference.
								if (fStepNums * iAllUpdateNums < (((float)iAddScore) / ((float)(iLevelScore - iBeginScore)))) {
										iAllUpdateNums = iAllUpdateNums + 1;
										fLastStepNums = (((float)iAddScore) / ((float)(iLevelScore - iBeginScore))) - fStepNums * iAllUpdateNums;
								} else {
										fLastStepNums = 0;
								}
								iNextAddScore = 0;
						}
				}
	
				void Update ()
				{
						if (!isBeginRun)
								return;
						if (isStop)
								return; 
						istep--;
						if (istep < 0) {
								istep = 5;
								// All ticks are done: stop, then choose between the level-up page
								// and the confirm button by whether the bar is full.
								if (ihasUpdateNums > iAllUpdateNums) {
										isStop = true;
										ihasUpdateNums = 0;
										if (uiSlider.sliderValue >= 1) {
												//处理升级
												gameObject.GetComponent<UiSoundEffect> ().SoundStop();
												// Rebuilds the outgoing parameters from this page's
												// own, dropping any old iAddScore and appending the
												// leftover points in the slot reserved by count + 1.
												Hashtable hb = buttonPara.getParaTable ();
												int count = hb.Count;
												sParaKey = new string[count + 1];
												ParaValue = new string[count + 1];
												IEnumerator e = hb.Keys.GetEnumerator ();
												int i = 0;
												while (e.MoveNext()) {
														string key = e.Current + string.Empty;
														string value = hb [key] + string.Empty;
														if (key.Equals ("iAddScore")) {
														} else {
																sParaKey [i] = key;
																ParaValue [i] = value;
																i++;
														}
												}
												sParaKey [i] = "iAddScore";
												ParaValue [i] = iNextAddScore + string.Empty;
												i++;
												// Hides the page that holds this bar and shows the
												// level-up page.
												ActiveGameObject = upLevelPage; 
												UnActiveGameObject = new GameObject[] {transform.parent.gameObject};
												setUnActiveObj ();
												setActiveObj ();
										} else {
												ActiveGameObject = new GameObject[] {transform.parent.FindChild ("button_qd").gameObject};
												setActiveObj ();
												transform.parent.FindChild ("button_qd").GetComponent<fightwinBtn> ().canClick = true;
										}
								} else { 
										gameObject.GetComponent<UiSoundEffect> ().SoundStop();
										ihasUpdateNums++;
										// Only the last tick may use fLastStepNums, and no tick
										// adds anything once the bar has reached fEnd.
										if (ihasUpdateNums == iAllUpdateNums && fLastStepNums > 0) {
												//最后一次增加
												if (uiSlider.sliderValue < fEnd) {
														uiSlider.sliderValue += fLastStepNums; 
												}
										} else {
												if (uiSlider.sliderValue < fEnd) {
														uiSlider.sliderValue += fStepNums; 
												}
										}
								}
						}
		
				}
		}
}
