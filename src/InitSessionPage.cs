/*
 * Fills the stage info page for the small session named by the sSmallSessionID button parameter.
 * It looks up that small session and its big session and points the back button at the big
 * session. It then shows their names, the player's five fighting cards, the friend's card chosen
 * by fightFriendID, and the HP and defence totals coloured against the recommended values. Nothing
 * is drawn when either session lookup returns null. Both parameters are re-read on each enable
 * before drawing.
 */
using UnityEngine;
using LitJson;
namespace AssemblyCSharp {
	public class InitSessionPage : FunctionBasic {
		public string sSmallSessionID=string.Empty;
		public string sFightFriendID=string.Empty;
		
		// Use this for initialization
		public void Start () {
			// Requires buttonPara to be non-null here and in OnEnable.
			sSmallSessionID=buttonPara.getPara("sSmallSessionID") + string.Empty;
			base.Start();
		}
		
		//mean do some init operator
		public void OnEnable () {
			sSmallSessionID=buttonPara.getPara("sSmallSessionID") + string.Empty;
			sFightFriendID=buttonPara.getPara("fightFriendID") + string.Empty;
			drawSessionInfo();
		}
		
		//draw session information
		public void drawSessionInfo(){
			Bean smallsession=BeanManager.getManagerInstance("SmallSessionManager").getBean(sSmallSessionID);
			if(smallsession!=null){
				SmallSessionBean smallsessionbean=(SmallSessionBean)smallsession;
				// The big session is found through the small session's OpsBigSessionID, so both
				// records must exist for anything to be drawn.
				Bean bigsession=BeanManager.getManagerInstance("BigSessionManager").getBean(smallsessionbean.OpsBigSessionID);
				if(bigsession!=null){
					BigSessionBean bigsessionbean=(BigSessionBean)bigsession;
					examplebutton backbutton=gameObject.transform.FindChild("btn-back").GetComponent<examplebutton>();
					if(backbutton!=null){
						// Uses the same sBigSessionID key that InitBigSessionMap reads from its
						// buttonPara, carrying this big session's ID back with it.
						backbutton.sParaKey=new string[]{"sBigSessionID"};
						backbutton.ParaValue=new string[]{smallsessionbean.OpsBigSessionID};
					}
					//big session name
					(gameObject.transform.FindChild("info").transform.FindChild("Label_name").GetComponent<UILabel>()).text=string.Empty+bigsessionbean.OpsName;
					(gameObject.transform.FindChild("info").transform.FindChild("Label_name1").GetComponent<UILabel>()).text=string.Empty+smallsessionbean.OpsName+"";
					// Holds only the player's five cards, so the friend's card in slot 6 is not
					// counted in the HP or defence totals.
					Bean[] fightcards=new Bean[5];
					//first five cards
					for(int i=0;i<fightcards.Length;i++){
						// Keys run from 1|uid|1 to 5|uid|1 for Button-k1 to Button-k5; each slot
						// needs a card-fight, card and card-sys record, because the cast results
						// are dereferenced directly.
						fightcards[i]=BeanManager.getManagerInstance("CardFightManager").getBeanWithOutNet((i+1)+"|"+GlobalGame.sUID+"|1");
						string objname="Button-k" +  (i+1);
						CardBean cardbean=(CardBean)BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(((CardFight)fightcards[i]).OpsCardId);
						CardSysBean cardsysbean=(CardSysBean)BeanManager.getManagerInstance("CardSysManager").getBean(cardbean.OpsCardID);
						(gameObject.transform.FindChild("info").transform.FindChild(objname).GetComponent<AutoAddCardPrefab>()).sCardSysID=cardbean.OpsCardID;
						(gameObject.transform.FindChild("info").transform.FindChild(objname).transform.FindChild("Label_name").GetComponent<UILabel>()).text=string.Empty+cardsysbean.OpsCardName;
					}
					
					//sixth card from the friend
					FriendFightBean ffightbean=(FriendFightBean)BeanManager.getManagerInstance("FriendFightManager").getBeanWithOutNet(sFightFriendID);
					// Needs a friend-fight record for sFightFriendID and a card-sys record for its
					// card.
					CardSysBean friendcardsysbean=(CardSysBean)BeanManager.getManagerInstance("CardSysManager").getBean(ffightbean.OpsCardID);
					(gameObject.transform.FindChild("info").transform.FindChild("Button-k6").GetComponent<AutoAddCardPrefab>()).sCardSysID=ffightbean.OpsCardID;
					(gameObject.transform.FindChild("info").transform.FindChild("Button-k6").transform.FindChild("Label_name").GetComponent<UILabel>()).text=string.Empty+friendcardsysbean.OpsCardName;
					
					// The total is truncated to int and compared with OpiRecAtt. For example, 1200
					// against 1000 prints [00ff00]1200, and 900 prints [FF0000]900, using NGUI
					// colour tags.
					if((int)CardFightBasic.getInstance().getAllCardHp(fightcards)>=smallsessionbean.OpiRecAtt){
						(gameObject.transform.FindChild("info").transform.FindChild("Label-hp").GetComponent<UILabel>()).text="[00ff00]"+(int)CardFightBasic.getInstance().getAllCardHp(fightcards)+""; //绿色
					}					
					else{
						(gameObject.transform.FindChild("info").transform.FindChild("Label-hp").GetComponent<UILabel>()).text="[FF0000]"+(int)CardFightBasic.getInstance().getAllCardHp(fightcards)+""; //红色
					}
					// Defence follows the same rule against OpiRecDef, and an equal value counts
					// as met.
					if((int)CardFightBasic.getInstance().getAllCardDef(fightcards)>=smallsessionbean.OpiRecDef){
						(gameObject.transform.FindChild("info").transform.FindChild("Label-defence").GetComponent<UILabel>()).text="[00ff00]"+(int)CardFightBasic.getInstance().getAllCardDef(fightcards)+"";
					}
					else{
						(gameObject.transform.FindChild("info").transform.FindChild("Label-defence").GetComponent<UILabel>()).text="[FF0000]"+(int)CardFightBasic.getInstance().getAllCardDef(fightcards)+"";
					}
					(gameObject.transform.FindChild("info").transform.FindChild("Label-descri").GetComponent<UILabel>()).text=string.Empty+smallsessionbean.OpsDes+"";
					(gameObject.transform.FindChild("info").transform.FindChild("Label-hp_com").GetComponent<UILabel>()).text=""+smallsessionbean.OpiRecAtt+"";
					(gameObject.transform.FindChild("info").transform.FindChild("Label-def_com").GetComponent<UILabel>()).text=""+smallsessionbean.OpiRecDef+"";
				}
			}
		}
		
		
	}
}
