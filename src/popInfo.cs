/*
 * Fills a card detail panel each time it is enabled. OnEnable reads four parameters from
 * buttonPara, then rePaint picks the card bean, Caculate derives stats and skill text into the
 * private fields, and DrawLabel writes those fields and lookups from the card definition into
 * named child widgets. Boss cards get a sprite object spawned under the panel and kept in tj,
 * which dosthbeforeexit destroys. SameAttributes walks the whole fight lineup to count cards that
 * share an attribute type.
 */
using UnityEngine;

namespace AssemblyCSharp {
	public class PopInfo : FunctionBasic {
		private Bean mybean;

		private string cardname = string.Empty, cardkillname = string.Empty,
			cardkill = string.Empty, sOldStr = string.Empty, cardHuihe = string.Empty;

		private float fHp, fDef, fAtt;
		private int fLevel;
		private int iUpNeedScore;
		public string cardID = string.Empty;
		public string cardfightID = string.Empty;
		public string cardsysID = string.Empty;
		public string cardLevel = string.Empty;

		/// <summary>
		/// Boss sprite instance created by DrawLabel; this component owns it until exit.
		/// </summary>
		private GameObject tj;

		public void Start () {
			base.Start ();
		}

		public void OnEnable () {
			// Concatenating with string.Empty turns a null parameter into "", which the empty
			// checks in rePaint rely on.
			cardID = buttonPara.getPara ("sCardUserID")+string.Empty;
			cardfightID = buttonPara.getPara ("cardfightID")+string.Empty;
			cardsysID = buttonPara.getPara ("cardsysID")+string.Empty;
			cardLevel = buttonPara.getPara ("cardLevel")+string.Empty;

			rePaint ();
		}

		public override void dosthbeforeexit()
		{
			base.dosthbeforeexit ();
			// Nulling after Destroy makes a repeated exit skip the destroy.
			if (tj != null) {
				Destroy (tj);
				tj=null;

			}
		}
		public void rePaint () {
			// An owned card ID wins over a system ID; if both are empty, mybean keeps its earlier
			// value, which is null on the first paint, and Caculate then fails on the cast result.
			if (cardID != string.Empty) {
				mybean = BeanManager.getManagerInstance ("CardManager").getBean (cardID);
			} else if (cardsysID != string.Empty) {
				CardBean friendCard = new CardBean ("friend");
				friendCard.OpsCardID = cardsysID;
				// Convert.ToInt32 throws FormatException here when cardLevel is empty or
				// non-numeric.
				friendCard.OpiLevel=System.Convert.ToInt32(cardLevel);
				mybean = friendCard;
			}

			// Caculate must run first because DrawLabel only reads the fields it sets.
			Caculate ();
			DrawLabel ();
		}

