/*
 * Screen that lists QQFriendManager beans as rows sorted by OpiTop ascending, cloned from the
 * prefab named by sRowPrefabName. The prefab is taken at Start or delivered later through
 * setmyobj. Update builds the rows once per entry after the prefab arrives, and rebuilds them when
 * SpriteFresh reports that QQDLThread has drained its queue. addRowObject replaces all rows and
 * shows name, score, rank and any avatar bytes stored in GlobalGame.QQSpriteTable. fresh,
 * registered while entered, only marks the logged-in user's own row.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace AssemblyCSharp
{
	public class QQFriendListShow:FunctionBasic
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
		/// Static, so all instances share this row; fresh does nothing while it is null.
		/// </summary>
		public static GameObject freshitem=null;
		
		public string sRowPrefabName = string.Empty;
		private bool isInit=false;
		private Object prefabobj;
		private bool needFresh = false;
		/// <summary>
		/// Tracks every texture made for rows, so rebuilds and exit can destroy them all.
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

			// An unloaded asset leaves mainasset null; the coroutine then sets prefabobj through
			// setmyobj, and Update waits for it.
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
		
		
		
		public void SpriteFresh()
		{
			// Called from QQDLThread.run's loop, so it only sets a flag and the rows are rebuilt
			// in Update.
			needFresh = true;
		}
		
		
		
		public void OnEnable()
		{
			// run detaches these handlers after each all-done firing, so the screen must
			// resubscribe on every enable.
			QQDLThread.downAllOverDele+=new DownAllOverDele(SpriteFresh);
			base.OnEnable();
		}
		
		public override string dosthbeforeenter ()
		{
			BeanManager.RegistUpdateInfo("AssemblyCSharp.QQFriendManager",fresh);
			// Resetting isInit forces a fresh build on each entry.
			this.isInit = false;
			return this.UITiledSpriteFriendList.name;
		}
		
		public override void dosthbeforeexit ()
		{
			QQDLThread.downAllOverDele-=new DownAllOverDele(SpriteFresh);
			BeanManager.RemoveUpdateInfo("AssemblyCSharp.QQFriendManager",fresh);
			// Textures are freed along with the rows, so the next entry begins with none.
			destroyRowTextures();
			int children=this.gameObject.transform.childCount;
			try
			{
				if(children >0)
				{
					for(int i = 0;i<children;i++)
					{
						// Unity's Destroy takes effect at the end of the frame, so GetChild(i)
						// still finds every child during the loop.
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
				List<Bean> list = BeanManager.getManagerInstance("QQFriendManager").getListFromCollection("OpiTop",OrderType.Asc,null,null);
				if(list!=null)
					addRowObject(list);
			}

			if(needFresh)
			{
				needFresh = false;
				List<Bean> list = BeanManager.getManagerInstance("QQFriendManager").getListFromCollection("OpiTop",OrderType.Asc,null,null);
				if(list!=null)
					addRowObject(list);
			}
		}

		void addRowObject(List<Bean> list)
		{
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
			
			QQFriendBean tableinfo = null;
			
			for(int i = 0;i<length;i++)
			{
				tableinfo = (QQFriendBean)list[i];

				GameObject rowObj = (GameObject)MonoBehaviour.Instantiate(prefabobj);
				rowObj.name = "item"+T.getOrderStr(i+1);
				rowObj.transform.parent = this.gameObject.transform;
				
				rowObj.transform.FindChild("Button").FindChild("l_name").GetComponent<UILabel>().text = ""+tableinfo.opsName+"[-]";
				// Shows OpiScore followed by the character for points.
				rowObj.transform.FindChild("l_score").GetComponent<UILabel>().text = tableinfo.OpiScore.ToString()+"分";
				rowObj.transform.FindChild("Label_order").GetComponent<UILabel>().text = "[3f0000]"+tableinfo.OpiTop;
				
				
				
				rowObj.transform.FindChild("Button").GetComponent<UIDragCamera>().draggableCamera = this.listcamera;
				rowObj.transform.GetComponent<UIDragCamera>().draggableCamera = this.listcamera;
				rowObj.transform.localPosition = new Vector3(0,0,0);
				rowObj.transform.localScale = new Vector3(1,1,1);
				

				rowObj.SetActive(true);
					
				// Every row gets a texture, used or not, and it is tracked for later destruction.
				Texture2D tx = new Texture2D(100,100);
				rowTextures.Add(tx);
				if(GlobalGame.QQSpriteTable.ContainsKey(tableinfo.getKey()))
				{
					byte[] bytes=(byte[])GlobalGame.QQSpriteTable[tableinfo.getKey()];
					
					// The avatar is applied only if LoadImage succeeds and the loaded size passes
					// these checks.
					if(tx.LoadImage(bytes)&&tx.width!=8&&tx.width!=0&&tx.height!=0)
					{
						
						Sprite sp = Sprite.Create(tx,new Rect(0,0,tx.width,tx.height),new Vector2(0.5F,0.5F));
						float targetWidth = 100;
						float targetHeight = 100;
						
						// A 50×100 image gives a scale of (200, 100, 1), since each axis uses 100
						// × (100 / size).
						rowObj.transform.FindChild("panel").FindChild("Sprite (frame_light1)").localScale = 
							new Vector3(targetWidth*(100f/tx.width),targetHeight*(100f/tx.height),1);
						rowObj.transform.FindChild("panel").FindChild("Sprite (frame_light1)").GetComponent<SpriteRenderer>().sprite = sp;

					}
				}
			}
			
			// The head lock is released only when the rows outnumber maxLines.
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
				// With no rows, the list camera is hidden.
				listcamera.gameObject.SetActive(false);
			}
			else
			{
				listcamera.gameObject.SetActive(true);
			}
			
			table.repositionNow = true;
        }
		
		/// <summary>
		/// Waits for the WWW request to finish, then shows its texture on the given object's
		/// UITexture.
		/// </summary>
		public IEnumerator freshSprite(string url, GameObject sprite)
		{
			WWW www = new WWW(url);
			yield return(www);
			
			MyDebug.Log("friend","download over");
			
			sprite.transform.GetComponent<UITexture>().mainTexture = www.texture;
		}
		
		void fresh(object bean)
		{
			if(freshitem!=null&&bean!=null)
			{
				QQFriendBean tableinfo = (QQFriendBean)bean;
				GameObject go = freshitem;

				// Changes are made only when OpisOff is 0 and the bean belongs to the logged-in
				// uid; the freshitem row then shows ON.
				if(tableinfo.OpisOff==0)
				{
					if(((string)GlobalGame.QQLoginTable["uid"]).Equals(tableinfo.opsFriendSub))
					{
						go.transform.FindChild("l_state").GetComponent<UILabel>().text = "ON";
					}
				}
			}
		}
	}
}
