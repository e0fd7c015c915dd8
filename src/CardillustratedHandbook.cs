/*
 * Builds the scrolling card catalogue list under an NGUI UITable, with one row per entry from the
 * card system manager, sorted by OpsCardID in descending order. Start asks the resource cache for
 * the row prefab; when it is not cached yet, it starts a loading coroutine whose callback,
 * setmyobj, stores the prefab. Update polls until the prefab exists and isinit is false, then
 * calls addlist once; OnEnable clears isinit, so each enable builds the rows again. addlist
 * creates the first batch in that frame and hands the remaining rows to initRest, which continues
 * a frame later. dosthbeforeexit removes the generated rows but keeps children named "0" to "4".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
		
namespace AssemblyCSharp
{
	public class CardillustratedHandbook : FunctionBasic
	{

		public CardSysManager cardSysManager;
		public UITable table;
		public UIDraggableCamera listcamera;
		private Bean[] cardFightBean = new Bean[5];
		private string[] cardid = new string[5];
		public int maxLines;
		public CardIdentifyBasic cardIdentifyBasic;

		private Object card_item_o;
		private Object prefabobj;
		/// <summary>
		/// This is an index threshold, not a row count: addlist builds rows for indices 0 through
		/// initNUms (41 rows with the default 40), and initRest starts at initNUms+1.
		/// </summary>
		public int initNUms = 40;//初始化数量
		/// <summary>
		/// Update sets this before calling addlist, so the list is built only once per enable;
		/// OnEnable clears it.
		/// </summary>
		public bool isinit = false;

		public GameObject o;

		private void Start(){
			base.Start();
			ResOldBean resbean;
			// getprepareAsset returns the cache entry; a non-null mainasset means the prefab is
			// already loaded, and Update can build rows on its next call.
			resbean = ResOldBeanBasic.getInstance().getprepareAsset("ui_res/ui/list-syscard",setmyobj,0);
			prefabobj = resbean.mainasset;//有已经缓存
			if (prefabobj == null) {
				// Otherwise getRes loads the prefab asynchronously and hands it to setmyobj; until
				// then prefabobj stays null and Update keeps waiting.
				StartCoroutine(ResOldBeanBasic.getInstance().getRes(resbean,setmyobj,0));
			}
		}

		/// <summary>
		/// Load callback for the row prefab; the second argument (the 0 passed in Start) is not
		/// used here.
		/// </summary>
		public void setmyobj(Object o,object i){
			prefabobj = o;
		}

		void setCard_item(Object  oo){
			card_item_o = oo;
			o = (GameObject)card_item_o;
		}


		public void OnEnable(){

			// The table and the card system manager are read again on every enable; clearing
			// isinit makes Update rebuild the list once the prefab is available.
			table = gameObject.transform.GetComponent<UITable>();
			cardSysManager = (CardSysManager)BeanManager.getManagerInstance("CardSysManager");
			isinit = false;
		}

		public void Update(){
			if (!isinit && prefabobj!=null) {
				isinit = true;
				addlist();
			}
		}

		/// <summary>
		/// Casts to CardSysBean and returns the bean's string conversion; a bean of another type
		/// throws InvalidCastException, and a null bean yields an empty string.
		/// </summary>
		public string getCardLevel(Bean cardFightBean1){
			return ((CardSysBean)cardFightBean1)+"";
		}
		/// <summary>
		/// 获取卡牌Sprite
		/// </summary>
		/// <returns>The card sprite.</returns>
		public string getCardSprite(Bean cardFightBean1){
			return ((CardSysBean)cardFightBean1).OpsCardResourceID;
		}
		/// <summary>
		/// Builds the attribute background sprite name: for example, an OpsCardAttType of "fire"
		/// gives "frame_fire1" here, while getCardAttfraSprite gives "frame_fire" for the border.
		/// </summary>
		public string getCardAttbgSprite(Bean cardFightBean1){
			return "frame_"+((CardSysBean)cardFightBean1).OpsCardAttType+"1";
		}

		public override void dosthbeforeexit ()
		{
			destroyall(this.gameObject);
		}

		public void destroyall(GameObject obj){

			// Unity defers Destroy until the end of the frame, so childCount and the child indices
			// stay unchanged while this loop runs, and every child is visited; children named "0"
			// to "4" are skipped and survive.
			for(int i=0;i<obj.transform.transform.childCount;i++){
				GameObject child = obj.transform.transform.GetChild(i).gameObject;
				if(child.name.Equals("0") || child.name.Equals("1") || child.name.Equals("2") || child.name.Equals("3") || child.name.Equals("4")){
					continue;
				}
				Destroy(child);
			}
		}
    
		/// <summary>
		/// 获取卡牌边框
		/// </summary>
		/// <returns>The card sprite.</returns>
		public string getCardAttfraSprite(Bean cardFightBean1){
			return "frame_"+((CardSysBean)cardFightBean1).OpsCardAttType;
		}

		/// <summary>
		/// 初始化剩余数据
		/// </summary>
		/// <returns>The rest.</returns>
		private IEnumerator initRest(){
			// Execution resumes on the next frame, so the first batch from addlist already exists
			// before this coroutine adds the rest; the list is fetched again here rather than
			// passed in.
			yield return null;//等待一帧
			List<Bean> l = cardSysManager.getListFromCollection("OpsCardID",OrderType.Desc,null,null);

			// Starts one past the last index addlist built: with initNUms 40 and 100 cards,
			// addlist makes indices 0–40 and this loop makes 41–99. With 41 or fewer cards,
			// addlist never starts this coroutine.
			for(var i = initNUms+1;i < l.Count;i++){
				GameObject oprefab = (GameObject)Instantiate(prefabobj);
				oprefab.GetComponent<UIDragCamera>().draggableCamera = listcamera;
				GameObject rowBtn = oprefab.transform.FindChild("list-syscard-btn").gameObject;
				CardEvent cardEvent = gameObject.GetComponent<CardEvent>();
				oprefab.name=T.getOrderStr(i);
				oprefab.transform.parent = table.transform;
				oprefab.transform.localScale = new Vector3(1f,1f,1f);
				
				cardIdentifyBasic = CardIdentifyBasic.getInstance();
				// Same per-row setup as in addlist: owned cards show their name, and unowned cards
				// show "No." plus the list index.
				if(cardIdentifyBasic.isOwnedCard((CardSysBean)l[i])){
					rowBtn.transform.FindChild("player").FindChild("Sprite (tub_kap_bei)").gameObject.SetActive(false);
					rowBtn.GetComponent<clickbutton>().UnActiveGameObject = GetComponent<CardEventXq>().UnActiveGameObject;
					rowBtn.GetComponent<clickbutton>().ActiveGameObject = GetComponent<CardEventXq>().ActiveGameObject;
					rowBtn.transform.FindChild("Label").GetComponent<UILabel>().text = ""+((CardSysBean)l[i]).OpsCardName;
				}else{
					rowBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "No." + i;
					UIButtonScale buttonScale = rowBtn.transform.GetComponent<UIButtonScale>();
					if(buttonScale!=null){
						buttonScale.enabled=false;
					}
				}
				
				rowBtn.GetComponent<clickbutton>().enterinto = "tv";
				rowBtn.transform.FindChild("player").FindChild("Background").GetComponent<InitHeadSprite>().spritename = CardSysBasic.getInstance().getCardSprite((CardSysBean)l[i]);
				rowBtn.transform.FindChild("player").FindChild("Background").GetComponent<InitHeadSprite>().InitSprite();
				
				rowBtn.transform.FindChild("player").FindChild("Sprite (frame_loc)").GetComponent<InitHeadSprite>().spritename = CardSysBasic.getInstance().getCardLoc((CardSysBean)l[i]);
				rowBtn.transform.FindChild("player").FindChild("Sprite (frame_loc)").GetComponent<InitHeadSprite>().InitSprite();
				
				rowBtn.transform.FindChild("player").FindChild("ybk").GetComponent<InitHeadSprite>().spritename = CardSysBasic.getInstance().getCardWK((CardSysBean)l[i]);;
				rowBtn.transform.FindChild("player").FindChild("ybk").GetComponent<InitHeadSprite>().InitSprite();
				rowBtn.GetComponent<UIDragCamera>().draggableCamera = listcamera;
				
				rowBtn.GetComponent<clickbutton>().sParaKey = new string[]{"cardsysID","cardLevel"};
				// Click parameters carry the card's key as cardsysID and a fixed cardLevel of "1".
				rowBtn.GetComponent<clickbutton>().ParaValue = new string[]{l[i].getKey(),"1"};
				
				if(cardEvent!=null){
					if(cardEvent.sParaKey != null && cardEvent.sParaKey.Length>0){
						string[] skparaKey = new string[cardEvent.sParaKey.Length + rowBtn.GetComponent<clickbutton>().sParaKey.Length];
						string[] skparaValue = new string[cardEvent.sParaKey.Length + rowBtn.GetComponent<clickbutton>().sParaKey.Length];
						for(int j = 0;j < cardEvent.sParaKey.Length;j++){
							skparaKey[j] = cardEvent.sParaKey[j];
							skparaValue[j] = cardEvent.ParaValue[j];
						}
						string[] skey =rowBtn.GetComponent<clickbutton>().sParaKey;
						string[]svalue = rowBtn.GetComponent<clickbutton>().ParaValue;
						for(int j = 0;j < skey.Length;j++){
							skparaKey[j + cardEvent.sParaKey.Length] = skey[j];
							skparaValue[j + cardEvent.sParaKey.Length] = svalue[j];
						}
					}
					// Registers the CardEvent's ClickCardChoose handler on the row; if this object
					// has no CardEvent, the row gets no card handler.
					rowBtn.GetComponent<clickbutton>().addClickCard(cardEvent.ClickCardChoose);
				}
				
				// Head locking on the list camera is released only when the total number of cards
				// exceeds maxLines; for example, maxLines 6 with 5 cards keeps it locked.
				if(l.Count > maxLines){
					listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(false);
				}else{
					listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(true);
				}
				
				if(l.Count == 0){
					listcamera.gameObject.SetActive(false);
				}else{
					listcamera.gameObject.SetActive(true);
				}
				
				// Set after each row so the UITable lays out again, including the rows added by
				// this coroutine.
				table.repositionNow = true;
			}
		}

		/// <summary>
		/// 添加到列表中
		/// </summary>
		private void addlist(){

			List<Bean> l = cardSysManager.getListFromCollection("OpsCardID",OrderType.Desc,null,null);

			for(var i = 0;i < l.Count;i++){
				// Reaching index initNUms+1 stops the synchronous loop: the table is marked for
				// re-layout of the rows built so far, and initRest continues from this index.
				if(i > initNUms){
					table.repositionNow = true;
					StartCoroutine(initRest());
					break;
				}

				GameObject oprefab = (GameObject)Instantiate(prefabobj);
				oprefab.GetComponent<UIDragCamera>().draggableCamera = listcamera;
				GameObject rowBtn = oprefab.transform.FindChild("list-syscard-btn").gameObject;
				CardEvent cardEvent = gameObject.GetComponent<CardEvent>();
				oprefab.name=T.getOrderStr(i);
				oprefab.transform.parent = table.transform;
				oprefab.transform.localScale = new Vector3(1f,1f,1f);
				oprefab.transform.localRotation = Quaternion.Euler(Vector3.zero);
				
				cardIdentifyBasic = CardIdentifyBasic.getInstance();
				// Owned cards hide the "Sprite (tub_kap_bei)" child, show the card name and take
				// their activate/deactivate targets from this object's CardEventXq; unowned cards
				// show "No." plus the list index and have their UIButtonScale disabled.
				if(cardIdentifyBasic.isOwnedCard((CardSysBean)l[i])){
					rowBtn.transform.FindChild("player").FindChild("Sprite (tub_kap_bei)").gameObject.SetActive(false);
					rowBtn.GetComponent<clickbutton>().UnActiveGameObject = GetComponent<CardEventXq>().UnActiveGameObject;
					rowBtn.GetComponent<clickbutton>().ActiveGameObject = GetComponent<CardEventXq>().ActiveGameObject;
					rowBtn.transform.FindChild("Label").GetComponent<UILabel>().text = ""+((CardSysBean)l[i]).OpsCardName;
				}else{
					rowBtn.transform.FindChild("Label").GetComponent<UILabel>().text = "No." + i;
					UIButtonScale buttonScale = rowBtn.transform.GetComponent<UIButtonScale>();
					if(buttonScale!=null){
						buttonScale.enabled=false;
					}
				}
				
				rowBtn.GetComponent<clickbutton>().enterinto = "tv";
				rowBtn.transform.FindChild("player").FindChild("Background").GetComponent<InitHeadSprite>().spritename = CardSysBasic.getInstance().getCardSprite((CardSysBean)l[i]);
				rowBtn.transform.FindChild("player").FindChild("Background").GetComponent<InitHeadSprite>().InitSprite();
				
				rowBtn.transform.FindChild("player").FindChild("Sprite (frame_loc)").GetComponent<InitHeadSprite>().spritename = CardSysBasic.getInstance().getCardLoc((CardSysBean)l[i]);
				rowBtn.transform.FindChild("player").FindChild("Sprite (frame_loc)").GetComponent<InitHeadSprite>().InitSprite();
				
				rowBtn.transform.FindChild("player").FindChild("ybk").GetComponent<InitHeadSprite>().spritename = CardSysBasic.getInstance().getCardWK((CardSysBean)l[i]);;
				rowBtn.transform.FindChild("player").FindChild("ybk").GetComponent<InitHeadSprite>().InitSprite();
				
				rowBtn.GetComponent<UIDragCamera>().draggableCamera = listcamera;
				
				rowBtn.GetComponent<clickbutton>().sParaKey = new string[]{"cardsysID","cardLevel"};
				// Each row passes the card's key as cardsysID and a fixed cardLevel of "1" when
				// clicked.
				rowBtn.GetComponent<clickbutton>().ParaValue = new string[]{l[i].getKey(),"1"};
				
				if(cardEvent!=null){
					if(cardEvent.sParaKey != null && cardEvent.sParaKey.Length>0){
						string[] skparaKey = new string[cardEvent.sParaKey.Length + rowBtn.GetComponent<clickbutton>().sParaKey.Length];
						string[] skparaValue = new string[cardEvent.sParaKey.Length + rowBtn.GetComponent<clickbutton>().sParaKey.Length];
						for(int j = 0;j < cardEvent.sParaKey.Length;j++){
							skparaKey[j] = cardEvent.sParaKey[j];
							skparaValue[j] = cardEvent.ParaValue[j];
						}
						string[] skey =rowBtn.GetComponent<clickbutton>().sParaKey;
						string[]svalue = rowBtn.GetComponent<clickbutton>().ParaValue;
						for(int j = 0;j < skey.Length;j++){
							skparaKey[j + cardEvent.sParaKey.Length] = skey[j];
							skparaValue[j + cardEvent.sParaKey.Length] = svalue[j];
						}
					}
					rowBtn.GetComponent<clickbutton>().addClickCard(cardEvent.ClickCardChoose);
				}
				
				// With more cards than maxLines, head locking is turned off so the list can scroll
				// freely; otherwise it stays locked.
				if(l.Count > maxLines){
					listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(false);
				}else{
					listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(true);
				}
				
				if(l.Count == 0){
					listcamera.gameObject.SetActive(false);
				}else{
					listcamera.gameObject.SetActive(true);
				}
			}
		}
	}
}
