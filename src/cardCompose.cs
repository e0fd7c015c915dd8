/*
 * Drives the card-upgrade screen: one main card plus up to six material cards, whose ids arrive as
 * button parameters. OnEnable reads the selection and calls rePaint. rePaint looks up the main
 * card, lets Caculate compute its current stats and the gains at the projected level, and then
 * DrawLabel fills the labels, the experience bar, the six material slots and the start button.
 * Experience and cost totals are recomputed from the six slot ids on every call. The main id and
 * slot ids are written back into the buttons' parameters, so the selection travels with
 * navigation.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class cardCompose : FunctionBasic
    {
        /// <summary>
        /// Six material slots: cardid through cardid5 map to chooseCardID0 through chooseCardID5
        /// and to UI slots 1 to 6. An empty id means an empty slot.
        /// </summary>
        public string cardid=string.Empty;
        /// <summary>
        /// Total merge cost, refreshed as a side effect of getNeedMoney.
        /// </summary>
        public int iMergeMoney;
        public string cardid1=string.Empty;
        public string cardid2=string.Empty;
        public string cardid3=string.Empty;
        public string cardid4=string.Empty;
        public string cardid5=string.Empty;
        private string cardname=string.Empty;					//待融合卡牌名字
        private string cardkillname=string.Empty;
        private string cardkill=string.Empty;
        string sOldStr=string.Empty;
        private Bean mybean;
        private float fHp;
        private float fDef;
        private float fAtt;
        private float fAddHp;
        private float fAddDef;
        private float fAddAtt;
        private int fLevel;
        private int iScore;
        private int iUpLevels;
        private float proportion;
        private int iNeedScore;
        /// <summary>
        /// oldcardiScore is the main card's current score and nextScore is the score for its next
        /// level; together they set the experience bar fill.
        /// </summary>
        public int oldcardiScore;
        public int getcardiScore;
        public int nextScore;
        
        public string cardID=string.Empty;
        /// <summary>
        /// Last non-empty main card id, used by rePaint when cardID is empty.
        /// </summary>
        public string oldcardID=string.Empty;
        public string cardfightID=string.Empty;
        private string nowexp=string.Empty;
        private string getexp=string.Empty;
        public cardCompose()
        {
        }
        public void Start(){
            base.Start();
        }
        public void OnEnable(){
            iMergeMoney = 0;
            // Appending string.Empty turns each parameter into a string, and a missing (null)
            // value becomes an empty string.
            cardid = buttonPara.getPara("chooseCardID0") + string.Empty;
            cardid1 = buttonPara.getPara("chooseCardID1") + string.Empty;
            cardid2 = buttonPara.getPara("chooseCardID2") + string.Empty;
            cardid3 = buttonPara.getPara("chooseCardID3") + string.Empty;
            cardid4 = buttonPara.getPara("chooseCardID4") + string.Empty;
            cardid5 = buttonPara.getPara("chooseCardID5") + string.Empty;
            // At first the back button carries only the six slot ids; DrawLabel replaces these
            // arrays with the full set once the main card is found.
            gameObject.transform.FindChild("btn-back").GetComponent<examplebutton>().sParaKey = new string[]{"chooseCardID0","chooseCardID1","chooseCardID2","chooseCardID3","chooseCardID4","chooseCardID5"};
            gameObject.transform.FindChild("btn-back").GetComponent<examplebutton>().ParaValue = new string[]{cardid,cardid1,cardid2,cardid3,cardid4,cardid5};
            cardID = buttonPara.getPara("sCardUserID") + string.Empty;
            cardfightID = buttonPara.getPara("xqcardfightID") + string.Empty;
            if(!StringDeal.isNull(cardID)){
                oldcardID = cardID;
            }
            // Runs after every id is read, because Caculate and DrawLabel read all six slots and
            // the main card.
            rePaint();
        }
        //Back清空cardid
        public override void dosthbeforeexit(){
            cardid = string.Empty;
            cardid1 = string.Empty;
            cardid2 = string.Empty;
            cardid3 = string.Empty;
            cardid4 = string.Empty;
            cardid5 = string.Empty;
        }
        public void rePaint(){
            // OnEnable always gives cardID a non-null string, so this exact comparison catches the
            // missing-parameter case.
            if(cardID == string.Empty){
                cardID = oldcardID;
            }
            mybean = BeanManager.getManagerInstance("CardManager").getBean(cardID);
            // Caculate must run before DrawLabel, which only reads the fields Caculate fills.
            Caculate();
            DrawLabel();
        }
        #region 加经验效果

       

        /// <summary>
        /// siladd and siladdNext schedule each other every 1.25 s, so the bar alternates between
        /// the fill including material experience and the current fill. With nextScore 100,
        /// oldcardiScore 30 and 50 supplied, siladd shows 1-(100-80)/100 = 0.8 and siladdNext shows
        /// 1-70/100 = 0.3.
        /// </summary>
        public void siladd(){
            gameObject.transform.FindChild("bar-exp").GetComponent<UISlider>().sliderValue = 1-(float)(nextScore - (oldcardiScore+getSupplyScore()))/(float)nextScore;
            Invoke("siladdNext",1.25f);
        }
        public void siladdNext(){
            gameObject.transform.FindChild("bar-exp").GetComponent<UISlider>().sliderValue = 1-(float)(nextScore - oldcardiScore)/(float)nextScore;
            Invoke("siladd",1.25f);
        }
        #endregion

        public void DrawLabel(){
            gameObject.transform.FindChild("Label-currentlv").GetComponent<UILabel>().text = fLevel+string.Empty;
            gameObject.transform.FindChild("Label-lvNow").GetComponent<UILabel>().text = "当前等级："+fLevel+string.Empty;
            // With material experience, the labels show the gain in green (NGUI [00ff00]...[-]
            // colour markup), the foreground animator runs and the bar starts alternating. Without
            // it, the animator stops and the bar shows the plain current fill.
            if(getSupplyScore() > 0){
                gameObject.transform.FindChild("Label-exp").GetComponent<UILabel>().text = "[00ff00]"+getSupplyScore()+"[-]";
                // getUpLevels returns the projected level, so subtracting the current level gives
                // the levels gained, e.g. 7 - 5 = 2.
                gameObject.transform.FindChild("Label-lv").GetComponent<UILabel>().text = "[00ff00]"+(getUpLevels()-fLevel)+"[-]";
                gameObject.transform.FindChild("bar-exp").FindChild("Foreground").GetComponent<Animator>().enabled = true;
                siladd();
            }
            else{
                gameObject.transform.FindChild("bar-exp").FindChild("Foreground").GetComponent<Animator>().enabled = false ;
                gameObject.transform.FindChild("bar-exp").GetComponent<UISlider>().sliderValue = 1-(float)(nextScore - oldcardiScore)/(float)nextScore;
                gameObject.transform.FindChild("Label-exp").GetComponent<UILabel>().text = string.Empty;
                gameObject.transform.FindChild("Label-lv").GetComponent<UILabel>().text = string.Empty;
            }
            
            // For each stat, the green gain label is filled only when the gain from Caculate is
            // positive; otherwise it is cleared.
            if(fAddHp > 0){
                gameObject.transform.FindChild("Label-HP").GetComponent<UILabel>().text = "血值："+fHp;
                gameObject.transform.FindChild("Label-HP-Add").GetComponent<UILabel>().text = "[00ff00]+"+fAddHp+"[-]";
            }
            else{
                gameObject.transform.FindChild("Label-HP").GetComponent<UILabel>().text = "血值："+fHp+string.Empty;
                gameObject.transform.FindChild("Label-HP-Add").GetComponent<UILabel>().text = string.Empty;
            }
            if(fAddAtt > 0){
                gameObject.transform.FindChild("Label-attack").GetComponent<UILabel>().text = "攻击："+fAtt;
                gameObject.transform.FindChild("Label-attack-Add").GetComponent<UILabel>().text = "[00ff00]+"+fAddAtt+"[-]";
            }
            else{
                gameObject.transform.FindChild("Label-attack").GetComponent<UILabel>().text = "攻击："+fAtt;
                gameObject.transform.FindChild("Label-attack-Add").GetComponent<UILabel>().text = string.Empty;
            }
            if(fAddDef > 0){
                gameObject.transform.FindChild("Label-defence").GetComponent<UILabel>().text = "防御："+fDef;
                gameObject.transform.FindChild("Label-defence-Add").GetComponent<UILabel>().text = "[00ff00]+"+fAddDef+"[-]";
            }
            else{
                gameObject.transform.FindChild("Label-defence").GetComponent<UILabel>().text = "防御："+fDef;
                gameObject.transform.FindChild("Label-defence-Add").GetComponent<UILabel>().text = string.Empty;
            }
            // Score still needed is iNeedScore - iScore; for example, 500 - 320 shows 180.
            gameObject.transform.FindChild("Label-needscore").GetComponent<UILabel>().text = "还需："+(iNeedScore-iScore)+string.Empty;
            // getNeedMoney also updates iMergeMoney.
            gameObject.transform.FindChild("Label-term-god").GetComponent<UILabel>().text = "消耗："+getNeedMoney()+string.Empty;
            getcardiScore = getSupplyScore();
            //发送回退参数
            if(mybean!=null){
                string sChoosedCard = "|" + cardID + "|" + cardid + "|" + cardid1 + "|" + cardid2 + "|" + cardid3 + "|" + cardid4 + "|" + cardid5 + "|"; 

                gameObject.transform.FindChild("btn-kap").GetComponent<AutoAddCardPrefab>().sCardSysID = ((CardBean)mybean).OpsCardID;
                gameObject.transform.FindChild("btn-kap").GetComponent<examplebutton>().sParaKey = new string[]{"chooseCardID0","chooseCardID1","chooseCardID2","chooseCardID3","chooseCardID4","chooseCardID5","sBack","sCardUserID","xqcardfightID","sCardSelfID"};
                gameObject.transform.FindChild("btn-kap").GetComponent<examplebutton>().ParaValue = new string[]{cardid,cardid1,cardid2,cardid3,cardid4,cardid5,"compose",cardID,cardfightID,sChoosedCard};
                gameObject.transform.FindChild("btn-back").GetComponent<examplebutton>().sParaKey = new string[]{"chooseCardID0","chooseCardID1","chooseCardID2","chooseCardID3","chooseCardID4","chooseCardID5","sBack","sCardUserID","xqcardfightID","sCardSelfID"};
                gameObject.transform.FindChild("btn-back").GetComponent<examplebutton>().ParaValue = new string[]{cardid,cardid1,cardid2,cardid3,cardid4,cardid5,"compose",cardID,cardfightID,sChoosedCard};
            }
            //容器添加卡牌
            setCard(cardid,gameObject.transform.FindChild("btn-kap1").FindChild("k1").gameObject,gameObject.transform.FindChild("Button-null-1").gameObject);
            setCard(cardid1,gameObject.transform.FindChild("btn-kap2").FindChild("k2").gameObject,gameObject.transform.FindChild("Button-null-2").gameObject);
            setCard(cardid2,gameObject.transform.FindChild("btn-kap3").FindChild("k3").gameObject,gameObject.transform.FindChild("Button-null-3").gameObject);
            setCard(cardid3,gameObject.transform.FindChild("btn-kap4").FindChild("k4").gameObject,gameObject.transform.FindChild("Button-null-4").gameObject);
            setCard(cardid4,gameObject.transform.FindChild("btn-kap5").FindChild("k5").gameObject,gameObject.transform.FindChild("Button-null-5").gameObject);
            setCard(cardid5,gameObject.transform.FindChild("btn-kap6").FindChild("k6").gameObject,gameObject.transform.FindChild("Button-null-6").gameObject);
            // Only the first material slot decides how the start button looks. When it is set, the
            // button gets a red background with scaling; otherwise it is grey without scaling. The
            // label is the same in both cases.
            if(!StringDeal.isNull(cardid)){
                if(gameObject.transform.FindChild("btn-kshc").GetComponent<UIButtonScale>()!=null)
                gameObject.transform.FindChild("btn-kshc").GetComponent<UIButtonScale>().enabled = true;
                gameObject.transform.FindChild("btn-kshc").FindChild("Background").GetComponent<UISprite>().spriteName="dib_anj_hong";
                gameObject.transform.FindChild("btn-kshc").FindChild("Label").GetComponent<UILabel>().text = "开始升级";
            }
            else{
                gameObject.transform.FindChild("btn-kshc").FindChild("Background").GetComponent<UISprite>().spriteName="dib_anj_hui";
                if(gameObject.transform.FindChild("btn-kshc").GetComponent<UIButtonScale>()!=null)
                gameObject.transform.FindChild("btn-kshc").GetComponent<UIButtonScale>().enabled = false;
                gameObject.transform.FindChild("btn-kshc").FindChild("Label").GetComponent<UILabel>().text = "开始升级";
            }
        }
        /// <summary>
        /// Shows either the card view (with its parent button) or the placeholder for one slot.
        /// Both paths give the visible button the slot ids under sAllChooseID and the main card id
        /// under sCardSelfID.
        /// </summary>
        public void setCard(string scardid,GameObject gameObj,GameObject gameObj2){
            if(gameObj == null||gameObj2==null)
                return;
            // This local hides the field of the same name and holds only the six slot ids, not the
            // main card; e.g. "|B||||||" when only the first slot is set.
            string sOldStr = "|" + cardid + "|" + cardid1 + "|" + cardid2 + "|" + cardid3 + "|" + cardid4 + "|" + cardid5 + "|";
            if(StringDeal.isNull(scardid)){
                gameObj2.SetActive(true);
                gameObj2.GetComponent<examplebutton>().sParaKey = new string[]{"sAllChooseID","sCardSelfID"};
                gameObj2.GetComponent<examplebutton>().ParaValue = new string[]{sOldStr,cardID};
                gameObj.SetActive(false);
                gameObj.transform.parent.gameObject.SetActive(false);
            }else{
                drawmincard(scardid,gameObj);
                gameObj2.SetActive(false);
                gameObj.SetActive(true);
                gameObj.transform.parent.gameObject.SetActive(true);
                gameObj.transform.parent.GetComponent<examplebutton>().sParaKey = new string[]{"sAllChooseID","sCardSelfID"};
                gameObj.transform.parent.GetComponent<examplebutton>().ParaValue = new string[]{sOldStr,cardID};
            }
        }
        /// <summary>
        /// 画小卡
        /// </summary>
        /// <param name="cardid">Cardid.</param>
        /// <param name="obj">Object.</param>
        public void drawmincard(string cardid,GameObject obj){
            Bean cardBean = BeanManager.getManagerInstance("CardManager").getBean(cardid);
            obj.GetComponent<AutoAddCardPrefab>().sCardSysID = ((CardBean)cardBean).OpsCardID;
        }
        //我本卡牌的经验
        public int getSupplyScore(){
            // Sums the experience supplied by all six slots; empty slots and cards that are not
            // found add 0. It is recomputed on each call, and one repaint calls it several times,
            // directly and through getUpLevels.
            int money = 0;
            money += supplyscore(cardid);
            money += supplyscore(cardid1);
            money += supplyscore(cardid2);
            money += supplyscore(cardid3);
            money += supplyscore(cardid4);
            money += supplyscore(cardid5);
            
            return money;
        }
        private int supplyscore(string scardid){
            int money = 0;
            CardManager cm = (CardManager)BeanManager.getManagerInstance("CardManager");
            if(!StringDeal.isNull(scardid)){
                // Material cards are looked up with getBeanWithOutNet, while the main card uses
                // getBean.
                Bean tBean = cm.getBeanWithOutNet(scardid);
                if(tBean!=null){
                    money += CardBasic.getInstance().supplyScore((CardBean)tBean);
                }
            }
            return money;
        }
        public int getUpLevels(){
            // The null check only logs; the return below runs in both cases.
            if(mybean == null)
                Debug.Log("my bean is null");

                // Projected level of the main card after absorbing the current material
                // experience.
                return CardBasic.getInstance().upLevels((CardBean)mybean,getSupplyScore());
        }
        /// <summary>
        /// 获得升级需要的货币
        /// </summary>
        public int getNeedMoney(){
            // Sums each slot's merge cost and stores the total in iMergeMoney; for example, costs
            // of 100 and 200 plus four empty slots give 300.
            int money = 0;
            money += needmoney(cardid);
            money += needmoney(cardid1);
            money += needmoney(cardid2);
            money += needmoney(cardid3);
            money += needmoney(cardid4);
            money += needmoney(cardid5);
            iMergeMoney = money;
            return money;
        }
        private int needmoney(string scardid){
            int money = 0;
            CardManager cm = (CardManager)BeanManager.getManagerInstance("CardManager");
            if(!StringDeal.isNull(scardid)){
                Bean tBean = cm.getBeanWithOutNet(scardid);
                if(tBean!=null){
                    money = CardBasic.getInstance().getMergeNeedMoney((CardBean)tBean);
                }
            }
            return money;
        }
        public string getCardSprite(Bean cardBean){
            if(cardBean == null){
                // Returns "0" when no bean is given; otherwise the sprite comes from the card's
                // system entry.
                return "0";
            }
            return CardSysBasic.getInstance().getCardSprite((CardBean) cardBean);
        }
        public void Caculate(){
            if(mybean != null){
                Bean[] beans = {mybean};
                iNeedScore = CardBasic.getInstance().getCardNeedScore((CardBean) mybean);
                nextScore = CardBasic.getInstance().getCardNextNeedScore((CardBean) mybean);
                fHp = CardBasic.getInstance().getCardHP((CardBean) mybean);
                fAtt = CardBasic.getInstance().getCardAtt((CardBean) mybean);
                fLevel = ((CardBean) mybean).OpiLevel;
                fDef = CardBasic.getInstance().getCardDef((CardBean) mybean);
                // Projects the stats by temporarily setting the level to the projected one and
                // reading the three stats again; the differences become the gains. For example, HP
                // 1000 at level 5 and 1200 at level 7 gives fAddHp 200.
                int getLevel = getUpLevels();
                int oldLevel = ((CardBean) mybean).OpiLevel;
                ((CardBean) mybean).OpiLevel = getLevel;
                fAddHp = CardBasic.getInstance().getCardHP((CardBean) mybean) - fHp;
                fAddAtt = CardBasic.getInstance().getCardAtt((CardBean) mybean) - fAtt;
                fAddDef = CardBasic.getInstance().getCardDef((CardBean) mybean) - fDef;
                ((CardBean) mybean).OpiLevel = oldLevel;
                iScore = ((CardBean) mybean).OpiScore;
                // Keeps the pre-upgrade score for the experience bar.
                oldcardiScore = iScore;
                cardkillname = CardSysBasic.getInstance().getCardSkillName((CardBean) mybean);
                cardkill = CardSysBasic.getInstance().getCardSkillIntro((CardBean) mybean);
                // The card's display name comes from the system-card entry keyed by its OpsCardID.
                cardname = ((CardSysBean) BeanManager.getManagerInstance("CardSysManager").getBean(((CardBean) mybean).OpsCardID)).OpsCardName;
            }
        }
    }
}
