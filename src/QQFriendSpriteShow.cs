/*
 * Lists the items the logged-in player can still collect: one row for each QQFriendSpriteBean with
 * OpisGet 0, a target sub equal to the login uid, and a sender found in FriendManager. Start loads
 * the row prefab, and Update builds the rows once it is loaded and after dosthbeforeenter resets
 * isInit. dosthbeforeenter also registers fresh for QQFriendSpriteManager updates. fresh clears
 * the rows, shows a message when the updated bean has been received, and rebuilds. After each
 * build, the number of shown rows decides whether the list camera locks its head and whether it
 * stays active.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

namespace AssemblyCSharp
{
		public class QQFriendSpriteShow:FunctionBasic
		{
				public UIDraggableCamera listcamera;
				public GameObject[] UnActiveGameObject;
				public GameObject[] ActiveGameObject;
				public GameObject UITiledSpriteFriendList;
	
				public UITable table;
		
				public int maxLines;

				bool isInit;
				UnityEngine.Object prefabobj;
				private List<Texture2D> rowTextures = new List<Texture2D> ();
				
				private void destroyRowTextures ()
				{
						foreach (Texture2D t in rowTextures)
								UnityEngine.Object.Destroy (t);
						rowTextures.Clear ();
				}
				public string sRowPrefabName = string.Empty;
				
				void Start ()
				{
						base.Start ();
						table = gameObject.transform.GetComponent<UITable> ();
						ResOldBean bean = ResOldBeanBasic.getInstance ().getprepareAsset (sRowPrefabName, setmyobj, 0);
						prefabobj = bean.mainasset;
						if (prefabobj == null) {
								StartCoroutine (ResOldBeanBasic.getInstance ().getRes (bean, setmyobj, 0));
						}
				}
		
				void OnEnable ()
				{
						  
						base.OnEnable (); 
				
				}
				
				public void setmyobj (UnityEngine.Object o, object i)
				{
						prefabobj = o;
				}
		
				public override string dosthbeforeenter ()
				{
						BeanManager.RegistUpdateInfo ("AssemblyCSharp.QQFriendSpriteManager", fresh);
						isInit = false;
						// Returns the name of the tiled list object, where the companion map list
						// returns an empty string.
						return UITiledSpriteFriendList.name;
				}
		
				public override void dosthbeforeexit ()
				{
						BeanManager.RemoveUpdateInfo ("AssemblyCSharp.QQFriendSpriteManager", fresh);
						destroyRowTextures ();
						int childCount = this.gameObject.transform.childCount;
						try {
								if (childCount > 0) {
										for (int i = 0; i < childCount; i++) {  
												UnityEngine.Object.Destroy (this.gameObject.transform.GetChild (i).gameObject);
										}
								}
						} catch (Exception e) {
								Debug.LogWarning ("e=" + e.ToString ());
						}
				}
				
				void Update ()
				{
						if (!isInit && prefabobj != null) {
								isInit = true;
								// The first build sorts by OpiBeforeDay in descending order.
								List<Bean> list = BeanManager.getManagerInstance ("QQFriendSpriteManager").getListFromCollection ("OpiBeforeDay", OrderType.Desc, null, null);
								if (list != null) {
										addRowObject (list);
								}
						}
				}
				
				void addRowObject (List<Bean> list)
				{
						destroyRowTextures ();
						int childCount = this.gameObject.transform.childCount;
						try {
								if (childCount > 0) {
										for (int i = 0; i < childCount; i++) {  
												UnityEngine.Object.Destroy (this.gameObject.transform.GetChild (i).gameObject);
										}
								}
						} catch (Exception e) {
								Debug.LogWarning ("e=" + e.ToString ());
						}
		 
						int count = list.Count;
						QQFriendSpriteBean bean = null;
						MyDebug.Log ("friend", "friend list count:" + count);
				
						// Starts at the full count and drops by one for each bean that gets no
						// row. For example, 5 beans with 2 already received give 3.
						int showcount = count;
						for (int i=0; i<count; i++) {
								
								MyDebug.Log ("friend", "friend list index:" + i);
								bean = (QQFriendSpriteBean)list [i];
								
								Bean friend = ((FriendManager)BeanManager.getManagerInstance ("FriendManager")).getBeanWithSub (bean.opsMySub);
				
								// A bean gets a row only when it is not yet received, is addressed
								// to the login uid, and its sender exists in FriendManager with a
								// non-empty key.
								if (bean.OpisGet == 0 && bean.opsTSub.Equals (GlobalGame.QQLoginTable ["uid"]) && friend != null && friend.getKey()!=string.Empty) {

									
										GameObject newRow = (GameObject)UnityEngine.Object.Instantiate (prefabobj);
								
										string friendname = ((FriendBean)friend).opsName;
					
								MyDebug.Log ("friend", "friend list friendname:" + friendname);
					
										// Uses the position in the full list, not among shown
										// rows, so skipped beans leave gaps in the row names.
										newRow.name = "item" + T.getOrderStr (i + 1);
					
										newRow.transform.parent = gameObject.transform;
					
										newRow.transform.FindChild ("Button").FindChild ("l_name").GetComponent<UILabel> ().text = "" + friendname + "";
						
										newRow.transform.FindChild ("Button").GetComponent<UIDragCamera> ().draggableCamera = listcamera;
						

										// The row's prize button then receives this record's key
										// when clicked.
										QQFriendRec script = newRow.transform.FindChild ("Button_prize").GetComponent<QQFriendRec> ();
										script.sQQSpriteID = bean.getKey();
						
										newRow.transform.GetComponent<UIDragCamera> ().draggableCamera = listcamera;
										newRow.transform.localPosition = new Vector3 (0, 0, 0);
										newRow.transform.localScale = new Vector3 (1, 1, 1);
					
										newRow.SetActive (true);
					
					MyDebug.Log ("friend", "friend list tex:" + i);
								
										Texture2D tempTexture = new Texture2D (100, 100);
										rowTextures.Add (tempTexture);
					
										if (GlobalGame.QQSpriteTable.ContainsKey (bean.opsMySub)) {
												byte[] pngBytes = (byte[])GlobalGame.QQSpriteTable [bean.opsMySub];  					
												if (tempTexture.LoadImage (pngBytes)) {	
														if (tempTexture.width != 8 && tempTexture.width != 0 && tempTexture.height != 0) {
																Sprite sp = Sprite.Create (tempTexture, new Rect (0, 0, tempTexture.width, tempTexture.height), new Vector2 (0.5f, 0.5f));
							
																float sckae_x = 100; 
																float sckae_y = 100; 
																float sckae_z = 1; 
																// With Sprite.Create's default of 100 pixels per
																// unit, this scale makes the avatar span 100 local
																// units. A 50x50 image gets scale (200, 200, 1).
																newRow.transform.FindChild ("Sprite (frame_light1)").localScale = new Vector3 (sckae_x * (100f / tempTexture.width), sckae_y * (100f / tempTexture.height), sckae_z); 
																newRow.transform.FindChild ("Sprite (frame_light1)").GetComponent<SpriteRenderer> ().sprite = sp;
												}
										}
				
					
										}
								}else{
										showcount--;
									}
						}
						
						MyDebug.Log ("friend", "friend list maxLines:" + maxLines);
						// The head is unlocked only when the rows exceed maxLines. With maxLines
						// 4, five rows unlock it and four keep it locked.
						if (showcount > maxLines) {
								listcamera.GetComponent<UIDraggableCamera> ().setIsLockingHead (false);
						} else {
								listcamera.GetComponent<UIDraggableCamera> ().setIsLockingHead (true);
						}
						
						if(showcount==0){
						MyDebug.Log ("friend", "friend list showcount:" + showcount);
							// With no rows, the whole list camera is turned off until a later
							// build shows at least one row.
							listcamera.gameObject.SetActive(false);
						}else{
						MyDebug.Log ("friend", "friend list showcount:" + showcount);
							listcamera.gameObject.SetActive(true);
					}
					
						table.repositionNow = true;  
				}
		 
				
				/// <summary>
				/// Manager update callback. It removes the current rows, shows a message when the
				/// updated bean's OpisGet is above 0, and rebuilds the list from every
				/// QQFriendSpriteBean.
				/// </summary>
				void fresh (object bean)
				{
						int childCount = this.gameObject.transform.childCount;
						try {
								if (childCount > 0) {
										for (int i = 0; i < childCount; i++) {  
												UnityEngine.Object.Destroy (this.gameObject.transform.GetChild (i).gameObject);
										}
								}
						} catch (Exception e) {
								Debug.LogWarning ("e=" + e.ToString ());
						}

			if(((QQFriendSpriteBean)bean).OpisGet>0){
				GameObject.Find("ScenceMainCamera").GetComponent<Capacity>().GetCapacityName(gameObject.transform.parent.name,"领取成功");
			}

						// Unlike Update, this passes no sort field, only the descending order
						// type.
						List<Bean> list = BeanManager.getManagerInstance ("QQFriendSpriteManager").getListFromCollection (null, OrderType.Desc, null, null);
						if (list != null) {
								addRowObject (list);
						}
				}
		}
}
