/*
 * Builds the scrollable friend list, with one row per FriendManager bean sorted by fight score
 * from highest to lowest. Each row shows a name, rank, score and avatar and is wired with buttons
 * whose setup depends on showType. The row prefab is loaded in Start, possibly by coroutine, and
 * Update builds the list on the first frame the prefab is available after each entry. Later
 * rebuilds come from the fresh callback, registered with BeanManager for friend-data changes, and
 * from the needFresh flag that SpriteFresh raises when avatar downloads finish. Leaving the view
 * unregisters both and destroys the rows and their textures.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CLIENT_MSG_New;

namespace AssemblyCSharp
{
	public class FriendListShow : FunctionBasic
	{
		public string sRowPrefabName = string.Empty;
		/// <summary>
		/// Row prefab; it stays null until loading finishes, and Update builds nothing until then.
		/// </summary>
		UnityEngine.Object prefabobj = null;
		public UIDraggableCamera listcamera;
		public GameObject UITiledSpriteCurrent;
		public GameObject UITiledSpriteFriendList;
		public GameObject[] UnActiveGameObject;
		public GameObject[] ActiveGameObject;
		
		private bool isInit = false;
		/// <summary>
		/// Avatar textures made for the rows. Destroying a row does not free its texture, so these
		/// are destroyed here before each rebuild and on exit.
		/// </summary>
		private List<Texture2D> rowTextures = new List<Texture2D>();
		
		private void destroyRowTextures()
		{
			foreach(Texture2D t in rowTextures)
				UnityEngine.Object.Destroy(t);
			rowTextures.Clear();
		}

		public GameObject[] spriteOff;
		public GameObject[] getSprite;

        /// <summary>
        /// Static, so it outlives this component: holds the row whose friend sub equals the
        /// logged-in uid, set by the last normal-mode build that had such a row. fresh restyles it
        /// directly.
        /// </summary>
        public static GameObject freshitem = null;

		public UITable table;
		/// <summary>
		/// Row count above which addRowObject turns off the list camera's head locking.
		/// </summary>
		public int maxLines;

		/// <summary>
		/// Only "normal" gives rows the sprite button; any other value shows the delete button
		/// instead.
		/// </summary>
		public string showType = "normal";
		void Start()
		{
			base.Start();
			table = this.gameObject.transform.GetComponent<UITable>();
			// getprepareAsset may already hold the asset; if it does not, getRes loads it in a
			// coroutine and hands it to setmyobj.
			ResOldBean resb = ResOldBeanBasic.getInstance().getprepareAsset(sRowPrefabName,new setMyObj(setmyobj),0);
			prefabobj = resb.mainasset;
			if(prefabobj == null)
			{
				StartCoroutine(ResOldBeanBasic.getInstance().getRes(resb,new setMyObj(setmyobj),0));
			}
		} 
		public void setmyobj(UnityEngine.Object o,object i)
		{
			prefabobj = o;
		}
		public override string dosthbeforeenter ()
		{
			BeanManager.RegistUpdateInfo("AssemblyCSharp.FriendManager",new updateInfo(this.fresh));
            // Read from the parameters of the button that opened the view.
            showType = (string)buttonPara.getPara("showType");
            MyDebug.Log("friend", "friend list showtype:" + showType);
            MyDebug.Log("friend", "friend dosthbeforenter");
			// Clearing isInit makes the next Update that has a loaded prefab rebuild the list.
			isInit = false;
            return UITiledSpriteFriendList.name;
		}

		#region 刷新列表

		private bool needFresh = false;

		void OnEnable()
		{
			
			// Download completion only raises a flag, and Update does the rebuild.
			QQDLThread.downAllOverDele += new DownAllOverDele(SpriteFresh);
			base.OnEnable();
		}
		public void SpriteFresh()
		{
			this.needFresh = true;
		}
		#endregion

		public override void dosthbeforeexit ()
		{
			// Unsubscribes with a new delegate of the same target and method, which delegate
			// removal treats as equal.
			QQDLThread.downAllOverDele -= new DownAllOverDele(SpriteFresh);
            MyDebug.Log("friend", "friend do sth befor exit");
			BeanManager.RemoveUpdateInfo("AssemblyCSharp.FriendManager",new updateInfo(this.fresh));
			
			destroyRowTextures();
			// Destroy is deferred to the end of the frame, so indexing children against the count
			// taken first stays valid through the whole loop.
			int count = this.gameObject.transform.childCount;
			try
			{
				if(count > 0)
				{
					for(int i = 0 ;i < count;i++)
					{
						GameObject.Destroy(this.gameObject.transform.GetChild(i).gameObject);
					}
				}
			}
			catch(Exception e)
			{
				Debug.LogWarning("e="+e);
			}
		}

		void Update()
		{

			// Runs once per entry, on the first frame the prefab is ready.
			if(!isInit && this.prefabobj != null )
			{
				MyDebug.Log("friend", "friend list show!!!!!!!!");
				isInit = true;
				List<Bean> list;
				// Rows are ordered by OpiFightScore, highest first, and that order also sets the
				// rank numbers shown.
				list = BeanManager.getManagerInstance("FriendManager").getListFromCollection("OpiFightScore",OrderType.Desc,null,null);
				if(list != null)
				{
					this.addRowObject(list, showType);
				}
                MyDebug.Log("friend", "friend list is null!!!!!!!!");
			}
			//qq头像显示
			if(this.needFresh)
			{
				// The flag is cleared before rebuilding, so a signal arriving during the rebuild
				// causes another pass.
				this.needFresh = false;
				List<Bean> list;
				list = BeanManager.getManagerInstance("FriendManager").getListFromCollection("OpiFightScore",OrderType.Desc,null,null);	
				if(list != null)
				{
					this.addRowObject(list, showType);
				}
				QQDLThread.downAllOverDele += new DownAllOverDele(SpriteFresh);
			}
		}


		/// <summary>
		/// Replaces every row. It frees the old textures, destroys the old children, then
		/// instantiates one prefab per bean in list order and fills it in. It finishes by setting
		/// the scroll lock from maxLines, hiding the camera when the list is empty and asking the
		/// table to reposition.
		/// </summary>
		private void addRowObject(List<Bean> list,string mode)
		{
			//destroy
			destroyRowTextures();
			int count = this.gameObject.transform.childCount;
			try
			{
				if(count > 0)
				{
					for(int i = 0 ;i < count;i++)
					{
						GameObject.Destroy(this.gameObject.transform.GetChild(i).gameObject);
					}
				}
			}
			catch(Exception e)
			{
				Debug.LogWarning("e="+e);
			}
			// list must not be null; every caller checks it before calling.
			int icount = list.Count;
			FriendBean tempFriendBean = null;
			examplebutton exam = null;
			MyDebug.Log("friend", "friend list count:" + icount);
			for( int i =0 ;i < icount;i++)
			{
				tempFriendBean = (FriendBean)list[i];
				GameObject tempobj = (GameObject)UnityEngine.Object.Instantiate(prefabobj);
				CardSysBean cardsys = (CardSysBean)BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(tempFriendBean.OpsCardID);
				tempobj.name = "item"+ T.getOrderStr(i+1);
				tempobj.transform.parent = this.gameObject.transform;
				tempobj.transform.FindChild("Button").FindChild("l_name").GetComponent<UILabel>().text = "" +tempFriendBean.opsName +"[-]";
				// Rank is the 1-based index wrapped in NGUI color markup, where [-] closes the
				// color.
				tempobj.transform.FindChild("Button").FindChild("Label_order").GetComponent<UILabel>().text = "[3f0000]"+(i+1) +"[-]";
				tempobj.transform.FindChild("Button").GetComponent<UIDragCamera>().draggableCamera = this.listcamera;
				tempobj.transform.FindChild("Button").FindChild("l_score").GetComponent<UILabel>().text = tempFriendBean.OpiFightScore.ToString();
				tempobj.transform.GetComponent<UIDragCamera>().draggableCamera = this.listcamera;
				// Every row gets a texture even without an avatar, and each one is tracked for
				// later destruction.
				Texture2D t = new Texture2D(100, 100);
				rowTextures.Add(t);
				if (GlobalGame.QQSpriteTable.ContainsKey(tempFriendBean.opsFriendSub))
				{
					byte[] cache = (byte[])GlobalGame.QQSpriteTable[tempFriendBean.opsFriendSub];
					if (t.LoadImage(cache))
					{
						if (t.width != 8 && t.width != 0 && t.height != 0)
						{
							Sprite s = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
							
							float scaleWidth = 100f;
							float scaleHeight = 100f;
							float scaleZ = 1f;
							// A 100×100 image gets scale 100, 100, 1 and a 200×200 image gets 50,
							// 50, 1, so every avatar covers the same area.
							tempobj.transform.FindChild("Button").FindChild("panel").FindChild("Sprite (frame_light1)").localScale = new Vector3(scaleWidth * (100f / (float)t.width), scaleHeight * (100f / (float)t.height), scaleZ);
							tempobj.transform.FindChild("Button").FindChild("panel").FindChild("Sprite (frame_light1)").GetComponent<SpriteRenderer>().sprite = s;

						}
					}
				}

				// Position is zeroed because the table places rows when repositionNow is set at
				// the end.
				tempobj.transform.localPosition = new Vector3(0,0,0);
				
				tempobj.transform.localScale = new Vector3(1,1,1);
				tempobj.SetActive(true);
				
				exam = tempobj.transform.FindChild("Button").GetComponent<examplebutton>();
				// These keys pair by index with the values on the next line.
				exam.sParaKey = new string[]{"OpsName","OpsSmallSessionID","OpsCardInfo","OpsSubno","OpiLv","OpiRound"};
				exam.ParaValue = new string[]{tempFriendBean.opsName,tempFriendBean.OpsSmallSessionID,tempFriendBean.OpsCardInfo,tempFriendBean.opsFriendSub,tempFriendBean.opiLevel + string.Empty,tempFriendBean.OpiRound + string.Empty};
				exam.UnActiveGameObject = UnActiveGameObject;
				exam.ActiveGameObject = ActiveGameObject;
				
				
				if (mode =="normal")
				{
					tempobj.transform.FindChild("Button_del").active = false;
					FriendDelRequest fr = tempobj.transform.FindChild("Button_del").GetComponent<FriendDelRequest>();
					fr.sParaKey = new string[]{"sTUID"};
					fr.ParaValue = new string[]{tempFriendBean.opsFriendID};


					tempobj.transform.FindChild("Button_prize").active = false;
					
					tempobj.transform.FindChild("Button_sprite").active = true;
					// With OpisOff 0, the own-account row reads ON. Other rows are either already
					// sent (OpiState 1, button disabled) or open for a request that carries the
					// friend's sub.
					if(tempFriendBean.OpisOff == 0)
					{
						// GlobalGame.QQLoginTable must hold "uid" as a non-null string, or the
						// Equals call fails.
						if(((string)GlobalGame.QQLoginTable["uid"]).Equals(tempFriendBean.opsFriendSub))
						{
							tempobj.transform.FindChild("Button_sprite").FindChild("sprite").gameObject.SetActive(true);
							tempobj.transform.FindChild("Button_sprite").FindChild("sprite_an").gameObject.SetActive(false);
							tempobj.transform.FindChild("Button_sprite").FindChild("Label").GetComponent<UILabel>().text="ON";
                            freshitem = tempobj;
						}
						else if(tempFriendBean.OpiState == 1)
						{
							tempobj.transform.FindChild("Button_sprite").FindChild("sprite").gameObject.SetActive(false);
							tempobj.transform.FindChild("Button_sprite").FindChild("sprite_an").gameObject.SetActive(true);
							tempobj.transform.FindChild("Button_sprite").FindChild("Label").GetComponent<UILabel>().text="已发送";
							// Collider, scale and sound are all turned off, so the button neither
							// reacts nor plays a sound.
							tempobj.transform.FindChild("Button_sprite").GetComponent<BoxCollider>().enabled = false;
							tempobj.transform.FindChild("Button_sprite").GetComponent<UIButtonScale>().enabled = false;
							tempobj.transform.FindChild("Button_sprite").GetComponent<UiSoundEffect>().enabled = false;
							
						}
						else
						{
							tempobj.transform.FindChild("Button_sprite").FindChild("sprite").gameObject.SetActive(true);
							tempobj.transform.FindChild("Button_sprite").FindChild("sprite_an").gameObject.SetActive(false);
							tempobj.transform.FindChild("Button_sprite").GetComponent<QQFriendToServer>().sParaKey = new string[]{"friendsub"};
							tempobj.transform.FindChild("Button_sprite").GetComponent<QQFriendToServer>().ParaValue = new string[]{tempFriendBean.opsFriendSub};
							tempobj.transform.FindChild("Button_sprite").FindChild("Label").GetComponent<UILabel>().text="点击索取";
							tempobj.transform.FindChild("Button_sprite").GetComponent<BoxCollider>().enabled = true;
							tempobj.transform.FindChild("Button_sprite").GetComponent<UIButtonScale>().enabled = true;
							tempobj.transform.FindChild("Button_sprite").GetComponent<UiSoundEffect>().enabled = true;
						}
					}
					else
					{
						// With OpisOff nonzero, no row can send: the own row reads OFF and the
						// others read 拒收, with their components left as in the prefab.
						if(((string)GlobalGame.QQLoginTable["uid"]).Equals(tempFriendBean.opsFriendSub))
						{
							tempobj.transform.FindChild("Button_sprite").FindChild("sprite").gameObject.SetActive(false);
							tempobj.transform.FindChild("Button_sprite").FindChild("sprite_an").gameObject.SetActive(true);
							tempobj.transform.FindChild("Button_sprite").FindChild("Label").GetComponent<UILabel>().text="OFF";
                            freshitem = tempobj;
						}
						else
						{
							tempobj.transform.FindChild("Button_sprite").FindChild("sprite").gameObject.SetActive(false);
							tempobj.transform.FindChild("Button_sprite").FindChild("sprite_an").gameObject.SetActive(true);
							tempobj.transform.FindChild("Button_sprite").FindChild("Label").GetComponent<UILabel>().text="拒收";
						}
					}
					QQFriendToServer qqf = tempobj.transform.FindChild("Button_sprite").GetComponent<QQFriendToServer>();
					// Every normal-mode row, whatever its state, gives QQFriendToServer the friend
					// key, the shared sprite arrays and its own row.
					qqf.sQQFriendID = tempFriendBean.getKey();
					qqf.spriteOff = this.spriteOff;
					qqf.getSprite = this.getSprite;
					qqf.item = tempobj;
					
				}
				else
				{
					tempobj.transform.FindChild("Button_del").active = true;
					FriendDelRequest fr = tempobj.transform.FindChild("Button_del").GetComponent<FriendDelRequest>();
					fr.sParaKey = new string[]{"sTUID"};
					fr.ParaValue = new string[]{tempFriendBean.opsFriendID};
					tempobj.transform.FindChild("Button_prize").active = false;
					tempobj.transform.FindChild("Button_sprite").active = false;
				}
			}
			
			
			
			
			
			
			// For example, with maxLines 5, six friends unlock the head and five keep it locked.
			if(icount > this.maxLines)
			{
				this.listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(false);
			}
			else
			{
				this.listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(true);
			}
			// An empty list hides the list camera entirely.
			if(icount == 0)
			{
				this.listcamera.gameObject.SetActive(false);
			}
			else
			{
				this.listcamera.gameObject.SetActive(true);
			}
			// Lets the UITable lay out the new rows on its next update.
			table.repositionNow= true;
		}


		
		/// <summary>
		/// Callback for FriendManager updates. It clears the rows first, then branches on the
		/// changed bean. A delete shows a toast and rebuilds the list sorted by opiLevel in delete
		/// mode. Otherwise, if an own-account row exists and a bean came in, it restyles that row
		/// from the bean and rebuilds; failing that, it just rebuilds. Both non-delete paths
		/// rebuild in normal mode, whatever showType is.
		/// </summary>
		private void fresh(object bean)
		{
			int count = this.gameObject.transform.childCount;
			try
			{
				if(count > 0)
				{
					for(int i = 0 ;i < count;i++)
					{
						GameObject.Destroy(this.gameObject.transform.GetChild(i).gameObject);
					}
				}
			}
			catch(Exception e)
			{
				Debug.LogWarning("e="+e);
			}

			//必须特殊处理的内容
			if((int)((Bean)bean).getDoType()  == (int)World_Info.DoType.doDelete)
			{

				// The toast is keyed by the parent object's name.
				GameObject.Find("ScenceMainCamera").GetComponent<Capacity>().GetCapacityName(this.gameObject.transform.parent.name,"删除好友成功");

				List<Bean> list;
				// Unlike the normal list, this one is sorted by opiLevel.
				list = BeanManager.getManagerInstance("FriendManager").getListFromCollection("opiLevel", OrderType.Desc, null, null);	
				if(list != null)
				{
					this.addRowObject(list,"delete");
				}

                return;
		  }
            else if ((freshitem != null) && (bean != null))
            {
                // The bean's state is applied to freshitem using the same rules addRowObject uses.
                FriendBean tempFriendBean = (FriendBean)bean;
                GameObject tempobj = freshitem;
                if (tempFriendBean.OpisOff == 0)
                {
                    if (((string)GlobalGame.QQLoginTable["uid"]).Equals(tempFriendBean.opsFriendSub))
                    {
                        tempobj.transform.FindChild("Button_sprite").FindChild("sprite").gameObject.SetActive(true);
                        tempobj.transform.FindChild("Button_sprite").FindChild("sprite_an").gameObject.SetActive(false);
                        tempobj.transform.FindChild("Button_sprite").FindChild("Label").GetComponent<UILabel>().text = "ON";
                    }
                    else if (tempFriendBean.OpiState == 1)
                    {
                        tempobj.transform.FindChild("Button_sprite").FindChild("sprite").gameObject.SetActive(false);
                        tempobj.transform.FindChild("Button_sprite").FindChild("sprite_an").gameObject.SetActive(true);
                        tempobj.transform.FindChild("Button_sprite").FindChild("Label").GetComponent<UILabel>().text = "已发送";
                        tempobj.transform.FindChild("Button_sprite").GetComponent<BoxCollider>().enabled = false;
                        tempobj.transform.FindChild("Button_sprite").GetComponent<UIButtonScale>().enabled = false;
                        tempobj.transform.FindChild("Button_sprite").GetComponent<UiSoundEffect>().enabled = false;

                    }
                    else
                    {
                        tempobj.transform.FindChild("Button_sprite").FindChild("sprite").gameObject.SetActive(true);
                        tempobj.transform.FindChild("Button_sprite").FindChild("sprite_an").gameObject.SetActive(false);
                        tempobj.transform.FindChild("Button_sprite").GetComponent<QQFriendToServer>().sParaKey = new string[] { "friendsub" };
                        tempobj.transform.FindChild("Button_sprite").GetComponent<QQFriendToServer>().ParaValue = new string[] { tempFriendBean.opsFriendSub };
                        tempobj.transform.FindChild("Button_sprite").FindChild("Label").GetComponent<UILabel>().text = "点击索取";
                        tempobj.transform.FindChild("Button_sprite").GetComponent<BoxCollider>().enabled = true;
                        tempobj.transform.FindChild("Button_sprite").GetComponent<UIButtonScale>().enabled = true;
                        tempobj.transform.FindChild("Button_sprite").GetComponent<UiSoundEffect>().enabled = true;
                    }
                }
                else
                {
                    if (((string)GlobalGame.QQLoginTable["uid"]).Equals(tempFriendBean.opsFriendSub))
                    {
                        tempobj.transform.FindChild("Button_sprite").FindChild("sprite").gameObject.SetActive(false);
                        tempobj.transform.FindChild("Button_sprite").FindChild("sprite_an").gameObject.SetActive(true);
                        tempobj.transform.FindChild("Button_sprite").FindChild("Label").GetComponent<UILabel>().text = "OFF";
                    }
                    else
                    {
                        tempobj.transform.FindChild("Button_sprite").FindChild("sprite").gameObject.SetActive(false);
                        tempobj.transform.FindChild("Button_sprite").FindChild("sprite_an").gameObject.SetActive(true);
                        tempobj.transform.FindChild("Button_sprite").FindChild("Label").GetComponent<UILabel>().text = "拒收";
                    }
                }
                
                //显示刷新
                List<Bean> list;
                // The rebuild makes new rows and reassigns freshitem if an own-account row is
                // built again.
                list = BeanManager.getManagerInstance("FriendManager").getListFromCollection("OpiFightScore", OrderType.Desc, null, null);
                if (list != null)
                {
                    this.addRowObject(list, "normal");
                }
                return;
            }
            else
            {
                // With no own-account row to update, the rows are rebuilt as they are.
                List<Bean> list = BeanManager.getManagerInstance("FriendManager").getListFromCollection("OpiFightScore", OrderType.Desc, null, null);
                if (list != null)
                {
                    this.addRowObject(list, "normal");
                }
            }
        } 
    }

}
