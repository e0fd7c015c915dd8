/*
 * Builds up to four rows under this object, one for each SessionFightUser bean picked by big or
 * small session ID, and lays them out with the UIGrid. Start requests the row prefab. Update
 * builds the rows once that prefab is loaded, and builds them again whenever needFresh is set by
 * the QQDLThread download-complete delegate that OnEnable subscribes. Each build, and also
 * dosthbeforeexit, first destroys the textures and child rows of the previous build. Each row's
 * button gets the user's fields in ParaValue, and its avatar is made from PNG bytes in
 * GlobalGame.QQSpriteTable when an entry exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;

namespace AssemblyCSharp
{
		public class QQFriendMapListShow:FunctionBasic
		{
				public UIDraggableCamera listcamera;
				public GameObject[] UnActiveGameObject;
				public GameObject[] ActiveGameObject;
				public GameObject[] spriteOff;
				public GameObject[] getSprite;

				public GameObject UITiledSpriteFriendList;
				public string sBigSessionID = string.Empty;
				public string sSmallSessionID = string.Empty;
	
				public UITable table;
		
				public int maxLines;
		
		public List<SessionFightUser> mapFriendTableList;
		
		
				Hashtable MapFriendTable = new Hashtable ();

				/// <summary>
				/// False until the first build after entering. dosthbeforeenter resets it so that
				/// the next Update with a loaded prefab rebuilds the rows.
				/// </summary>
				bool isInit;
				UnityEngine.Object prefabobj;
				/// <summary>
				/// Textures created at runtime are not freed when their row GameObjects are
				/// destroyed, so each one is kept here and destroyed explicitly before every
				/// rebuild and on exit.
				/// </summary>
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
                        base.Start();
						table = gameObject.transform.GetComponent<UITable> ();

						// If the asset is not loaded yet, mainasset is null and the coroutine
						// below fetches it, with setmyobj passed as the callback that stores it.
						ResOldBean bean= ResOldBeanBasic.getInstance ().getprepareAsset (sRowPrefabName, setmyobj, 0);
						prefabobj=bean.mainasset;
						
						if (prefabobj == null) {
								StartCoroutine (ResOldBeanBasic.getInstance ().getRes (bean, setmyobj, 0));
						}
				}
				
				public void setmyobj (UnityEngine.Object o, object i)
				{
						prefabobj = o;
				}
				
				public override string dosthbeforeenter ()
				{
						isInit = false;
						return string.Empty;
				}

	
		/// <summary>
		/// SpriteFresh only sets this flag. Update clears it and does the actual rebuild, so the
		/// rebuild always runs inside Update.
		/// </summary>
		bool needFresh;
		public void SpriteFresh(){
			needFresh =true;
		}

		void OnEnable(){
			base.OnEnable ();
			// The subscription is removed in dosthbeforeexit, not in OnDisable.
			QQDLThread.downAllOverDele += SpriteFresh;
		}

				public override void dosthbeforeexit ()
				{
			QQDLThread.downAllOverDele -= SpriteFresh;
						BeanManager.RemoveUpdateInfo ("AssemblyCSharp.QQFriendManager", fresh);
						destroyRowTextures ();
						// Object.Destroy is deferred to the end of the frame, so the children stay
						// in place while this loop walks them by index.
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
							
					// The prefab only decides when this first build can run. The rows themselves
					// are instantiated from a fixed asset path in addRowObject.
					if(!isInit&&prefabobj!=null){
						isInit=true;
						
						List<Bean> list = null;
						
						if (!string.IsNullOrEmpty (sBigSessionID)) {
							list = BeanManager.getManagerInstance ("SessionFightUserManager").getListFromCollection (null, null, new string[] {
								"sBigSessionID"
							}, new string[] {
								sBigSessionID
							});
						}
						
						// Runs after the big-session query, so if both IDs are set the
						// small-session result replaces the other. For example, big "A" with small
						// "B" lists only the users matched by "B".
						if (!string.IsNullOrEmpty (sSmallSessionID)) {
							list = BeanManager.getManagerInstance ("SessionFightUserManager").getListFromCollection (null, null, new string[] {
								"sSmallSessionID"
							}, new string[] {
								sSmallSessionID
							});
						}
						
						if (list != null) {
							addRowObject (list);
						}
					}
					// Rebuilds with the same query as the first build, whatever isInit is, so new
					// avatar bytes appear in fresh rows.
					if(needFresh){
						needFresh=false;
						List<Bean> list = null;
						
						if (!string.IsNullOrEmpty (sBigSessionID)) {
							list = BeanManager.getManagerInstance ("SessionFightUserManager").getListFromCollection (null, null, new string[] {
								"sBigSessionID"
							}, new string[] {
								sBigSessionID
							});
						}
						
						if (!string.IsNullOrEmpty (sSmallSessionID)) {
							list = BeanManager.getManagerInstance ("SessionFightUserManager").getListFromCollection (null, null, new string[] {
								"sSmallSessionID"
							}, new string[] {
								sSmallSessionID
							});
						}
						
						if (list != null) {
							addRowObject (list);
						}
					}
				}
				

				
				/// <summary>
				/// Clears the old rows and textures, then creates one row for each of the first
				/// list entries, up to four, and asks the grid to reposition.
				/// </summary>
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
						SessionFightUser user = null;
						
						MyDebug.Log ("friend", "friend list count1:" + count);
	 
						
						for (int i=0; i<count; i++) {
								
								// Caps the list at four rows. A list of six users shows only the
								// first four.
								if(i>=4){
										break;
								}
			
			
								
								user = (SessionFightUser)list [i];

								GameObject newRow = (GameObject)UnityEngine.Object.Instantiate (ResOldBeanBasic.getAsset(("ui_res/ui/list-qqfriend-map")));
				
								newRow.name = "item" + T.getOrderStr (i + 1);
				
								newRow.transform.parent = gameObject.transform;

								newRow.transform.FindChild ("Button").FindChild ("l_name").GetComponent<UILabel> ().text = "" + user.OpsName;
				
								UIDraggablePanel mypanel = gameObject.transform.parent.gameObject.GetComponent ("UIDraggablePanel") as UIDraggablePanel;
				
								newRow.transform.FindChild ("Button").GetComponent<examplebutton> ().ActiveGameObject = ActiveGameObject;
				
								// Slots 0 to 5 get name, level, round, small session ID, card info
								// and subno as strings, so ParaValue on the row's button must hold
								// at least six entries.
								newRow.transform.FindChild ("Button").GetComponent<examplebutton> ().ParaValue [0] = user.OpsName;
								newRow.transform.FindChild ("Button").GetComponent<examplebutton> ().ParaValue [1] = user.OpiLv + "";
								newRow.transform.FindChild ("Button").GetComponent<examplebutton> ().ParaValue [2] = user.OpiRound + "";
								newRow.transform.FindChild ("Button").GetComponent<examplebutton> ().ParaValue [3] = user.OpsSmallSessionID;
								newRow.transform.FindChild ("Button").GetComponent<examplebutton> ().ParaValue [4] = user.OpsCardInfo;
								newRow.transform.FindChild ("Button").GetComponent<examplebutton> ().ParaValue [5] = user.OpsSubno;
								
								// Reset after reparenting so that the position and scale come from
								// the grid layout rather than from the prefab's transform.
								newRow.transform.localPosition = new Vector3 (0, 0, 0);
								newRow.transform.localScale = new Vector3 (1, 1, 1);
				
								newRow.SetActive (true);
								// Registered before the image load is tried, so the texture is
								// destroyed later even when loading fails or the bytes are
								// missing.
								Texture2D tempTexture = new Texture2D (100, 100);
								rowTextures.Add (tempTexture);
					
								if (GlobalGame.QQSpriteTable.ContainsKey (user.OpsSubno)) {
										byte[] pngBytes = (byte[])GlobalGame.QQSpriteTable [user.OpsSubno];  
										
										if (tempTexture.LoadImage (pngBytes)) {
												// A loaded image with width 8, or with zero width or
												// height, is skipped, and the row keeps its prefab
												// sprite.
												if (tempTexture.width != 8 && tempTexture.width != 0 && tempTexture.height != 0) {
														Sprite sp = Sprite.Create (tempTexture, new Rect (0, 0, tempTexture.width, tempTexture.height), new Vector2 (0.5f, 0.5f));
							
														float sckae_x = 45; 
														float sckae_y = 45; 
														float sckae_z = 1; 
														// Sprite.Create uses 100 pixels per unit by default,
														// so this scale makes the avatar span 45 local units
														// on each axis. A 200x100 image gets scale (22.5,
														// 45, 1).
														newRow.transform.FindChild ("panel").FindChild ("Sprite (frame_light1)").localScale = new Vector3 (sckae_x * (100f / tempTexture.width), sckae_y * (100f / tempTexture.height), sckae_z);
														newRow.transform.FindChild ("panel").FindChild ("Sprite (frame_light1)").GetComponent<SpriteRenderer> ().sprite = sp;
												}
										}
					
								}
								
								if (newRow.GetComponent ("UIPanel") as UIPanel != null) {
										Destroy (newRow.GetComponent ("UIPanel") as UIPanel);
								}
						}

						// The grid lays out the new rows on its next update.
						gameObject.GetComponent<UIGrid> ().repositionNow = true;
				}
		
		
		/// <summary>
		/// Coroutine that waits for the download to finish and then puts the downloaded texture on
		/// the UITexture of the given object.
		/// </summary>
		public IEnumerator freshSprite(String url,GameObject sprite){
			WWW www = new WWW (url);
			yield return www;
			
			sprite.transform.GetComponent<UITexture>().mainTexture = www.texture;
		}
		
		public static GameObject freshitem = null;
		
		void fresh (object bean)
		{
			// The cast runs only when both freshitem and bean are non-null. A bean of any other
			// type throws InvalidCastException.
			if (freshitem != null && bean != null) {
					QQFriendBean friendBean = (QQFriendBean)bean;

				GameObject item = freshitem;
				
			}
			 
			 
		}

		}
		}
