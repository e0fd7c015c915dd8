/*
 * Shows a card's result after it gains score. OnEnable reads the card ID and score figures from
 * buttonPara. rePaint then looks up the card bean, and Caculate copies its stats and arms the
 * score animation. DrawLabel writes the labels, the portrait sprites and the confirm button's
 * parameter. Update then fills the experience bar one point per frame until the added score has
 * been shown.
 */
using AssemblyCSharp;
using UnityEngine;
using tk2dRuntime.TileMap;
using assets.scripts.framework.systems.io.command;

namespace AssemblyCSharp
{
	public class CardWarn:FunctionBasic
	{
		public string cardID=string.Empty;
		public string cardfightID=string.Empty;
		public string  oldcardiScore=string.Empty;
		public string  getcardiScore=string.Empty;
		public string  addscore=string.Empty;
		public string  money=string.Empty;
		public string isBig=string.Empty;
		string nowexp = string.Empty;
		string  getexp=string.Empty;
		private Bean mybean;
		float fHp;
		float fDef;
		float fAtt;
		int fLevel;
		int iScore;
		string cardname=string.Empty;
		string cardkillname=string.Empty;
		string cardkill=string.Empty;
		string sOldStr=string.Empty;
		public int nextScore;
		public int iNeedScore;
		/// <summary>
		/// Points added within the current level. Reset to zero when the bar fills.
		/// </summary>
		int myaddScore;
		/// <summary>
		/// Total points shown so far. Never reset during the animation, so it ends the loop.
		/// </summary>
		int myoldaddScore;
		/// <summary>
		/// Set by Caculate only when the bean exists, and cleared by Update once the animation is
		/// done.
		/// </summary>
		bool addScore_isback=false;
		public void Start(){
			base.Start();
		}

		public void OnEnable(){
		(gameObject.transform.FindChild("hc_animatedSprite").GetComponent<tk2dAnimatedSprite>()).Play("hc_spriteanimation");

		money=buttonPara.getPara("money")+string.Empty;
		addscore=buttonPara.getPara("addscore")+string.Empty;
		
		isBig=buttonPara.getPara("isBig")+string.Empty;


		// The parameters are read before rePaint because Caculate and DrawLabel use them.
		// oldcardiScore and addscore must be numeric strings, or the Parse calls throw.
		cardID=buttonPara.getPara("cardID")+string.Empty;
		cardfightID=buttonPara.getPara("cardfightID")+string.Empty;
		oldcardiScore=buttonPara.getPara("oldcardiScore")+string.Empty;
		getcardiScore=buttonPara.getPara("getcardiScore")+string.Empty;
		myaddScore=0;
		myoldaddScore=0;
		rePaint();
		}
		
		public void rePaint() {
			mybean=BeanManager.getManagerInstance("CardManager").getBean(cardID);
			Caculate();
			DrawLabel();

				}
		
		public void DrawLabel()
		{
			(gameObject.transform.FindChild("Label-lv").GetComponent<UILabel>()).text="Lv:[ff0000]"+fLevel;
			(gameObject.transform.FindChild("Label-HP").GetComponent<UILabel>()).text="生命:[ff0000]"+fHp;
			(gameObject.transform.FindChild("Label-attack").GetComponent<UILabel>()).text="攻击:[ff0000]"+fAtt;
			(gameObject.transform.FindChild("Label-defence").GetComponent<UILabel>()).text="防御:[ff0000]"+fDef;
			(gameObject.transform.FindChild("Label-name").GetComponent<UILabel>()).text=cardname;
			int maxExp=CardBasic.getInstance().getCardNeedScore((CardBean)mybean);
			(gameObject.transform.FindChild ("Label-exp").GetComponent<UILabel> ()).text = "升级所需经验:[ff0000]" + (nextScore - (float.Parse(oldcardiScore)+float.Parse(addscore)-maxExp)) + "[-]";
			if(mybean!=null)
			{
			(gameObject.transform.FindChild("Button-kap").FindChild("Sprite (head_dfbb)").GetComponent<UISprite>()).spriteName=getCardSprite(mybean);
			(gameObject.transform.FindChild("Button-kap").FindChild("Background").GetComponent<UISprite>()).spriteName=CardSysBasic.getInstance().getCardLoc((CardBean)mybean);
			(gameObject.transform.FindChild("Button-kap").FindChild("Sprite (frame_wind)").GetComponent<UISprite>()).spriteName=CardSysBasic.getInstance().getCardWK((CardBean)mybean);
			}

			(gameObject.transform.FindChild ("btn-qd").GetComponent<examplebutton> ()).sParaKey = new string[]{"cardID"};
									  ((gameObject.transform.FindChild ("btn-qd").GetComponent<examplebutton> ())).ParaValue = new string[] {cardID};
		}
		
		void Update(){
			if (addScore_isback) {
				// Both counters go up before the check. With old 90 and need 100, frame 1 gives
				// bar 0.91, and frame 10 reaches 100/100, so the bar resets to 0.
				myaddScore++;
				myoldaddScore++;
				if (myoldaddScore < int.Parse (addscore)) {
					if ((float.Parse (oldcardiScore) + myaddScore) / CardBasic.getInstance ().getCardNeedScore ((CardBean)mybean) >= 1.0f) {
						(gameObject.transform.FindChild ("bar-exp").GetComponent<UISlider> ()).sliderValue = 0;
						myaddScore = 0;
					} else {
						(gameObject.transform.FindChild ("bar-exp").GetComponent<UISlider> ()).sliderValue = (float.Parse (oldcardiScore) + myaddScore) / CardBasic.getInstance ().getCardNeedScore ((CardBean)mybean);
						(gameObject.transform.FindChild ("Label-exp-full").GetComponent<UILabel> ()).text = "当前经验值:" + "[ff0000]" + (float.Parse (oldcardiScore) + myoldaddScore) + "[-]";
					}
				} else {
					addScore_isback=false;
				}
			}
		}
		
		
		/// <summary>
		/// Returns "0" as the sprite name when there is no bean.
		/// </summary>
		public string getCardSprite ( Bean cardBean){
			if (cardBean == null) {
				return "0";
			}
			return CardSysBasic.getInstance().getCardSprite((CardBean)cardBean);
		}
		
		/// <summary>
		/// Does nothing when the card ID matched no bean, which leaves the animation off.
		/// </summary>
		public void Caculate(){
			if (mybean != null) {
				addScore_isback=true;
				Bean[] list=new Bean[]{mybean};
				fHp=CardBasic.getInstance().getCardHP((CardBean)mybean);
				fAtt=CardBasic.getInstance().getCardAtt((CardBean)mybean);
				fLevel=((CardBean)mybean).OpiLevel;
				fDef=CardBasic.getInstance().getCardDef((CardBean)mybean);
				iScore=((CardBean)mybean).OpiScore;
				cardkillname=CardSysBasic.getInstance().getCardSkillName((CardBean)mybean);
				cardkill=CardSysBasic.getInstance().getCardSkillIntro((CardBean)mybean);
				// The display name comes from the card's template bean in CardSysManager, looked
				// up by OpsCardID.
				cardname=((CardSysBean)(BeanManager.getManagerInstance("CardSysManager").getBean(((CardBean)mybean).OpsCardID))).OpsCardName;
				nextScore=CardBasic.getInstance().getCardNextNeedScore((CardBean)mybean);
				iNeedScore=CardBasic.getInstance().getCardNeedScore((CardBean)mybean);
			}
		}
	}
}
