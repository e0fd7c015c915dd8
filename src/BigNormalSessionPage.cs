/*
 * Drives a paged map screen of big sessions. Once the user session is available, Update loads the
 * big-session list in ascending order, and showNormalPage fills the pages named normal0, normal1
 * and so on, five maps per page, with star counts, friend heads and button parameters. A finished
 * download signalled through QQDLThread sets needFresh so the next Update redraws, and entering
 * the page sets freshStar so the star labels are refreshed. When an OpenNewSession parameter
 * arrives, Update plays an unlock sequence for the user's current big session over many frames,
 * filling a connecting line slider or springing the panel to the right page, then hands the lock
 * objects to playsuoanim.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
		public class BigNormalSessionPage : FunctionBasic
		{

				public UIDraggableCamera listcamera;
				public GameObject[] UnActiveGameObject = null;
				public GameObject[] ActiveGameObject = null;
				public GameObject[] ActiveAnim = null;
				public GameObject[] UnActiveAnim = null;
				public GameObject[] bigMapActive = null;
				public UITable table;
				public int maxNum;
				public String sSessionType = String.Empty;
				private List<Bean> bigSessionList;
				private Bean userSession;
				private bool isInit = false;
				/// <summary>
				/// Set on entry and consumed by the next Update, which calls FreshStar once and
				/// clears it.
				/// </summary>
				private bool freshStar = false;
				
				/// <summary>
				/// Non-empty while an unlock sequence is pending; Update empties it when the
				/// sequence finishes.
				/// </summary>
				private String OpenNewSession = String.Empty;
				public GameObject normalParent = null;
				
				public InitPoint initPoint = null;
				
				/// <summary>
				/// drawSlider, Opensuo and zz hold the line slider, lock object and overlay of the
				/// session being unlocked, carried between frames of the sequence in Update.
				/// </summary>
				private UISlider drawSlider = null;
				private GameObject Opensuo = null;
				private GameObject zz = null;
				
				/// <summary>
				/// True once the unlock sequence has found and reset its objects, so that setup
				/// runs only on the first pass.
				/// </summary>
				private bool isGetData = false;
				/// <summary>
				/// Frame countdown: the unlock sequence advances only when this reaches zero, that
				/// is on every third Update (3 → 2 → 1 → 0), and it is then reset to 3.
				/// </summary>
				private int isUpdate = 3;

				/// <summary>
				/// Set by SpriteFresh from the download callback; Update reloads the list, redraws
				/// and clears it on its next call.
				/// </summary>
				private bool needFresh = false;

				private void Start ()
				{
						base.Start();
						freshStar = false;
				}
				/*
	处理界面跳转前自定义的方法，包括界面取值，跳转校验
	1、派发界面，涉及到修改界面展示数据源--定义在界面上
 */
				public override String dosthbeforeenter ()
				{
						freshStar = true;
						// Concatenating with an empty string turns a missing (null) parameter into
						// an empty string, which Update treats as no pending unlock.
						OpenNewSession = ""+ buttonPara.getPara ("OpenNewSession");
						return String.Empty;
				}
				
				public void OnEnable ()
				{		
						// Subscribed on enable and removed in dosthbeforeexit; removing with a new
						// delegate instance works because delegates compare equal by target and
						// method.
						QQDLThread.downAllOverDele += new DownAllOverDele (SpriteFresh);
						base.OnEnable ();
				}
				/*
	处理界面跳转前自定义的方法
	1、派发界面，涉及到修改界面展示数据源--不定义在界面上
	*/
			public override void dosthbeforeexit(){
				QQDLThread.downAllOverDele -= new DownAllOverDele (SpriteFresh);
			}
				/*
	界面跳转前，由界面提供的取值数组
	1、甚至于根据跳转目标，提供不同的取值--定义在界面上
 */
				public override Hashtable getAllData ()
				{
						// Returns one entry keyed by GlobalGame.sUID naming userSession and
						// UserSessionManager; userSession is not assigned in this class, and
						// Update draws nothing until it is non-null.
						Hashtable hashtable = new Hashtable (5);
						TempData<String[]> o = new TempData<String[]> (true);
						o.setTValue (new String[] {
								"userSession",
								"UserSessionManager"
						});
						hashtable.Add (GlobalGame.sUID, o);
						return hashtable;
				}
				
				
				private void Update ()
				{
						// The first draw waits until userSession is available, then runs only once
						// because isInit stays true.
						if (!isInit) {
								if (userSession != null) {
										isInit = true;
										
										bigSessionList = ((BigSessionManager)BeanManager.getManagerInstance ("BigSessionManager")).getAllBigSessionList (sSessionType, OrderType.Asc);
										
										showNormalPage ();
								}
						}
						// A redraw requested by SpriteFresh is done here, on the next frame,
						// rather than inside the download callback.
						if (needFresh) {
								needFresh = false;

								bigSessionList = ((BigSessionManager)BeanManager.getManagerInstance ("BigSessionManager")).getAllBigSessionList (sSessionType, OrderType.Asc);

								showNormalPage ();
						}
						if (freshStar) {
								freshStar = false;
								FreshStar ();
						}

						if (!StringDeal.isNull (OpenNewSession)) {
								if (userSession != null) {

										/*
										* 初始化界面效果，平移回初始位置，动画初始化
										*/
										this.isUpdate--;
										if (this.isUpdate <= 0) {
												this.isUpdate = 3;
												// Maps are grouped five per page: id 1–5 uses
												// normal0, 6–10 uses normal1, anything higher uses
												// normal2; for example, id 7 goes to normal1.
												// int.Parse throws if the id is not numeric.
												string uopenId = ((UserSession)userSession).OpsBigSessionID;
												Transform child = normalParent.transform.FindChild ("normal0");
												if (int.Parse (uopenId) <= 5) {
														child = normalParent.transform.FindChild ("normal0");
												} else if (int.Parse (uopenId) <= 10) {
														child = normalParent.transform.FindChild ("normal1");
												} else {
														child = normalParent.transform.FindChild ("normal2");
												}

												// On the first pass the sequence shows the previous
												// map's star label, names the new map's overlay,
												// hides the new map and its overlay, remembers its
												// lock and resets the line from the previous map to
												// empty.
												if (!isGetData) {

														isGetData = true;
							
														BigSessionBean preBigMap = (BigSessionBean)BeanManager.getManagerInstance (typeof(BigSessionManager)).getBeanWithOutNet (""+(int.Parse (uopenId) - 1));
														Bean thisBigMap = BeanManager.getManagerInstance (typeof(BigSessionManager)).getBeanWithOutNet (""+int.Parse (uopenId));
														if (preBigMap != null && child.FindChild ("btn-map" + (int.Parse (uopenId) - 1) + "_dd") != null) {
														
														// Three stars per small session, so a big session
														// with 4 small sessions shows for example 7/12. The
														// [eae77c]...[-] wrapper is NGUI colour markup.
														int totalStar = preBigMap.Opsmallsessiontable.Count * 3;
														int userStar = ((SessionScoreManager)BeanManager.getManagerInstance ("SessionScoreManager")).getBigSessionTotalStar (preBigMap.getKey ());
														string starInfo = "[eae77c]" + userStar + "/" + totalStar + "[-]";

														child.FindChild ("btn-map" + (int.Parse (uopenId) - 1) + "_dd").FindChild ("dd").FindChild ("Labelddxing").GetComponent<UILabel> ().text = starInfo;

														//不可用，是为了配合自动播放的动作，绝对化可以移动，最后还得active=true啊
														child.FindChild ("btn-map" + (int.Parse (uopenId) - 1) + "_dd").FindChild ("zz").gameObject.SetActive (false);
														child.FindChild ("btn-map" + (int.Parse (uopenId) - 1) + "_dd").FindChild ("dd").gameObject.SetActive (true);
														}
														if (thisBigMap != null) {
																child.FindChild ("btn-map" + uopenId + "_dd").FindChild ("zz").FindChild ("Labelzz").GetComponent<UILabel> ().text = ((BigSessionBean)thisBigMap).OpsName;
														}

														if (child.FindChild ("btn-map" + uopenId + "_dd") != null) {

																zz = child.FindChild ("btn-map" + uopenId + "_dd").FindChild ("zz").gameObject;

																zz.SetActive (false);

																child.FindChild ("map" + uopenId).gameObject.SetActive (false);

																Opensuo = child.FindChild ("zxian1AndSuo").FindChild ("suo" + uopenId).gameObject;

																if (child.FindChild ("zxian2").FindChild ("line" + (int.Parse (uopenId) - 1)) != null) {
																		drawSlider = child.FindChild ("zxian2").FindChild ("line" + (int.Parse (uopenId) - 1)).GetComponent<UISlider> ();
																		drawSlider.sliderValue = 0;
																}
														}
														
												}

												// For the first map on a page (ids 1, 6, 11, ...) no
												// line is animated. Instead the scroll panel springs
												// to that page's offset (0, -640 or -1280) and
												// afterSliderPanel runs straight away.
												if (int.Parse (uopenId) % 5 == 1) {
														
														if (int.Parse (uopenId) <= 5) {

																SpringPanel.Begin (normalParent.transform.parent.gameObject, Vector3.zero, 8).onFinished = initPoint.OnCenterFinished;

														} else if (int.Parse (uopenId) <= 10) {
																SpringPanel.Begin (normalParent.transform.parent.gameObject, new Vector3 (-640, 0, 0), 8).onFinished = initPoint.OnCenterFinished;
														} else {
																SpringPanel.Begin (normalParent.transform.parent.gameObject, new Vector3 (-1280f, 0, 0), 8).onFinished = initPoint.OnCenterFinished;
														}

														// Clearing OpenNewSession ends the sequence, and
														// isGetData and drawSlider are reset so that a later
														// unlock starts with fresh setup.
														isGetData = false;
														
														OpenNewSession = string.Empty;	

														drawSlider = null;

														afterSliderPanel ();

												} else {

														// For other maps the line fills by 0.05 per pass, so
														// about twenty passes are needed, roughly sixty
														// frames at one pass every three frames. The full
														// check comes before the increment, so completion is
														// seen on the pass after the value reaches 1.
														if (drawSlider != null) {
																
																//触发执行最后动作
																if (drawSlider.sliderValue >= 1) {
																		
																		isGetData = false;

																		OpenNewSession = string.Empty;	

																		drawSlider = null;

																		// Reveals the map and hands the overlay and lock to
																		// the playsuoanim on the page's zxian1AndSuo, with
																		// suo_isback set.
																		child.FindChild ("map" + uopenId).gameObject.SetActive (true);

																		playsuoanim scriptanim = child.FindChild ("zxian1AndSuo").GetComponent<playsuoanim> ();

																		scriptanim.zz = zz;

																		scriptanim.suoother = Opensuo;

																		scriptanim.suo_isback = true;

																} else {
																		drawSlider.sliderValue += 0.05f;
																}
												
														}
												}
										}
								}
						}
				}

				private void afterSliderPanel ()
				{
						// Unlike the line path, this looks up zxian1AndSuo directly under this
						// object rather than under a normalN page.
						playsuoanim scriptanim = gameObject.transform.FindChild ("zxian1AndSuo").GetComponent<playsuoanim> ();
						scriptanim.zz = zz;
						scriptanim.suoother = Opensuo;
						scriptanim.suo_isback = true;
				}





				private void FreshStar ()
				{ 
						if (bigSessionList == null) {
								return;
						}

						string uopenId = string.Empty;

						if (userSession != null) {
								uopenId = ((UserSession)userSession).OpsBigSessionID;
						}

						int len = bigSessionList.Count;
						BigSessionBean map = null;

						// Refreshes star labels and shows maps in order, up to and including the
						// first map whose numeric key is at least the user's OpsBigSessionID; an
						// empty or "0" id stops after the first non-endless map. For example, id 4
						// with keys 1..10 updates keys 1 to 4.
						for (int i = 0; i < len; i++) {
								map = (BigSessionBean)bigSessionList [i];
								// Endless big sessions are skipped, but they still count in i, so
								// page and button names follow the position in the full list.
								if (UserEndlessSessionBasic.getInstance ().isEndLessBigSession (map.getKey ())) {
										continue;
								}
								// i / 5 picks the page and i + 1 the map number: i = 6 gives
								// normal1 and btn-map7_dd.
								int index = i / 5;
								Transform child = normalParent.transform.FindChild ("normal" + index);

								int totalStar = map.Opsmallsessiontable.Count * 3;
								
								int userStar = ((SessionScoreManager)BeanManager.getManagerInstance ("SessionScoreManager")).getBigSessionTotalStar (map.getKey ());
								
								string starInfo = "[eae77c]" + userStar + "/" + totalStar + "[-]";
								
								child.FindChild ("btn-map" + (i + 1) + "_dd").FindChild ("dd").FindChild ("Labelddxing").GetComponent<UILabel> ().text = starInfo;
				
								child.FindChild ("map" + (i + 1)).gameObject.SetActive (true);
				
				
								if (StringDeal.isNull (userSession.getKey ()) || StringDeal.isNull (((UserSession)userSession).OpsBigSessionID) || "0".Equals (((UserSession)userSession).OpsBigSessionID) 
										|| int.Parse (((UserSession)userSession).OpsBigSessionID) <= int.Parse (map.getKey ())) {
										break;
								}
								
								
				
						}
		 
				}

		
		
		public void SpriteFresh ()
		{
			
			// Only sets a flag; the redraw itself happens in Update.
			needFresh = true;
			
		}



				private void showNormalPage ()
				{
						
						if (bigSessionList == null) {
								return;
						}

						string uopenId = string.Empty;

						if (userSession != null) {
								uopenId = ((UserSession)userSession).OpsBigSessionID;
						}

						int len = bigSessionList.Count;

						BigSessionBean map = null;

						MapButtonGo script = null;
						
						//session 动画处理
						for (int i = 0; i < len; i++) {
								
								int index = i / 5;
							
								Transform child = normalParent.transform.FindChild ("normal" + index);
								
								map = (BigSessionBean)bigSessionList [i];
						
								// Friend records for this big session, most recently changed
								// first, so list[0] is the friend whose head is shown.
								List<Bean> list = BeanManager.getManagerInstance ("SessionFightUserManager").getListFromCollection ("OpdChangeDataTime", OrderType.Desc, 
										new string[] {"sBigSessionID"}, new string[] {
										map.getKey ()
								});
						
								if (list != null && list.Count > 0) {
					
										Vector3 closefinalposition = child.FindChild ("zxian1AndSuo").FindChild ("suo" + (i + 1)).position;

										GameObject mapheadobj = null;
					
										GameObject mapobj = null;
					
										// The head and list objects are created once per map and
										// named, so this FindChild check finds and reuses them on
										// later redraws.
										if (child.FindChild ("btn-map" + (i + 1) + "_dd").FindChild ("map-f-head") == null) {
						
												mapheadobj = (GameObject)Instantiate (ResOldBeanBasic.getAsset ("ui_res/ui/map-f-head"));
												mapheadobj.transform.parent = child.FindChild ("btn-map" + (i + 1) + "_dd");
						
												mapheadobj.name="map-f-head";
						
												// Placed at the lock's world position, then shifted
												// 50 units left in local space.
												mapheadobj.transform.position = closefinalposition;
						
												mapheadobj.transform.localPosition = new Vector3 (mapheadobj.transform.localPosition.x - 50, mapheadobj.transform.localPosition.y, mapheadobj.transform.localPosition.z);
												mapheadobj.transform.localScale = Vector3.one;
						
												mapheadobj.transform.FindChild ("list-qqfriend-map").FindChild ("Button").FindChild ("l_name").gameObject.SetActive (false);
						
												mapobj = (GameObject)Instantiate (ResOldBeanBasic.getAsset ("ui_res/ui/map-f-list"));
												mapobj.transform.parent = child.FindChild ("btn-map" + (i + 1) + "_dd");
												
												mapobj.name="map-f-list";
												mapobj.transform.position = child.position;
												mapobj.transform.localPosition = new Vector3 (mapobj.transform.localPosition.x, mapobj.transform.localPosition.y, -5);
												mapobj.transform.localScale = Vector3.one;	
						
												mapobj.transform.FindChild ("friend-list").FindChild ("UIGrid").GetComponent<QQFriendMapListShow> ().sBigSessionID = map.getKey ();
						
												mapobj.transform.FindChild ("friend-list").FindChild ("UIGrid").GetComponent<QQFriendMapListShow> ().ActiveGameObject = bigMapActive;
										} else {
												mapheadobj = child.FindChild ("btn-map" + (i + 1) + "_dd").FindChild ("map-f-head").gameObject;
												mapobj = child.FindChild ("btn-map" + (i + 1) + "_dd").FindChild ("map-f-list").gameObject;
										}

										Texture2D theQQSprite = new Texture2D (100, 100);

										// Avatar bytes come from GlobalGame.QQSpriteTable, keyed
										// by the friend's OpsSubno. Without an entry, or if
										// LoadImage fails, the head keeps its existing sprite.
										if (GlobalGame.QQSpriteTable.ContainsKey (((SessionFightUser)list [0]).OpsSubno)) {
												byte[] bufferSprite = (byte[])GlobalGame.QQSpriteTable [((SessionFightUser)list [0]).OpsSubno];
												if (theQQSprite.LoadImage (bufferSprite)) {
														// Images of width 8, or with a zero dimension, are
														// not used.
														if (theQQSprite.width != 8 && theQQSprite.width != 0 && theQQSprite.height != 0) {
													
																Sprite mysprite = Sprite.Create (theQQSprite, new Rect (0, 0, theQQSprite.width, theQQSprite.height), new Vector2 (0.5f, 0.5f));
													
																float examX = 45;
																float examY = 45;
																float examZ = 1;
													
																// The scale is inversely proportional to the texture
																// size, so the avatar keeps the same displayed size:
																// a 100 px texture gives 45, a 50 px texture gives
																// 90.
																mapheadobj.transform.FindChild ("list-qqfriend-map").FindChild ("panel").FindChild ("Sprite (frame_light1)").localScale = new Vector3 (examX * (100f / theQQSprite.width), examY * (100f / theQQSprite.height), examZ);
													
																mapheadobj.transform.FindChild ("list-qqfriend-map").FindChild ("panel").FindChild ("Sprite (frame_light1)").GetComponent<SpriteRenderer> ().sprite = mysprite;
												
														}
												}
										}
					
						
										mapheadobj.transform.FindChild ("list-qqfriend-map").FindChild ("Button").GetComponent<MapQQfriendButton> ().isback = false;
										mapheadobj.transform.FindChild ("list-qqfriend-map").FindChild ("Button").GetComponent<MapQQfriendButton> ().iiActiveGameObject = new GameObject[] {
												mapobj,
												mapobj.transform.FindChild ("friend-list").gameObject
										};
					
										// The head button carries the friend record key and the
										// big session key, with "sBigSessionID" as its parameter
										// name.
										mapheadobj.transform.FindChild ("list-qqfriend-map").FindChild ("Button").GetComponent<MapQQfriendButton> ().ParaValue [0] = list [0].getKey ();
										mapheadobj.transform.FindChild ("list-qqfriend-map").FindChild ("Button").GetComponent<MapQQfriendButton> ().ParaValue [1] = map.getKey ();
										mapheadobj.transform.FindChild ("list-qqfriend-map").FindChild ("Button").GetComponent<MapQQfriendButton> ().str = "sBigSessionID";
										mapheadobj.transform.FindChild ("list-qqfriend-map").FindChild ("Button").GetComponent<MapQQfriendButton> ().ActiveGameObject = bigMapActive;
										
										if (mapheadobj.GetComponent<UIPanel> () != null) {
												GameObject.Destroy (mapheadobj.GetComponent<UIPanel> ());
										}
								}
						}


						//normal按钮处理
						for (int i = 0; i < len; i++) {
								map = (BigSessionBean)bigSessionList [i];
								
								// Endless big sessions are skipped here too, without shifting i.
								if (UserEndlessSessionBasic.getInstance ().isEndLessBigSession (map.getKey ())) {
										continue;
								} 
						
								int index = i / 5;
							
								Transform child = normalParent.transform.FindChild ("normal" + index);

								int totalStar = map.Opsmallsessiontable.Count * 3;
								
								int userStar = ((SessionScoreManager)BeanManager.getManagerInstance ("SessionScoreManager")).getBigSessionTotalStar (map.getKey ());
				
								string starInfo = "[eae77c]" + userStar + "/" + totalStar + "[-]";
				
								child.FindChild ("btn-map" + (i + 1) + "_dd").FindChild ("dd").FindChild ("Labelddxing").GetComponent<UILabel> ().text = starInfo;

								// Each map button carries the big session key and the session type
								// as its parameters.
								script = child.FindChild ("btn-map" + (i + 1)).GetComponent<MapButtonGo> ();
								script.sParaKey = new string[] {"sBigSessionID","sSessionType"};
								script.ParaValue = new string[] {map.getKey (),sSessionType};
								script.UnActiveGameObject = UnActiveGameObject;
								script.ActiveAnim = ActiveAnim;
								script.UnActiveAnim = UnActiveAnim;
				
								child.FindChild ("map" + (i + 1)).gameObject.SetActive (true);
				
								child.FindChild ("btn-map" + (i + 1) + "_dd").FindChild ("zz").FindChild ("Labelzz").GetComponent<UILabel> ().text = map.OpsName;
						
								child.FindChild ("btn-map" + (i + 1) + "_dd").FindChild ("dd").FindChild ("Labeldd").GetComponent<UILabel> ().text = map.OpsName;
								
								child.FindChild ("btn-map" + (i + 1)).gameObject.SetActive (true);
								child.FindChild ("btn-map" + (i + 1)).GetComponent<UIButtonScale> ().enabled = true;
								
				
				
								// The first map whose key is at least the user's current id (or
								// any map if the id is empty or "0") shows its zz overlay and ends
								// the loop, so later maps are left untouched; earlier maps show
								// dd.
								if (StringDeal.isNull (userSession.getKey ()) || StringDeal.isNull (((UserSession)userSession).OpsBigSessionID) || "0".Equals (((UserSession)userSession).OpsBigSessionID) 
										|| int.Parse (((UserSession)userSession).OpsBigSessionID) <= int.Parse (map.getKey ())) {
										child.FindChild ("btn-map" + (i + 1) + "_dd").FindChild ("zz").gameObject.SetActive (true);
										break;
								} else {
										child.FindChild ("btn-map" + (i + 1) + "_dd").FindChild ("dd").gameObject.SetActive (true);
										
										
										//进度条滑动记录值显示
										if(child.FindChild("zxian2").FindChild("line"+(i+1))==null){
												continue;
										}
										
										UISlider slider=child.FindChild("zxian2").FindChild("line"+(i+1)).GetComponent<UISlider>();
										if(slider!=null){
												// Maps before the current one show their outgoing
												// line as full.
												slider.sliderValue=1;
										}
										
										
				
								}
				
				
						}
						
						
				}

		}
}