		public void DrawLabel () {
			// 等级和攻防血
			base.gameObject.transform.FindChild ("Label_lv").GetComponent<UILabel> ().text = "等级  [ffff00]" + fLevel + "[-]";
			base.gameObject.transform.FindChild ("Label-hp").GetComponent<UILabel> ().text = "血值  [ffff00]" + fHp + "[-]";
			base.gameObject.transform.FindChild ("Label_attack").GetComponent<UILabel> ().text = "攻击  [ffff00]" + fAtt + "[-]";
			base.gameObject.transform.FindChild ("Label_defense").GetComponent<UILabel> ().text = "防御  [ffff00]" + fDef + "[-]";

			// 名字、技能描述和碰撞次数
			base.gameObject.transform.FindChild ("Label_name").GetComponent<UILabel> ().text = cardname;
			base.gameObject.transform.FindChild ("Label-skillname").GetComponent<UILabel> ().text = "技能：" + cardkillname;
			base.gameObject.transform.FindChild ("Label-skillxq").GetComponent<UILabel> ().text = string.Empty + cardkill;
			base.gameObject.transform.FindChild ("Label_price").GetComponent<UILabel> ().text = "碰撞  [ffff00]" + cardHuihe + "次[-]";
		
			//卡牌特效
			CardSysBean acard = (CardSysBean)BeanManager.getManagerInstance ("CardSysManager").getBeanWithOutNet(((CardBean)mybean).OpsCardID);
			if (CardSysBasic.getInstance ().isBoss (acard)) {
				base.gameObject.transform.FindChild("player").gameObject.SetActive(false);
				GameObject csm=base.gameObject.transform.FindChild("card_boss").gameObject;
				tj=(GameObject)GameObject.Instantiate(Resources.Load("fight_res/monster/"+acard.OpsBossPic));
				tj.GetComponent<tk2dSprite>().SetSprite(acard.OpsBossPic);
				// Assigning transform.parent keeps world placement, so local position and scale
				// are reset right after to sit the sprite at the card_boss origin.
				tj.transform.parent=csm.transform;
				tj.transform.localPosition=Vector3.zero;
				tj.transform.localScale=Vector3.one;
				csm.SetActive(true);
			}else{
				base.gameObject.transform.FindChild("player").gameObject.SetActive(true);
				base.gameObject.transform.FindChild("player").GetComponent<AutoAddCardPrefab>().sCardSysID = ((CardBean)mybean).OpsCardID;
			}
			 
			string thisCardLoc=CardSysBasic.getInstance().getCardLoc(acard);
			string weakCard=string.Empty;
			string thisLoc=string.Empty;

			// Maps each of six location keys to a position label and a counter label; any other
			// key leaves both strings empty.
			switch(thisCardLoc){
			case "dark":thisLoc="边锋";weakCard="克制后卫(黄色)";break;
			case "fire":thisLoc="前锋";weakCard="克制门将(黑色)";break;
			case "land":thisLoc="后卫";weakCard="克制前锋(红色)";break;
			case "light":thisLoc="门将";weakCard="克制中场(蓝色)";break;
			case "water":thisLoc="后腰";weakCard="克制边锋(紫色)";break;
			case "wind":thisLoc="中场";weakCard="克制后腰(绿色)";break;
			}
			//球员位置
			base.gameObject.transform.FindChild("Label_loc").GetComponent<UILabel>()
				.text="[ffff00]"+thisLoc+"[-]";
			//克制卡
			base.gameObject.transform.FindChild("fushuxing").FindChild("kezhi").GetComponent<UILabel>().text=string.Empty+weakCard;

			//成长值
			base.gameObject.transform.FindChild("fushuxing").FindChild("chengzattack").GetComponent<UILabel>().text=
				"成长"+CardSysBasic.getInstance().getCardUpAtt(acard);
			base.gameObject.transform.FindChild("fushuxing").FindChild("chengzdefense").GetComponent<UILabel>().text=
				"成长"+CardSysBasic.getInstance().getCardUpDef(acard);
			base.gameObject.transform.FindChild("fushuxing").FindChild("chengzHp").GetComponent<UILabel>().text=
				"成长"+CardSysBasic.getInstance().getCardUpHP(acard);
			base.gameObject.transform.FindChild("fushuxing").FindChild("maxLevel").GetComponent<UILabel>().text=
				"Max:"+CardSysBasic.getInstance().getCardMaxLevel(acard);

			//星星数
			int oStarCurrent = ((CardBean)mybean).OpiStar;
			int oStarTotal=acard.OpiMaxStar;
			// Six star slots: a slot up to the owned star count gets the first sprite, one up to
			// the definition maximum gets the second, and the rest are hidden; with current 2 and
			// max 4, slots 1–2 are filled, 3–4 outlined and 5–6 hidden.
			for (int i = 1; i <=6; i++) {
				if(i<=oStarCurrent){
					base.gameObject.transform.FindChild("xingxing").FindChild("Sprite"+i).gameObject.SetActive(true);
					base.gameObject.transform.FindChild("xingxing").FindChild("Sprite"+i).GetComponent<UISprite>().spriteName="tub_xiaoxx";
				}else if(i<=oStarTotal){
					base.gameObject.transform.FindChild("xingxing").FindChild("Sprite"+i).gameObject.SetActive(true);
					base.gameObject.transform.FindChild("xingxing").FindChild("Sprite"+i).GetComponent<UISprite>().spriteName="tub_xiaoxx_1";
				}else{
					base.gameObject.transform.FindChild("xingxing").FindChild("Sprite"+i).gameObject.SetActive(false);
				}
			}

			// 星级 - 有星排列+无星排列
			int oStar = acard.OpiStar;
			string desStr = string.Empty;
			string desStr2 = string.Empty;
			switch (oStar) {
			case 1:
				desStr = "[ffff00]一星[-]";
				break;
			case 2:
				desStr = "[ffff00]二星[-]";
				break;
			case 3:
				desStr = "[ffff00]三星[-]";
				break;
			case 4:
				desStr = "[ffff00]四星[-]";
				break;
			case 5:
				desStr = "[ffff00]五星[-]";
				break;
			case 6:
				desStr = "[ffff00]六星[-]";
				break;
			}
			switch (oStarTotal) {
			case 1:
				desStr2 = "Max:一星";
				break;
			case 2:
				desStr2 = "Max:二星";
				break;
			case 3:
				desStr2 = "Max:三星";
				break;
			case 4:
				desStr2 = "Max:四星";
				break;
			case 5:
				desStr2 = "Max:五星";
				break;
			case 6:
				desStr2 = "Max:六星";
				break;
			}
			base.gameObject.transform.FindChild("xingxing").FindChild("LabelX1").GetComponent<UILabel> ().text =
				 string.Empty+desStr;
			base.gameObject.transform.FindChild("xingxing").FindChild("LabelX2").GetComponent<UILabel> ().text =
				string.Empty+desStr2;

	

			//身价
			if( gameObject.name.Equals("info")){
				base.gameObject.transform.FindChild("jingyantiao").FindChild("shenjiajy").GetComponent<UILabel>().text = ((CardBean)mybean).OpsCardPrice;
			}
			// 升星所需价格，得出下次升星价格
			int topPrice = CompoundBasic.getInstance().getTopPrice(acard.OpiStar);
			int prevTopPrice = CompoundBasic.getInstance().getTopPrice(acard.OpiStar - 1);
			int tierSpan = topPrice - prevTopPrice;
			string spiritNext = CompoundBasic.getInstance().desPrice(topPrice + "万"
				, ((CardBean)mybean).OpsCardPrice);
			string spiritCurrent = CompoundBasic.getInstance().desPrice(((CardBean)mybean).OpsCardPrice
				, prevTopPrice + "万");
			//显示文本，数字，精灵条等的进度处理
			float fItem =0;
			// Converts the current-progress text to 万 units: a 亿 value is multiplied by 10000, and
			// text with neither suffix leaves fItem at 0. Other text makes float.Parse throw.
			if(spiritCurrent.IndexOf("万")>=0){
				fItem=float.Parse(spiritCurrent.Replace("万",string.Empty));
			}else if(spiritCurrent.IndexOf("亿")>=0){
				fItem=float.Parse(spiritCurrent.Replace("亿",string.Empty))*10000;
			}
			// 升星经验条
			if( gameObject.name.Equals("info")){
				// At or past the maximum star count the hint is cleared and the bar is full;
				// otherwise "50万" over a span of 200 gives 0.25. A zero span yields infinity or
				// NaN rather than an exception, since this is float division.
				if(oStarCurrent>= oStarTotal){
					base.gameObject.transform.FindChild("shengxjy").GetComponent<UILabel>().text = string.Empty;
					base.gameObject.transform.FindChild("jingyantiao").GetComponent<UISlider>().sliderValue
					=1f;
				}else{
					base.gameObject.transform.FindChild("shengxjy").GetComponent<UILabel>().text = "差" + spiritNext
						+ "升星(获同名球星涨身价)";
					base.gameObject.transform.FindChild("jingyantiao").GetComponent<UISlider>().sliderValue
						=fItem/(tierSpan);
				}
			
			}
			//获得途径
			base.gameObject.transform.FindChild("huodeLabel").GetComponent<UILabel>().text
				=CardSysBasic.getInstance().cardDropDesc(acard);

		}

