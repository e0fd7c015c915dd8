/*
 * Shows a scrollable list of goods rows under this object. Start loads the row prefab, possibly
 * through a coroutine that calls setmyobj later; Update waits for the prefab, then builds one row
 * per bean of the goods tree node at index. dosthbeforeenter clears isInit so the next Update
 * rebuilds, and dosthbeforeexit destroys the rows.
 */
using UnityEngine;
using System;
namespace AssemblyCSharp
{
	public class SpriteListShow :FunctionBasic
	{
		public UIDraggableCamera listcamera;
		public GameObject UITiledSpriteCurrent;
		public GameObject UITiledSpriteNow;
		public GameObject[] UnActiveGameObject;
		
		public GameObject[] ActiveGameObject;
		
		public UITable table;
		
		public string sRowPrefabName = string.Empty;
		
		public string index;

		public int maxLines;
		
		bool  isInit = false;

		UnityEngine.Object  prefabobj;

		public SpriteListShow()
		{
			
		}
		
		void Start ()
		{
			base.Start();
			
			table  = this.gameObject.transform.GetComponent<UITable>();
			
			// getprepareAsset may return the asset at once; when mainasset is null the coroutine
			// loads it and setmyobj stores it, which Update polls for.
			ResOldBean  bean  = ResOldBeanBasic.getInstance().getprepareAsset(this.sRowPrefabName,setmyobj, 0);
			prefabobj = bean.mainasset;
			if(prefabobj == null)
			{
				StartCoroutine(ResOldBeanBasic.getInstance().getRes(bean,setmyobj, 0));
			}
		}

		public void setmyobj(UnityEngine.Object o,object i)
		{
			
			prefabobj = o;
		}

		
		
		public  override string dosthbeforeenter()
		{
			isInit = false;
			return UITiledSpriteNow.name;
		}
		void    OnEnable()
		{
			base.OnEnable();
		}
		public override void dosthbeforeexit()
		{
			int  c  = this.gameObject.transform.childCount;
			
			try
			{
				if(c>0)
				{
					for(int i=0;i<c;i++)
					{
						// Destroy takes effect at the end of the frame, so GetChild(i) stays valid
						// while this loop runs.
						UnityEngine.Object.Destroy(this.gameObject.transform.GetChild(i).gameObject);
					}
				}
				
			}catch(Exception e)
			{
				Debug.LogWarning("e="+e.ToString());
			}
		}	
		
		
		void Update ()
		{
			if(!isInit && prefabobj != null)
			{
				isInit = true;
				
				GoodsTree tree  = ((GoodsManager)BeanManager.getManagerInstance("GoodsManager")).getTree(this.index);
				
				
				if(tree != null)
				{
					addRowObject(tree);
				}
			}
			
			
		}
		
		
		
		void addRowObject(GoodsTree list)
		{

			int  c  = this.gameObject.transform.childCount;
			
			try
			{
				if(c>0)
				{
					for(int i=0;i<c;i++)
					{
						UnityEngine.Object.Destroy(this.gameObject.transform.GetChild(i).gameObject);
					}
				}
				
			}catch(Exception e)
			{
				Debug.LogWarning("e="+e.ToString());
			}
			
			
			// A missing beanList counts as empty.
			int   goodsCount  = list.beanList == null ? 0 : list.beanList.Count;
			GoodsBean  bean  =null;
			BuySpriteLogic  uisb  =null;
			MyDebug.Log("friend", "friend list count:"+goodsCount);
			for(int i=0;i<goodsCount;i++)
			{
				bean = (GoodsBean)list.beanList[i];
				GameObject  obj  = (GameObject)UnityEngine.Object.Instantiate(this.prefabobj);
				obj.name =  "item"+T.getOrderStr(i+1);
				obj.transform.parent =  this.gameObject.transform;
				
				obj.transform.FindChild("l_name").GetComponent<UILabel>().text = "" + bean.opsGoodsName;
				obj.transform.FindChild("l_price").GetComponent<UILabel>().text = "[3f0000]" + bean.opiGoldPrice + "[-]";
				
				obj.transform.FindChild("Button").GetComponent<UIDragCamera>().draggableCamera = this.listcamera;
				obj.transform.GetComponent<UIDragCamera>().draggableCamera = this.listcamera;
				
				
				obj.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
				obj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				
				
				
				obj.SetActive(true);
				
				// Each row's Button_del gets the goods ID, the same index path and the windows to
				// swap, so BuySpriteLogic can find the goods and open the top-up windows.
				uisb = obj.transform.FindChild("Button_del").GetComponent<BuySpriteLogic>();
				
				uisb.sGoodsID = bean.opsGoodsID;
				
				uisb.sIndex = this.index;
				uisb.UnActiveGameObject =  this.UnActiveGameObject;
				uisb.ActiveGameObject =  this.ActiveGameObject;
			}
			
			// Example: with maxLines 4, five rows pass false to setIsLockingHead and four or fewer
			// pass true; no rows also hides the list camera.
			if(goodsCount>this.maxLines)
			{
				listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(false);
			}
			else
			{
				listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(true);
			}
			
			if(goodsCount == 0)
			{
				listcamera.gameObject.SetActive(false);
			}
			else
			{
				listcamera.gameObject.SetActive(true);
			}
			
			// Asks UITable to lay out the new rows.
			this.table.repositionNow =  true;
			
			
		}
		
	}
}
