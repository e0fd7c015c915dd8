/*
 * Shows the result of a card draw and then checks the drawn cards for compounds one at a time. On
 * enable it adds two effect prefabs, reads cardID, Type and isYD, and calls DrowMyCrad. DrowMyCrad
 * fills the one, boss or more panel, primes the draw-again BuyCardJurge button, and splits the IDs
 * into sCardArray. After a delay RunCompound checks the first card, and CompoundOver advances
 * iCardSite through the rest, either waiting for CompoundManage's callback or adding the card to
 * the GlobalGame.cardMapvalues_OLD snapshot. At the end it clears the snapshot, enables clicks and
 * may show YDpage.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class DrowChouCard : MyButtonBasicProcess {

	public GameObject card_boss;
	public GameObject card_more;
	public GameObject card_one;
	private GameObject tj;
	public GameObject compound;
	public bool canClick = false;
	public GameObject YDpage;
	public string cardid = string.Empty;
	public string type = string.Empty;
	private string isYD = string.Empty;
	private GameObject fightUpPage_1;
	private GameObject fightUpPage_11;
	
	void Start () {
	}

	void OnEnable(){
		gameObject.GetComponent<UiSoundEffect>().soundgo("drawcard_s", 0);
		// Both effects come from the same prefab at different local positions and are destroyed in
		// dosthbeforeexit.
		fightUpPage_1 = (GameObject)Instantiate(Resources.Load("ui_res/ui/fightUpPage_1"));
		fightUpPage_1.transform.parent = transform;
		fightUpPage_1.transform.localPosition = new Vector3(-180,55,-10);
		fightUpPage_1.transform.localScale = new Vector3(300,300,0);
		fightUpPage_11 = (GameObject)Instantiate(Resources.Load("ui_res/ui/fightUpPage_1"));
		fightUpPage_11.transform.parent = transform;
		fightUpPage_11.transform.localPosition = new Vector3(150,260,-10);
		fightUpPage_11.transform.localScale = new Vector3(300,300,0);
		cardid = buttonPara.getPara ("cardID") + "";
		isYD = buttonPara.getPara("isYD") + "";
		type = buttonPara.getPara ("Type") + ""; 
		// The draw-again button stays blocked until CompoundOver reaches the end of the card list.
		canClick = false;
		DrowMyCrad ();
	}

	public override void dosthbeforeexit ()
	{
		// The effects are destroyed only when both references are still set.
		if(fightUpPage_1 != null && fightUpPage_11 != null){
			Destroy(fightUpPage_1);
			Destroy(fightUpPage_11);
		}
		base.dosthbeforeexit ();
		// tj exists only after a boss draw; clearing it keeps the null check correct on the next
		// exit.
		if (tj != null) {
			Destroy(tj);
			tj = null;
		}
	}
	
	public void DrowMyCrad(){
		// This price covers single and boss draws; the ten-card case raises it to 2600 before it
		// is handed to BuyCardJurge.
		int iNeedGold = 260;
		// A single draw becomes a boss draw when the system card's boss picture name starts with
		// boss; commas are stripped from the ID first.
		if(type.Equals("one")){
			Bean cardBean_Read = BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(cardid.Replace(",",""));
			if(cardBean_Read != null){
				string bossPic = ((CardSysBean)cardBean_Read).OpsBossPic;
				if(!StringDeal.isNull(bossPic) && bossPic.StartsWith("boss")){
					type = "boss";
				}
			}
		}
		switch (type) {
		case "more":
			card_more.SetActive(true);
			string[] cardArray = cardid.Split(',');
			int iCardSite = 0;
			iNeedGold = 2600;
			// Empty entries are skipped, so iCardSite counts only real cards and selects
			// Button-next-1, Button-next-2 and so on in order.
			foreach(string sCardId in cardArray){
				if(!StringDeal.isNull(sCardId)){
					Bean cardsysBean = BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(sCardId);
					GameObject tmp = gameObject.transform.FindChild("card_more").FindChild("Button-next-" + (iCardSite+1)).gameObject;
					tmp.GetComponent<AutoAddCardPrefab>().sCardSysID = sCardId;
					tmp.GetComponent<AlphaUpData>().cardanim_isabck = true;
					Transform tmpTransformLevel = tmp.transform.FindChild("Label_level" + (iCardSite+1));
					Transform tmpTransformName = tmp.transform.FindChild("Label_name" + (iCardSite+1));
					tmpTransformLevel.GetComponent<UILabel>().text = "Lv 1";
					tmpTransformName.GetComponent<UILabel>().text = ((CardSysBean)cardsysBean).OpsCardName;
					tmp.SetActive(true);
					iCardSite ++;
				}
			}
			// The ten-card case waits 10 seconds before compounding, while the other cases wait 1
			// second.
			Invoke("RunCompound",10f);
			break;
		case "boss":
			card_boss.SetActive(true);
			Bean bossSysBean = BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(cardid.Replace(",",""));
			GameObject _tmp = gameObject.transform.FindChild("card_boss").gameObject;
			// The boss picture name serves both as the prefab path under fight_res/monster and as
			// the sprite name.
			tj = (GameObject) Instantiate(Resources.Load("fight_res/monster/"+((CardSysBean)bossSysBean).OpsBossPic));
			tj.GetComponent<tk2dSprite>().SetSprite(((CardSysBean)bossSysBean).OpsBossPic);
			tj.transform.parent = _tmp.transform;
			tj.transform.localPosition = Vector3.zero;
			tj.transform.localScale = Vector3.one;
			Transform _tmpTransformLevel = _tmp.transform.FindChild("Label_level");
			Transform _tmpTransformName = _tmp.transform.FindChild("Label_name");
			Transform _tmpTransformStar = _tmp.transform.FindChild("Label_star");
			Transform _tmpTransformMaxStar = _tmp.transform.FindChild("Label_maxstar_str");
			// The level label shows the card's site position from CardSysBasic instead of a level.
			_tmpTransformLevel.GetComponent<UILabel>().text = "位置：" + CardSysBasic.getInstance().getCardSite((CardSysBean)bossSysBean);
			_tmpTransformName.GetComponent<UILabel>().text = ((CardSysBean)bossSysBean).OpsCardName;
			_tmpTransformStar.GetComponent<UILabel>().text = "[fff000]" + ((CardSysBean)bossSysBean).OpiStar + "[-]";
			_tmpTransformMaxStar.GetComponent<UILabel>().text = "(Max:" + ((CardSysBean)bossSysBean).OpiMaxStar + "星)";
			Invoke("RunCompound",1f);
			break;
		case "one":
			card_one.SetActive(true);
			Bean oneSysBean = BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(cardid.Replace(",",""));
			GameObject oneObj = gameObject.transform.FindChild("card_one").gameObject;
			oneObj.transform.FindChild("mycard").GetComponent<AutoAddCardPrefab>().sCardSysID = cardid.Replace(",","");
			oneObj.transform.FindChild("Label_level").GetComponent<UILabel>().text = "Lv 1";
			oneObj.transform.FindChild("Label_name").GetComponent<UILabel>().text = ((CardSysBean)oneSysBean).OpsCardName;
			oneObj.transform.FindChild("Label_star").GetComponent<UILabel>().text = "[fff000]" + ((CardSysBean)oneSysBean).OpiStar + "[-]";
			oneObj.transform.FindChild("Label_maxstar_str").GetComponent<UILabel>().text = "(Max:" + ((CardSysBean)oneSysBean).OpiMaxStar + "星)";
			Invoke("RunCompound",1f);
			break;
		}
		// These arrays go to the draw-again button so a repeat draw sends the same parameters;
		// BuyCardJurge later fills in sGetCard and looks for isYD at index 7.
		Hashtable table = buttonPara.getParaTable();
		int iPara = table.Count;
		string[] sParaKey1 = new string[iPara];
		string[] ParaValue1 = new string[iPara];
		IEnumerator tmpIDE = table.Keys.GetEnumerator();
		int i = 0;
		while(tmpIDE.MoveNext()){
			string sKey = tmpIDE.Current + "";
			string sValue = table[sKey] + "";
			sParaKey1[i] = sKey;
			ParaValue1[i] = sValue;
			i++;
		}
		gameObject.transform.FindChild("Button2").GetComponent<BuyCardJurge>().iNeedGold = iNeedGold;
		gameObject.transform.FindChild("Button2").GetComponent<BuyCardJurge>().sParaKey = sParaKey1;
		gameObject.transform.FindChild("Button2").GetComponent<BuyCardJurge>().ParaValue = ParaValue1;
		// Split keeps empty entries, so an ID list ending in a comma gives one extra empty entry
		// at the end.
		sCardArray = cardid.Split(',');
	}
	
	public void RunCompound(){
		CompoundManage compoundManage = compound.GetComponent<CompoundManage>();
		// iCardSite is zero here because CompoundOver resets it at the end, so this call handles
		// the first card.
		CardSysBean CardSysBean = (CardSysBean)BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(sCardArray[iCardSite]);
		// A card that compounds with an owned one starts CompoundManage, which calls back into
		// CompoundOver. Otherwise the card is added to the snapshot so later cards in this draw
		// are checked against it.
		if(CompoundBasic.getInstance().isCompound(CardSysBean,GlobalGame.cardMapvalues_OLD)){
			bool isNeedCompound = CompoundBasic.getInstance().setManagerPara(compoundManage,CardSysBean);
			if(isNeedCompound){
				compoundManage.compoundOver = new CompoundOver(CompoundOver);
				compound.SetActive(true);
				compoundManage.StartRun();
			}else{
				// Passing null ends the sequence at once, because CompoundOver treats a null
				// manager as finished.
				CompoundOver(null);
			}
		}else{
			GlobalGame.cardMapvalues_OLD.Add(CardBasic.getInstance().gecardBeanBySys(CardSysBean,-1));
			this.CompoundOver(compoundManage);
		}
	}

	private string[] sCardArray = null;
	/// <summary>
	/// Index of the card being checked; this is separate from the local counter of the same name in
	/// DrowMyCrad.
	/// </summary>
	private int iCardSite = 0;
	
	public void CompoundOver(CompoundManage compoundManage){
		// The index advances first, so with three cards successive calls leave it at 1, then 2,
		// then 3, and 3 ends the sequence.
		iCardSite ++;
		if(compoundManage == null || sCardArray == null || iCardSite >= sCardArray.Length){
			compound.SetActive(false);
			iCardSite = 0;
			// Releases the snapshot that BuyCardJurge saved before the request.
			GlobalGame.cardMapvalues_OLD = null;
			canClick = true;
			// isYD is cleared so the guide page opens only once per enable.
			if(!StringDeal.isNull(isYD)){
				isYD = string.Empty;
				if(YDpage != null){
					YDpage.SetActive(true);
				}
			}
		}else{
			CardSysManager cardBeanManager = BeanManager.getManagerInstance(typeof(CardSysManager)) as CardSysManager;
			CompoundBasic tmpCompoundBasic = CompoundBasic.getInstance();
			string sCardID = sCardArray[iCardSite];
			// An empty or unknown ID ends the whole sequence instead of moving to the next card.
			if(StringDeal.isNull(sCardID) || cardBeanManager.getBeanWithOutNet(sCardID) == null){
				CompoundOver(null);
			}else{
				CardSysBean cardBean = (CardSysBean)cardBeanManager.getBeanWithOutNet(sCardID);
				if(CompoundBasic.getInstance().isCompound(cardBean,GlobalGame.cardMapvalues_OLD)){
					bool isNeedCompound = CompoundBasic.getInstance().setManagerPara(compoundManage,cardBean);
					if(isNeedCompound){
						compoundManage.compoundOver = new CompoundOver(CompoundOver);
						compound.SetActive(true);
						compoundManage.StartRun();
					}else{
						CompoundOver(null);
					}
				}else{
					GlobalGame.cardMapvalues_OLD.Add(CardBasic.getInstance().gecardBeanBySys(cardBean,-(iCardSite-1)));
					this.CompoundOver(compoundManage);
				}
			}
		}
	}
}