		public string getCardSprite (Bean cardBean) {
			if (cardBean == null) {
				return "0";
			} else {
				return CardSysBasic.getInstance ().getCardSprite ((CardBean)cardBean);
			}
		}

		/// <summary>
		/// Counts the fight lineup cards whose definition has the same attribute type as this card,
		/// including this card itself if it is in the lineup. Each fight entry is resolved through
		/// CardManager and CardSysManager in turn, and an empty lineup gives 0.
		/// </summary>
		public int SameAttributes (CardBean mybean) {
			CardSysBean acard = (CardSysBean)BeanManager.getManagerInstance ("CardSysManager").getBean (mybean.OpsCardID);
			int ibackAdd = 0;
			string CardBelong = acard.OpsCardAttType;
			CardFightManager cardFightMana = (CardFightManager)BeanManager.getManagerInstance (typeof(CardFightManager));
			CardManager cardManage = (CardManager)BeanManager.getManagerInstance ("CardManager");
			CardSysManager cardSysMana = (CardSysManager)BeanManager.getManagerInstance ("CardSysManager");
			foreach (object key in cardFightMana.keys()) {
				string cardFightID = key + string.Empty;
				CardFight cardFight = (CardFight)cardFightMana.getBeanWithOutNet (cardFightID);
				CardBean cardBean = (CardBean)cardManage.getBean (cardFight.OpsCardId);
				CardSysBean csBean = (CardSysBean)cardSysMana.getBean (cardBean.OpsCardID);
				if (csBean.OpsCardAttType.Equals (CardBelong)) {
					ibackAdd++;
				}
			}
			return ibackAdd;
		}

