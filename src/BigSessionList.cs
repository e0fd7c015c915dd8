/*
 * Builds a scrolling list with one row per big session of type sSessionType, showing each name and
 * star count and wiring the row button with the session key. Start fetches the row prefab and the
 * ListAnim prefab, loading either one asynchronously through setmyobj if it is not ready. Update
 * builds the rows once both prefabs and userSession are present. dosthbeforeenter re-arms the
 * build for the next entry, and dosthbeforeexit destroys the rows. Except for the type "active",
 * the list stops at the user's current big session, which is marked with the ListAnim overlay.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;



namespace AssemblyCSharp
{
		public class BigSessionList : FunctionBasic
		{
				
				public UIDraggableCamera listcamera;
				public GameObject[] UnActiveGameObject = null;
				public GameObject[] ActiveGameObject = null;
				public GameObject[] ActiveAnim = null;
				public GameObject[] UnActiveAnim = null;
				public UITable table;
				public int maxNum;
				public String sRowPrefabName = String.Empty;
				public String sSessionType = String.Empty;
				private List<Bean> bigSessionList;
				
				private Bean userSession;	

				private bool isInit = false;

				public UnityEngine.Object prefabobj = null;
				public UnityEngine.Object prefabobjlistanim = null;

				private void Start ()
				{
						base.Start ();
						table = gameObject.transform.GetComponent<UITable>();
						// The tags 0 and 1 passed here come back in setmyobj, where they tell the
						// row prefab apart from the ListAnim prefab.
						ResOldBean prefab = ResOldBeanBasic.getInstance ().getprepareAsset (sRowPrefabName, setmyobj, 0);
						prefabobj = prefab.mainasset;
						if (prefabobj == null) {
								StartCoroutine (ResOldBeanBasic.getInstance ().getRes (prefab, setmyobj, 0));
						}
						ResOldBean prefablb = ResOldBeanBasic.getInstance ().getprepareAsset ("ui_res/ui/ListAnim", setmyobj, 1);
						prefabobjlistanim = prefablb.mainasset;
						
						if (prefabobjlistanim == null) {
								StartCoroutine (ResOldBeanBasic.getInstance ().getRes (prefablb, setmyobj, 1));
						}
				}

				public void setmyobj (UnityEngine.Object o, object i)
				{
						// The tag is turned into text and parsed, so a tag that is not an integer
						// throws; any value other than 1 is taken as the row prefab.
						if (int.Parse (i + string.Empty) == 1) {
								
								prefabobjlistanim = o;
						} else {
								prefabobj = o;
						}
				}
				/*
	OnEnable这个方法，比start在处理时机上靠前。
	但是只能放置api对表示的赋值处理，最好不要调用其他方法，否则容易达不到预想中的目的
 */
				public override String dosthbeforeenter ()
				{
						// Resetting isInit makes Update rebuild the rows on the next entry.
						isInit = false;
						return string.Empty;
				}
				
				public void OnEnable ()
				{
						base.OnEnable ();
				}
				/*
	处理界面跳转前自定义的方法
	1、派发界面，涉及到修改界面展示数据源--不定义在界面上
	*/
			public override void dosthbeforeexit(){
				// Object.Destroy takes effect at the end of the frame, so childCount and
				// GetChild(i) stay valid while this loop runs.
				int len = gameObject.transform.childCount;
				
				try {
						if (len > 0) {
								
								for (int i = 0; i < len; i ++) {
										
										
										GameObject.Destroy (gameObject.transform.GetChild (i).gameObject);
									
									
								}
								
						}
						
				} catch (Exception e) {
						Debug.LogWarning ("e=" + e);
				}
			}
				/*
	界面跳转前，由界面提供的取值数组
	1、甚至于根据跳转目标，提供不同的取值--定义在界面上
 */
				public override Hashtable getAllData ()
				{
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
						if (!isInit) {
								
								if (userSession != null) {
								
										// Waits for both prefabs, which may still be loading
										// through the coroutines started in Start.
										if (prefabobj != null && prefabobjlistanim != null) {
												
												isInit = true;
												bigSessionList = ((BigSessionManager)BeanManager.getManagerInstance ("BigSessionManager")).getAllBigSessionList (sSessionType);
										
												addRowObject ();

										} 
								}
						}
				}
				

				private void addRowObject ()
				{
						if (bigSessionList == null) {
								return;
						}

						try {
								
								// Clears the rows of a previous build; the destroyed children
								// remain until the end of the frame, alongside the new ones.
								int childLen = gameObject.transform.childCount;
								
								if (childLen > 0) {
										
										for (int i = 0; i < childLen; i ++) {
												
												
												GameObject.Destroy (gameObject.transform.GetChild (i).gameObject);
											
											
										}
										
								}
								
						} catch (Exception e) {
								Debug.LogWarning ("e=" + e);
						}
						
						int len = bigSessionList.Count;
						int showFlag = 0;
						BigSessionBean map = null;
					
						examplebutton script = null;

						for (int i = 0; i < len; i++) {
					
								map = (BigSessionBean)bigSessionList [i];
								
								GameObject newObj = (GameObject)Instantiate (prefabobj);
				 
								// Names are built from len - i, so with 3 sessions the rows get
								// the arguments 3, 2 and 1.
								newObj.name = "item" + T.getOrderStr(len - i);
						
								newObj.transform.parent = gameObject.transform;
								newObj.transform.FindChild ("Button").FindChild ("Label_name").GetComponent<UILabel> ().text = map.OpsName;
								// Three stars per small session, wrapped in NGUI colour markup.
								int totalStar = map.Opsmallsessiontable.Count * 3;
				
						int userStar = ((SessionScoreManager)BeanManager.getManagerInstance ("SessionScoreManager")).getBigSessionTotalStar (map.getKey ());
				
						string starInfo = "[eae77c]" + userStar + "/" + totalStar + "[-]";
				
				newObj.transform.FindChild ("Button").FindChild ("Label").GetComponent<UILabel> ().text = starInfo;
				
				 
				
								// Both the row and its button forward drags to listcamera so that
								// the list scrolls.
								newObj.transform.FindChild ("Button").GetComponent<UIDragCamera>().draggableCamera = listcamera;
				
								newObj.transform.GetComponent<UIDragCamera>().draggableCamera = listcamera;
								
								newObj.transform.localPosition = new Vector3 (0, 0, 0);
								newObj.transform.localScale = new Vector3 (1, 1, 1);
								newObj.SetActive (true);
						 
						
						
								script = newObj.transform.FindChild ("Button").GetComponent<examplebutton> ();
								script.sParaKey = new string[] {"sBigSessionID","sSessionType"};
								script.ParaValue = new string[] {map.getKey (),sSessionType};
								script.UnActiveGameObject=UnActiveGameObject;
								script.ActiveGameObject=ActiveGameObject;
								script.ActiveAnim=ActiveAnim;
								script.UnActiveAnim=UnActiveAnim;
						
								
								// For every type except "active", rows stop at the first session
								// whose key is at least the user's OpsBigSessionID, or at the
								// first row if the id is empty or "0". That row gets the ListAnim
								// overlay at z -2 and a type-specific background. For example, id
								// 3 with keys 1..10 gives three rows.
								if(!sSessionType.Equals("active")){
									
									if (StringDeal.isNull (userSession.getKey ()) || StringDeal.isNull (((UserSession)userSession).OpsBigSessionID) || "0".Equals (((UserSession)userSession).OpsBigSessionID) 
											|| int.Parse (((UserSession)userSession).OpsBigSessionID) <= int.Parse (map.getKey ())) {
										
										GameObject tmptt = (GameObject)Instantiate (prefabobjlistanim);
										
										tmptt.name = "olistanimnew";
										
										tmptt.transform.parent=newObj.transform;
										
										tmptt.transform.localPosition = new Vector3 (0, 0, -2);
										
										tmptt.transform.localScale = new Vector3 (1,1,1);
										
										if(sSessionType=="normal"){
											
											newObj.transform.FindChild ("Button").transform.FindChild ("Background").GetComponent<UISprite>().spriteName = "dib_ricss_1";
							
										}else{
											
											newObj.transform.FindChild ("Button").transform.FindChild ("Background").GetComponent<UISprite>().spriteName = "dib_huodss_1";
							
										}
							
						
										showFlag++;
										break;
									} 
									showFlag++;
								}
								
								
								
						}
		 
						
						// For "active", showFlag stays 0, so here it becomes the full count.
						if (showFlag == 0) {
								showFlag = len;
						}

						// More rows than maxNum unlocks scrolling past the head; otherwise it
						// stays locked, so maxNum 4 with 3 rows locks it.
						if (showFlag > maxNum) {
								listcamera.GetComponent<UIDraggableCamera> ().setIsLockingHead (false);
				
						} else {
				
								listcamera.GetComponent<UIDraggableCamera> ().setIsLockingHead (true);
							
						}

						// After the step above, showFlag is 0 only for an empty list, which hides
						// the camera.
						if (showFlag == 0) {
								listcamera.gameObject.SetActive (false);
						} else {
								listcamera.gameObject.SetActive (true);
						}
			 
						
						
						// Asks the UITable to lay out the new rows.
						table.repositionNow = true;
	 

				}
		}
}
