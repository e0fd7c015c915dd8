/*
 * Builds a scrolling grid of card tiles from CardManager data once the card_item prefab has
 * loaded, and keeps that grid in step with CardManager change notifications. Start requests the
 * prefab. Update calls drawlist(null) once the prefab is present and isinit is false, and OnEnable
 * clears isinit so that each enable draws the list again. dosthbeforeenter subscribes
 * drawlistupdate and dosthbeforeexit unsubscribes it and destroys the tiles, so the two must run
 * as a pair. drawlist sorts the cards by star and level and can move score-type or lineup cards to
 * the front. It then fills each tile's labels, click parameters and click handler, and finally
 * refreshes the material-choose panel if one exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object=UnityEngine.Object;
namespace AssemblyCSharp
{
	/// <summary>
	/// Screen that lists the player's cards as tiles. It is built once, when the tile prefab has
	/// loaded; a card that CardManager reports deleted loses its tile, and any other change
	/// draws the list again.
	/// </summary>
	public class CardListShow:FunctionBasic
	{
		public UITable table;
		private CardManager cardManager;
		/// <summary>
		/// When false, cards that CardBasic reports as in use get no tile at all.
		/// </summary>
		public bool isUsingShow=false;
		/// <summary>
		/// Any value other than "Desc" sorts both star and level ascending.
		/// </summary>
		public string priority="Desc";
		/// <summary>
		/// Holds either a single card key or several keys, each wrapped as "|key|"; a card that
		/// matches gets no tile.
		/// </summary>
		public string sCardSelfID;
		/// <summary>
		/// A non-empty value puts the cards of the five lineup slots ahead of all other cards.
		/// </summary>
		public string isUpWei=string.Empty;
		/// <summary>
		/// A non-empty value other than "xianshi" puts score-type cards first; "xianshi" skips the
		/// score-type step entirely.
		/// </summary>
		public string isUpLevel=string.Empty;
		public GameObject[] ActiveObj;
		public GameObject[] UnActiveObj;
		public GameObject[] ActiveAnim;
		public GameObject[] UnActiveAnim;
		public UIDraggableCamera listcamera;
		/// <summary>
		/// If the card list holds more entries than this, the head of listcamera is unlocked;
		/// otherwise it is locked.
		/// </summary>
		public int maxLines;

		public bool isNeedTips=true;

		/// <summary>
		/// Tiles of in-use cards use these in place of ActiveObj and UnActiveObj.
		/// </summary>
		public GameObject[] UsingActiveObj;
		public GameObject[] UsingUnActiveObj;
		//球星身上需要使用其他图标的物件
		public string[] cardchild;

		/// <summary>
		/// Key of the card that gets the Sprite (duixiang) highlight; it is read from buttonPara in
		/// OnEnable.
		/// </summary>
		private string sChooseCard=string.Empty;
		// Use this for initialization
		void Start () 
		{	
			base.Start();
			// getprepareAsset may return the asset at once; otherwise mainasset is null, and the
			// coroutine loads the asset and hands it to setmyobj later.
			ResOldBean r=ResOldBeanBasic.getInstance().getprepareAsset("ui_res/ui/card_item",new setMyObj(setmyobj),0);
			prefabobj=r.mainasset;
			if(prefabobj==null)
			{
				StartCoroutine(ResOldBeanBasic.getInstance().getRes(r,new setMyObj(setmyobj),0));
			}

		}
		public void setmyobj(Object o,object i)
		{
			prefabobj=o;
		}
		//建立球星LIST
		private bool isinit=false;

		private Object popup_o;
		public GameObject o;
		/// <summary>
		/// Stays null until the prefab arrives; Update waits on it before the first draw.
		/// </summary>
		private Object prefabobj=null;
		private void setCard_item(Object oo)
		{
			popup_o=oo;
			o=(GameObject)popup_o;

		}
		public void  Update()
		{
			// Runs the full draw once per enable. A non-delete change also clears isinit in
			// drawlist, which triggers another full draw here.
			if(!isinit&&prefabobj!=null){
				isinit=true;
				drawlist(null);
			}
		}
		public void OnEnable()
		{
			// Concatenating with string.Empty turns a null parameter into "", so sCardSelfID is
			// never null when drawlist runs.
			sCardSelfID=buttonPara!=null?buttonPara.getPara("sCardSelfID")+string.Empty:string.Empty;
			table=this.gameObject.transform.GetComponent<UITable>();
			//邦定回调的类
			cardManager=(CardManager)BeanManager.getManagerInstance("CardManager");

			if(buttonPara!=null){
				object oChooseCard=buttonPara.getPara("sChooseCard");
				if(oChooseCard!=null)
					sChooseCard=oChooseCard+string.Empty;
			}
			// Makes Update redraw on the first frame that has the prefab available.
			isinit=false;


		}
		public override string dosthbeforeenter ()
		{

			// Registered under the CardManager type name; dosthbeforeexit removes it with the same
			// key.
			BeanManager.RegistUpdateInfo("AssemblyCSharp.CardManager",new updateInfo(drawlistupdate));
			return string.Empty;
		}
		public override void dosthbeforeexit ()
		{
			BeanManager.RemoveUpdateInfo("AssemblyCSharp.CardManager",new updateInfo(drawlistupdate));
			// Destroy takes effect at the end of the frame, so childCount and GetChild(i) stay
			// valid for the whole loop.
			int count=this.gameObject.transform.childCount;
			try
			{
				if(count>0)
				{
					for(int i=0;i<count;i++)
					{
						
						Destroy(this.gameObject.transform.GetChild(i).gameObject);
					}
				}
				
			}catch(Exception e)
			{
				Debug.LogWarning("e="+e.ToString());
			}
		}
		
		private void drawlistupdate(object bean)
		{
			drawlist(bean);
			
		}
		/**
		 * 绘制LIST
		 **/ 
		private void    drawlist(object bean)
		{
			//如果改变过来的是单个的BEAN
			if(bean!=null)
			{
				// A deleted card loses its tile; any other change clears every tile, and the next
				// Update draws the list again.
				bool isDel=((Bean)bean).getDoType()==Bean_Do_Type.del;
				for (int i=0;i<this.gameObject.transform.childCount;i++) 
				{
					// ParaValue[0] holds the card key whenever CardEvent adds no parameters of its
					// own; that key is how a deleted bean finds its tile.
					string k=this.gameObject.transform.GetChild(i).FindChild("card_item_btn").GetComponent<clickbutton>().ParaValue[0];
					//比较ID是否一致
					if(!isDel||((CardBean)bean).getKey().Equals(k))
					{
						Destroy(this.gameObject.transform.GetChild(i).gameObject);//消除该实例化对象
					}
					
				}
				if(!isDel)
				{
					isinit=false;
				}
				// Lets UITable close the gaps left by the removed tiles.
				this.table.repositionNow=true;
				return ;
				
			}
			if(buttonPara==null)
			{
				Debug.LogWarning("cardlistshow drawlist buttonPara is null");
				return ;
			}
			// Keys are wrapped as "|key|". Matching tiles get the Sprite (cs_chark) mark, which
			// CardMeterialChoose.updateInfo counts as selected.
			string allChooseID=buttonPara.getPara("sAllChooseID")+string.Empty;
			OrderType[] ots=null;
			if(priority.Equals("Desc"))
			{
				ots=new OrderType[2]{OrderType.Desc,OrderType.Desc};
			}else
			{
				ots=new OrderType[2]{OrderType.Asc,OrderType.Asc};
			}
			// Sorted by OpiStar first and OpiLevel second, both in the direction chosen above.
			List<Bean> lb=cardManager.getListFromCollection(new string[]{"OpiStar","OpiLevel"},
			                                    ots,null,null);	
			if(!"xianshi".Equals(isUpLevel))
			{
				//按照球衣星级排序
				List<Bean> lb1=new List<Bean>();
				List<Bean> originallb=lb;
				// originallb is the same list as lb. Walking backwards keeps RemoveAt from
				// shifting entries the loop has not yet visited.
				for(int i=lb.Count-1;i>=0;i--)
				{
					//获取实际卡片信息
					CardSysBean cardsysB=(CardSysBean)BeanManager.getManagerInstance(typeof(CardSysManager)).
						getBeanWithOutNet(((CardBean)lb[i]).OpsCardID);
					//通过ID加载实际的球星信息
					//截取球星类型是否为球衣类型，如果是则记录在LIST里面
					string sAttType=cardsysB.OpsCardAttType;
					// Any attribute type that contains "score" counts. A card with no system bean
					// would throw on the line above.
					if(sAttType.IndexOf("score")>=0)
					{
						lb1.Add(originallb[i]);
						originallb.RemoveAt(i);
					}
				}
				// Number of score-type cards, which is also where they end in lb1.
				int cardjswz=lb1.Count;
				//按照最新级别排序
				if(isUpLevel!=null&&!string.Empty.Equals(isUpLevel))
				{
					for(int i=0;i<originallb.Count;i++)
					{
						lb1.Add(originallb[i]);
					}
					// lb1 holds the score-type cards in reverse order. For lb [A(score), B,
					// C(score)], lb1 is [C, A] and lb is [B]; the reversed copy gives [A, C], and
					// lb becomes [A, C, B]. When isUpLevel is empty, this block is skipped and the
					// score-type cards stay out of lb.
					lb.Clear();
					//按照顺序 依次加入
					for(int i=cardjswz-1;i>=0;i--)
					{
						lb.Add(lb1[i]);
					}
					for(int i=cardjswz;i<lb1.Count;i++)
					{
						lb.Add(lb1[i]);
					}
				}
			}

			//按照球员上阵排序
			if(isUpWei!=null&&!string.Empty.Equals(isUpWei))
			{
				// Only the first five entries are kept as slots, so the list must hold at least
				// five beans or the writes below throw.
				List<Bean> lbcard=BeanManager.getManagerInstance("CardFightManager").getListFromCollection("OpiLevel",
					                                                                 OrderType.Desc,null,null);	
				List<Bean> ll=lb;
				
				//按顺序按照国家球阵数组，将球员信息和数据取出，先放到队列里
				for(int i=0;i<5;i++)
				{
					//根据球员的类型 和形象 获取球员的BEAN
					CardFight cf=(CardFight)BeanManager.getManagerInstance("CardFightManager").
						getBeanWithOutNet(""+(i+1)+"|"+GlobalGame.sUID+"|1");
					
					// Slot beans are keyed "slot|uid|1" for slots 1 to 5. Each slot's card
					// replaces entry i of lbcard.
					Bean b=BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(cf.OpsCardId);
					
					lbcard[i]=b;
				}
				// ll and lb are the same list, so in-use cards leave lb here, and walking
				// backwards keeps RemoveAt from skipping any entry.
				for(int i=lb.Count-1;i>=0;i--)
				{
					bool isusing=CardBasic.getInstance().checkIsUsing((CardBean)lb[i]);
					if(isusing)
					{
						//删除阵容中的
						ll.RemoveAt(i);
					}
				}
				for(int i=0;i<lb.Count;i++)
				{
					lbcard.Add(lb[i]);
				}

				// lbcard now holds the lineup cards followed by the remaining cards, and its
				// contents replace lb.
				lb.Clear();
				lb.AddRange(lbcard);
			}
			if(lb==null||lb.Count<=0)
			{
				return ;
			}
			CardEvent cpledge_concent=this.gameObject.GetComponent<CardEvent>();
			//绘制图表
			for(int i=0;i<lb.Count;i++)
			{
				bool isusing=CardBasic.getInstance().checkIsUsing((CardBean)lb[i]);
				// In-use cards are dropped here unless isUsingShow is set.
				if(isusing&&!isUsingShow)continue;

				bool isself=false;
				// A key matches either exactly or as "|key|" inside a list of keys; the matching
				// card gets no tile. getCardKey returns "0" for a card that CardManager lacks.
				if(sCardSelfID.Equals(getCardKey(lb[i]))||sCardSelfID.IndexOf("|"+getCardKey(lb[i])+"|")>=0)
				{
					isusing=true;
					isself=true;
				}else
				{

					GameObject tile=(GameObject)Instantiate(prefabobj);

					tile.GetComponent<UIDragCamera>().draggableCamera=listcamera;
					GameObject tileBtn=tile.transform.FindChild("card_item_btn").gameObject;

					tileBtn.transform.FindChild("player").GetComponent<AutoAddCardPrefab>().sCardSysID=((CardBean)lb[i]).OpsCardID;

					tile.name="item"+T.getOrderStr(i);
					tile.transform.parent=table.transform;
					tile.transform.localScale=new Vector3(1,1,1);
					tile.transform.localRotation = Quaternion.Euler(Vector3.zero);
					if(!StringDeal.isNull(allChooseID)&&allChooseID.IndexOf("|"+lb[i].getKey()+"|")>=0)
					{
						tileBtn.transform.FindChild("Sprite (cs_chark)").gameObject.SetActive(true);
					}
					// In-use cards get the Using* activation lists and show every cardchild
					// object; all other cards hide those objects.
					if(isusing)
					{

						tileBtn.GetComponent<clickbutton>().ActiveGameObject=UsingActiveObj;
						tileBtn.GetComponent<clickbutton>().UnActiveGameObject=UsingUnActiveObj;
						tileBtn.GetComponent<clickbutton>().ActiveAnim=ActiveAnim;
						tileBtn.GetComponent<clickbutton>().UnActiveAnim=UnActiveAnim;

						if(cardchild!=null)
						{
							for(int j=0;j<cardchild.Length;j++)
							{
								tileBtn.transform.FindChild(cardchild[j]).gameObject.SetActive(true);
							}
						}
						
					}else
					{
						tileBtn.GetComponent<clickbutton>().ActiveGameObject=ActiveObj;
						tileBtn.GetComponent<clickbutton>().UnActiveGameObject=UnActiveObj;
						tileBtn.GetComponent<clickbutton>().ActiveAnim=ActiveAnim;
						tileBtn.GetComponent<clickbutton>().UnActiveAnim=UnActiveAnim;
						
						if(cardchild!=null)
						{
							for(int j=0;j<cardchild.Length;j++)
							{
								
								tileBtn.transform.FindChild(cardchild[j]).gameObject.SetActive(false);
							}
						}
					}
					

					// getCardLevel returns "0" for a missing card, so int.Parse still receives a
					// number in that case.
					int opilevel=int.Parse(getCardLevel(lb[i]));
					tileBtn.transform.FindChild("l_lv").GetComponent<UILabel>().text="等级："+opilevel;
					tileBtn.transform.FindChild("l_attack").GetComponent<UILabel>().text="攻击："+ getCardAttack(lb[i]);
					tileBtn.transform.FindChild("l_defence").GetComponent<UILabel>().text="防御："+ getCardDefense(lb[i]);
					tileBtn.transform.FindChild("l_hp").GetComponent<UILabel>().text="血值："+getCardHP(lb[i]);
					tileBtn.transform.FindChild("l_name").GetComponent<UILabel>().text=getCardName(lb[i])+"";
					
					tileBtn.GetComponent<UIDragCamera>().draggableCamera=listcamera;
					// The four values are the card key twice, then its OpsCardID twice.
					tileBtn.GetComponent<clickbutton>().sParaKey=new string[]{"sChooseCardID","sCardUserID","cardsysID","xqcardfightID"};
					tileBtn.GetComponent<clickbutton>().ParaValue=new string[]{lb[i].getKey(),lb[i].getKey(),
						((CardBean)cardManager.getBeanWithOutNet(lb[i].getKey())).OpsCardID,((CardBean)cardManager.getBeanWithOutNet(lb[i].getKey())).OpsCardID};
					
					tileBtn.GetComponent<CardItemInfo>().sCardKey=lb[i].getKey();

					if(!StringDeal.isNull(sChooseCard)){
						if(sChooseCard.Equals(lb[i].getKey()))
						{
							tileBtn.transform.FindChild("Sprite (duixiang)").gameObject.SetActive(true);
							
						}else
							tileBtn.transform.FindChild("Sprite (duixiang)").gameObject.SetActive(false);
					}else
						tileBtn.transform.FindChild("Sprite (duixiang)").gameObject.SetActive(false);
					CardSysBean cardsysB=(CardSysBean)BeanManager.getManagerInstance("CardSysManager").getBean(((CardBean)lb[i]).OpsCardID);
					//储存球员上阵的key值
					if(cpledge_concent!=null){
						// When CardEvent has parameters of its own, the tile's arrays become the
						// event's entries followed by the tile's four. Event entries keep their
						// index, except the four reserved names, whose slots stay null. For
						// example, event keys {"a","cardsysID"} give
						// {"a",null,"sChooseCardID","sCardUserID","cardsysID","xqcardfightID"}.
						if(cpledge_concent.sParaKey!=null&&cpledge_concent.sParaKey.Length>0)
						{

							string[] sParaKey=new string[cpledge_concent.sParaKey.Length+
							                             tileBtn.GetComponent<clickbutton>().sParaKey.Length];
							
							string[] ParaValue=new string[cpledge_concent.sParaKey.Length+
							                              tileBtn.GetComponent<clickbutton>().sParaKey.Length];
							for(int z=0;z<cpledge_concent.sParaKey.Length;z++)
							{
								if("sChooseCardID".Equals(cpledge_concent.sParaKey[z])||
								   "sCardUserID".Equals(cpledge_concent.sParaKey[z])||
								   "cardsysID".Equals(cpledge_concent.sParaKey[z])||
								   "xqcardfightID".Equals(cpledge_concent.sParaKey[z]))
								{
									continue;
								}
								sParaKey[z]=cpledge_concent.sParaKey[z];
								ParaValue[z]=cpledge_concent.ParaValue[z];
							}
							string[] clicksParaKey=tileBtn.GetComponent<clickbutton>().sParaKey;
							string[] clicksParaValue=tileBtn.GetComponent<clickbutton>().ParaValue;
							for(int j=0;j<clicksParaKey.Length;j++)
							{
								sParaKey[j+cpledge_concent.sParaKey.Length]=clicksParaKey[j];
								ParaValue[j+cpledge_concent.sParaKey.Length]=clicksParaValue[j];
							}
							tileBtn.GetComponent<clickbutton>().sParaKey=sParaKey;
							tileBtn.GetComponent<clickbutton>().ParaValue=ParaValue;
						}
						// Clicks on the tile go to CardEvent.ClickCardChoose.
						tileBtn.GetComponent<clickbutton>().addClickCard(new ClickCardDelegate ( cpledge_concent.ClickCardChoose));
						// For an in-use card with tips on: if ActiveObj holds an object named
						// "pop", the tile stays clickable. Otherwise clicks are blocked, the tile
						// carries a "using" popup instead, and its scale effect is turned off.
						if(isNeedTips&&isusing&&!isself)
						{
							//判断当前节点下有没有需要创建的节点动画
							bool isHaveNextAni=false;
							foreach(GameObject go in ActiveObj)
							{
								if(go.name=="pop")
								{
									isHaveNextAni=true;
									break;
								}
							}
							if(!isHaveNextAni)
							{
								tileBtn.GetComponent<clickbutton>().canClick=false;
								tileBtn.GetComponent<UiSoundEffect>().click_isback=false;
								
								tileBtn.GetComponent<clickbutton>().popName="using";
								tileBtn.GetComponent<clickbutton>().popDetial="球星已上位";
								UIButtonScale buttonscale=tileBtn.GetComponent<UIButtonScale>();
								if(buttonscale!=null)
								{
									buttonscale.enabled=false;
									
								}
							}else
							{
								tileBtn.GetComponent<clickbutton>().canClick=true;
								tileBtn.GetComponent<UiSoundEffect>().click_isback=true;
								
							}
						}else
						{
							tileBtn.GetComponent<clickbutton>().canClick=true;
							tileBtn.GetComponent<UiSoundEffect>().click_isback=true;
						}
					}
					tileBtn.SetActive(true);
				}
				
			}
			
			// Keeps the material panel's money and experience totals in step with the check marks
			// just drawn.
			GameObject materialChoose=GameObject.Find("material-choose");
			if(materialChoose!=null){
				materialChoose.GetComponent<CardMeterialChoose>().updateInfo();
			}

			if(lb.Count>maxLines){
				listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(false);
			}else{
				listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(true);
			}

			if(lb.Count==0){
				listcamera.gameObject.SetActive(false);
			}else{
				listcamera.gameObject.SetActive(true);
			}
			table.repositionNow=true;
		}
		//　获取等级
		public string getCardLevel(Bean cardFightBean1)
		{
			// Each getter below reads the card from CardManager again by key and returns a fixed
			// fallback string when the card is absent.
			Bean be=BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(cardFightBean1.getKey());
			if(be==null)
			{
				return "0";
			}
			
			
			return 				((CardBean)be).OpiLevel+string.Empty;
		}

		public string getCardSprite(Bean cardFightBean1)
		{
			
			Bean be=BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(cardFightBean1.getKey());
			if(be==null)
			{
				return "0";
			}
			
			
			// For a present card, CardSysBasic chooses the sprite name.
			return CardSysBasic.getInstance().getCardSprite((CardBean)be);
		}
		public string getCardAttbgSprite(Bean cardFightBean1)
		{
			
			Bean be=BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(cardFightBean1.getKey());
			if(be==null)
			{
				return "frame_wind1";
			}
			
			Bean cs=BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(((CardBean)be).OpsCardID);
			if(cs==null){
				return "frame_wind1";
			}
			// For an attribute type "wind" this returns "frame_wind1", the same name used when the
			// card or its system bean is missing.
			return "frame_"+((CardSysBean)cs).OpsCardAttType+"1";
		}
		public string getCardAttfraSprite(Bean cardFightBean1)
		{
			Bean be=BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(cardFightBean1.getKey());
			if(be==null)
			{
				return "frame_wind";
			}
			Bean cs=BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(((CardBean)be).OpsCardID);
			if(cs==null){
				return "frame_wind";
			}
			// Builds the same name as getCardAttbgSprite, without the trailing "1".
			return "frame_"+((CardSysBean)cs).OpsCardAttType;
		}

		public string getCardKey(Bean cardFightBean1)
		{
			Bean be=BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(cardFightBean1.getKey());
			if(be==null)
			{
				return "0";
			}
			
			
			// Returns the key of the CardManager copy, so the self-card check in drawlist sees "0"
			// for any card that CardManager lacks.
			return 				((CardBean)be).getKey()+string.Empty;
		}
		
		public string getCardAttack(Bean cardFightBean1)
		{
			Bean be=BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(cardFightBean1.getKey());
			if(be==null)
			{
				return "0";
			}
			
			
			int att=CardBasic.getInstance().getCardAtt((CardBean)be);
			
			
			
			
			return string.Empty+att;
		}
		public string getCardHP(Bean cardFightBean1)
		{
			Bean be=BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(cardFightBean1.getKey());
			if(be==null)
			{
				return "0";
			}
			
			
			int att=CardBasic.getInstance().getCardHP((CardBean)be);
			
			
			
			
			return string.Empty+att;
		}
		public string getCardDefense(Bean cardFightBean1)
		{
			Bean be=BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(cardFightBean1.getKey());
			if(be==null)
			{
				return "0";
			}
			
			
			int att=CardBasic.getInstance().getCardDef((CardBean)be);
			
			return string.Empty+att;
		}
		public string getCardName(Bean cardFightBean1)
		{
			Bean be=BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(cardFightBean1.getKey());
			if(be==null)
			{
				return "0";
			}
			
			
			// Reads the system card through getBean, whereas the other getters use
			// getBeanWithOutNet.
			CardSysBean cs=(CardSysBean)BeanManager.getManagerInstance("CardSysManager").getBean(((CardBean)be).OpsCardID);
			return 				cs.OpsCardName+string.Empty;
		}


		
	}

}