		public void Caculate(){
			CardSysBean acard = (CardSysBean)BeanManager.getManagerInstance ("CardSysManager").getBean (((CardBean)mybean).OpsCardID);

			fHp = CardBasic.getInstance ().getCardHP ((CardBean)mybean);
			fAtt = CardBasic.getInstance ().getCardAtt ((CardBean)mybean);
			fLevel = ((CardBean)mybean).OpiLevel;
			fDef = CardBasic.getInstance ().getCardDef ((CardBean)mybean);

			cardkillname = CardSysBasic.getInstance ().getCardSkillName ((CardBean)mybean);
			cardkill = CardSysBasic.getInstance ().getCardSkillIntro ((CardBean)mybean);
			// Replaces every letter a, c and b in the intro, not only placeholders: a becomes the
			// same-attribute count, c that count times HP, and b the attack; a count of 3 and HP
			// of 100 turn c into 300. SameAttributes walks the lineup twice here.
			cardkill = cardkill.Replace ("a", string.Empty + SameAttributes ((CardBean)mybean));
			cardkill = cardkill.Replace ("c", string.Empty + SameAttributes ((CardBean)mybean) * CardBasic.getInstance ().getCardHP ((CardBean)mybean));
			cardkill = cardkill.Replace ("b", string.Empty + CardBasic.getInstance ().getCardAtt ((CardBean)mybean));

			cardname = acard.OpsCardName;
			cardHuihe = string.Empty + CardSysBasic.getInstance ().getINum (acard);
		
			// Only an owned card has a score to level, so a card built from a system ID gets 0.
			if (cardID != string.Empty) {
				iUpNeedScore = CardBasic.getInstance ().getCardNextNeedScore ((CardBean)mybean) - ((CardBean)mybean).OpiScore;
			} else {
				iUpNeedScore =0;
			}
		}
	}
}
