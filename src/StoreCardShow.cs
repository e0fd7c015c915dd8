/*
 * Builds a scrollable card-goods list with the same load and rebuild cycle as SpriteListShow:
 * Start loads the row prefab, Update builds rows once per entry from the goods tree node at index,
 * and dosthbeforeexit destroys them. Each row also shows level-1 card stats and the card's name,
 * head sprite, frame and stars, found through the goods bean's foreign ID.
 */
using UnityEngine;
using System;
namespace AssemblyCSharp
{
	public class StoreCardShow :FunctionBasic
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
		
		/// <summary>
		/// Cleared by dosthbeforeenter and set by Update, so rows are built once per entry into
		/// this function.
		/// </summary>
		bool  isInit = false;

		UnityEngine.Object  prefabobj;

		public StoreCardShow()
		{
			
		}
		
		void Start ()
		{
			base.Start();
			
			table  = this.gameObject.transform.GetComponent<UITable>();
			
			// getprepareAsset may return the asset at once; when mainasset is null the coroutine
			// loads it and setmyobj stores it for Update to pick up.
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
			
			
			
			
			// A missing beanList counts as empty, because GoodsTree leaves it null until a bean is
			// stored under that tag.
			int   count  = list.beanList == null ? 0 : list.beanList.Count;
			GoodsBean  bean  =null;
			BuyCardLogic  uisb =null;
			MyDebug.Log("friend", "friend list count:"+count);
			for(int i=0;i<count;i++)
			{
				bean = (GoodsBean)list.beanList[i];
				GameObject  row  = (GameObject)UnityEngine.Object.Instantiate(this.prefabobj);
				row.name =  "item"+T.getOrderStr(i+1);
				row.transform.parent =  this.gameObject.transform;
				
				row.transform.FindChild("l_price").GetComponent<UILabel>().text = "[3f0000]" + bean.opiGoldPrice + "[-]";
				
				row.transform.FindChild("Button").GetComponent<UIDragCamera>().draggableCamera = this.listcamera;
				row.transform.GetComponent<UIDragCamera>().draggableCamera = this.listcamera;
				
				// A temporary CardBean with the foreign ID as card ID and level 1 exists only to
				// ask CardBasic for stats, so the shown values are level-1 values.
				CardBean cardbean = new CardBean("temp");
				cardbean.OpsCardID = bean.opsForeignID;
				cardbean.OpiLevel = 1;
				int hp = CardBasic.getInstance().getCardHP(cardbean);
				int attack = CardBasic.getInstance().getCardAtt(cardbean);
				int defence = CardBasic.getInstance().getCardDef(cardbean);
				row.transform.FindChild("l_attack").GetComponent<UILabel>().text = "攻击：" + attack;
				row.transform.FindChild("l_defence").GetComponent<UILabel>().text = "防御：" + defence;
				row.transform.FindChild("l_hp").GetComponent<UILabel>().text = "HP：" + hp;
				
				// The same foreign ID keys the card system bean, read without a network call, for
				// the name, sprites and stars.
				CardSysBean cardSysbean = (CardSysBean)BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(bean.opsForeignID);
				
				row.transform.FindChild("l_name").GetComponent<UILabel>().text = "" + cardSysbean.OpsCardName;
				
				row.transform.FindChild("headpanel").FindChild("Sprite (head_xlv)").GetComponent<UISprite>().spriteName =CardSysBasic.getInstance().getCardSprite(cardSysbean);
				row.transform.FindChild("headpanel").FindChild("Sprite (frame_loc)").GetComponent<UISprite>().spriteName = CardSysBasic.getInstance().getCardLoc(cardSysbean);
				row.transform.FindChild("l_xx").GetComponent<UILabel>().text = cardSysbean.OpiStar.ToString();
				
				row.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
				row.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				
				
				
				row.SetActive(true);
				
				
				// Button_del gets the goods ID, index path and window arrays so BuyCardLogic can
				// act on this row.
				uisb = row.transform.FindChild("Button_del").GetComponent<BuyCardLogic>();
				uisb.sGoodsID = bean.opsGoodsID;
				uisb.sIndex = this.index;
				uisb.UnActiveGameObject =  this.UnActiveGameObject;
				uisb.ActiveGameObject =  this.ActiveGameObject;
			}
			
			
			// Example: maxLines 3 and 4 cards passes false to setIsLockingHead; 3 or fewer pass
			// true. No cards also hides the list camera.
			if(count>this.maxLines)
			{
				listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(false);
			}
			else
			{
				listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(true);
			}
			
			if(count == 0)
			{
				listcamera.gameObject.SetActive(false);
			}
			else
			{
				listcamera.gameObject.SetActive(true);
			}
			
			// Marks the table for re-layout of the added rows.
			this.table.repositionNow =  true;
			
			
		}
		
	}
}
