/*
 * Screen that lists QQFriendRoundManager beans as rows sorted by OpiTop ascending, each row cloned
 * from the prefab named by sRowPrefabName. Start takes the prefab at once if it is ready, or else
 * starts a coroutine that stores it through setmyobj. Update builds the rows on the first frame
 * after entry once the prefab exists, and rebuilds them when SpriteFresh flags that QQDLThread has
 * finished its downloads. addRowObject replaces all rows, fills in name, round count and rank, and
 * shows any avatar bytes stored in GlobalGame.QQSpriteTable. While the screen is entered, fresh is
 * registered with BeanManager and updates the state controls on the row held in freshitem.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace AssemblyCSharp
{
	public class QQEndlessListShow:FunctionBasic
	{
		public UIDraggableCamera listcamera; 
		public GameObject[] UnActiveGameObject;
		public GameObject[] ActiveGameObject;
		public GameObject[] spriteOff;
		public GameObject[] getSprite;
		public GameObject UITiledSpriteFriendList;
		public UITable table;
		public int maxLines;
		
		/// <summary>
		/// Static, so every instance of this screen shares one row here; fresh does nothing while
		/// it is null.
		/// </summary>
		public static GameObject freshitem=null;
		
		public string sRowPrefabName = string.Empty;
		private bool isInit=false;
		private Object prefabobj;
		private bool needFresh = false;
		/// <summary>
		/// Holds every texture that addRowObject creates, so they can all be destroyed on rebuild
		/// and on exit.
		/// </summary>
		private List<Texture2D> rowTextures = new List<Texture2D>();
		
		private void destroyRowTextures()
		{
			foreach(Texture2D t in rowTextures)
				Object.Destroy(t);
			rowTextures.Clear();
		}
		
		
		
		void Start()
		{
			base.Start ();
			
			table=gameObject.transform.GetComponent<UITable>();
			// If the asset is not loaded yet, mainasset is null and the coroutine below fills
			// prefabobj later through setmyobj; Update waits until it is set.
			ResOldBean rb=ResOldBeanBasic.getInstance().getprepareAsset(sRowPrefabName,setmyobj,0);
			this.prefabobj = rb.mainasset;
			
			if(prefabobj == null)
			{
				StartCoroutine(ResOldBeanBasic.getInstance().getRes(
					rb,setmyobj,0
				));
			}
		}
		
		public void setmyobj(Object o, object i)
		{
			prefabobj = o;
		}
		
		
		public void OnEnable()
		{
			// run detaches all downAllOverDele handlers after firing them, so this subscription on
			// each enable is what lets the screen hear about the next finished batch.
			QQDLThread.downAllOverDele+=new DownAllOverDele(SpriteFresh);
			base.OnEnable();
		}
		
		public override string dosthbeforeenter ()
		{
			BeanManager.RegistUpdateInfo("AssemblyCSharp.QQFriendRoundManager",fresh);
			// Clearing isInit makes Update rebuild the list on every entry.
			this.isInit = false;
			return this.UITiledSpriteFriendList.name;
		}
		
		
		public void SpriteFresh()
		{
			// run calls this from inside its own loop, so it only sets a flag and the rebuild
			// itself happens in Update.
			needFresh = true;
		}
		
		public override void dosthbeforeexit ()
		{
			// Unsubscribes both callbacks, then destroys the row textures and rows so the next
			// entry starts empty.
			QQDLThread.downAllOverDele-=new DownAllOverDele(SpriteFresh);
			BeanManager.RemoveUpdateInfo("AssemblyCSharp.QQFriendRoundManager",fresh);
			destroyRowTextures();
			int children=this.gameObject.transform.childCount;
			try
			{
				if(children >0)
				{
					for(int i = 0;i<children;i++)
					{
						// Unity defers Destroy to the end of the frame, so the child indexes stay
						// valid while this loop runs.
						GameObject.Destroy(gameObject.transform.GetChild(i).gameObject);
					}
				}
			}catch(System.Exception ex)
			{
				Debug.LogWarning("e="+ex.ToString());
			}
			
		}
		
		void Update()
		{
			if(!isInit&& prefabobj!= null)
			{
				
				isInit = true;
				List<Bean> list = BeanManager.getManagerInstance("QQFriendRoundManager").getListFromCollection("OpiTop",OrderType.Asc,null,null);
				if(list!=null)
					addRowObject(list);
			}
			
			if(needFresh)
			{
				needFresh = false;
				List<Bean> list = BeanManager.getManagerInstance("QQFriendRoundManager").getListFromCollection("OpiTop",OrderType.Asc,null,null);
				if(list!=null)
					addRowObject(list);
			}
		}
		
		void addRowObject(List<Bean> list)
		{
			// Old textures are destroyed together with the old rows, so a rebuild does not keep
			// the previous set alive.
			destroyRowTextures();
			int children=this.gameObject.transform.childCount;
			try
			{
				if(children >0)
				{
					for(int i = 0;i<children;i++)
					{
						GameObject.Destroy(gameObject.transform.GetChild(i).gameObject);
					}
				}
			}catch(System.Exception ex)
			{
				Debug.LogWarning("e="+ex.ToString());
			}
			
			int length = list.Count;	
			
			QQFriendRoundBean tableinfo = null;
			MyDebug.Log("friend","friend list count1:"+length);
			
			for(int i = 0;i<length;i++)
			{
				tableinfo = (QQFriendRoundBean)list[i];

				GameObject rowObj = (GameObject)MonoBehaviour.Instantiate(prefabobj);
				rowObj.name = "item"+T.getOrderStr(i+1);
				rowObj.transform.parent = this.gameObject.transform;
				
				rowObj.transform.FindChild("Button").FindChild("l_name").GetComponent<UILabel>().text = ""+tableinfo.opsName+"[-]";
				rowObj.transform.FindChild("l_score").GetComponent<UILabel>().text = tableinfo.OpiRound.ToString()+"层";
				rowObj.transform.FindChild("Label_order").GetComponent<UILabel>().text = "[3f0000]"+tableinfo.OpiTop;
				
				
				
				rowObj.transform.FindChild("Button").GetComponent<UIDragCamera>().draggableCamera = this.listcamera;
				rowObj.transform.GetComponent<UIDragCamera>().draggableCamera = this.listcamera;
				rowObj.transform.localPosition = new Vector3(0,0,0);
				rowObj.transform.localScale = new Vector3(1,1,1);
				

				rowObj.SetActive(true);
				
				// A texture is created for every row, even one without image bytes, and tracked so
				// the next rebuild destroys it.
				Texture2D tx = new Texture2D(100,100);
				rowTextures.Add(tx);
				if(GlobalGame.QQSpriteTable.ContainsKey(tableinfo.getKey()))
				{
					byte[] bytes=(byte[])GlobalGame.QQSpriteTable[tableinfo.getKey()];

					
					// LoadImage resizes tx to the image. The sprite is set only when loading
					// succeeds and the size passes these checks; otherwise the row keeps the
					// prefab's image.
					if(tx.LoadImage(bytes)&&tx.width!=8&&tx.width!=0&&tx.height!=0)
					{
						
						Sprite sp = Sprite.Create(tx,new Rect(0,0,tx.width,tx.height),new Vector2(0.5F,0.5F));
						float targetWidth = 100;
						float targetHeight = 100;
						
						// Each axis is scaled by 100 × (100 / size), so a 200×100 image gives a
						// scale of (50, 100, 1).
						rowObj.transform.FindChild("panel").FindChild("Sprite (frame_light1)").localScale = 
							new Vector3(targetWidth*(100f/tx.width),targetHeight*(100f/tx.height),1);
						rowObj.transform.FindChild("panel").FindChild("Sprite (frame_light1)").GetComponent<SpriteRenderer>().sprite = sp;

					}
				}
			}
			
			// With maxLines set to 5, six rows pass false to setIsLockingHead, and five or fewer
			// pass true.
			if(length>maxLines)
			{
				listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(false);
			}
			else
			{
				listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(true);
			}

			if(length == 0)
			{
				// An empty list hides the list camera altogether.
				listcamera.gameObject.SetActive(false);
			}
			else
			{
				listcamera.gameObject.SetActive(true);
			}
			
			// Makes the UITable lay out the rows that were just added.
			table.repositionNow = true;
        }
		
		/// <summary>
		/// Coroutine that waits for the WWW download of url and then sets the resulting texture on
		/// the UITexture of sprite.
		/// </summary>
		public IEnumerator freshSprite(string url, GameObject sprite)
		{
			MyDebug.Log("friend","url:"+url);
			WWW www = new WWW(url);
			yield return(www);
			
			MyDebug.Log("friend","download over");
			
			sprite.transform.GetComponent<UITexture>().mainTexture = www.texture;
		}
		
		
		void fresh(object bean)
		{
			if(freshitem!=null&&bean!=null)
			{
				QQFriendRoundBean tableinfo = (QQFriendRoundBean)bean;
				GameObject go = freshitem;
				
				// When OpisOff is 0, three cases apply. The logged-in uid's own row shows ON. A
				// friend with OpiState 1 has the prize sprite hidden and the label "sent". Any
				// other friend gets a prize button set up to send friendsub with that friend's
				// key, and the label "tap to request".
				if(tableinfo.OpisOff==0)
				{
					if(((string)GlobalGame.QQLoginTable["uid"]).Equals(tableinfo.opsFriendSub))
					{	
						go.transform.FindChild("l_state").GetComponent<UILabel>().text = "ON";
					}
					else if(tableinfo.OpiState == 1)
					{
						go.transform.FindChild("Button_prize").FindChild("sprite").gameObject.SetActive(false);
						go.transform.FindChild("l_state").GetComponent<UILabel>().text ="已发送";
						
					}
					else
					{
						go.transform.FindChild("Button_prize").GetComponent<QQFriendToServer>().sParaKey = new string[]{"friendsub"};
						go.transform.FindChild("Button_prize").GetComponent<QQFriendToServer>().ParaValue = new string[]{tableinfo.opsFriendSub};
						go.transform.FindChild("l_state").GetComponent<UILabel>().text = "点击索取";
						
					}
				}
				else
				{
					// When OpisOff is not 0, the user's own row shows a red OFF, and any other
					// friend's prize sprite is hidden with the label "refused".
					if(((string)GlobalGame.QQLoginTable["uid"]).Equals(tableinfo.opsFriendSub))
					{	
						go.transform.FindChild("l_state").GetComponent<UILabel>().text = "[ff0000]OFF";
					}
					else
					{
						go.transform.FindChild("Button_prize").FindChild("sprite").gameObject.SetActive(false);
						go.transform.FindChild("l_state").GetComponent<UILabel>().text ="拒收";
					}
				}
			}

		}
	}
}
