/*
 * Fills a card head widget from one of three sources, checked in this order: a head sprite name
 * alone, a card system ID, or an explicit set of sprite names. Whichever branch runs, or if none
 * does, the object is activated at the end.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class InitCardHead : FunctionBasic
	{
		public string scardsysid;
		public string cardname = "";
		public string back = "";
		public string wbk = "";
		public string star ="";
		public InitCardHead ()
		{
		}

		void Start(){
			base.Start();
		}
		
		public void InitCard(){
			// An ID already set on the component wins; the "cardsysid" button parameter is read
			// only when the field is unset and buttonPara exists.
			if(StringDeal.isNull(scardsysid) && buttonPara != null){
				scardsysid = buttonPara.getPara("cardsysid") + "";
			}
			// A cardname with no back sprite sets only the head sprite and takes priority over
			// scardsysid, leaving the other children untouched.
			if(!StringDeal.isNull(cardname) && StringDeal.isNull(back)){
				transform.FindChild("Spritehead").GetComponent<InitHeadSprite>().spritename = cardname;
				transform.FindChild("Spritehead").GetComponent<InitHeadSprite>().InitSprite();
			}else if(!StringDeal.isNull(scardsysid)){
				CardSysBasic cardSysBasic = CardSysBasic.getInstance();
				// The bean is looked up through getBeanWithOutNet; if no bean is returned, the
				// widget keeps its previous sprites and labels.
				Bean bean = BeanManager.getManagerInstance(typeof(CardSysManager)).getBeanWithOutNet(scardsysid);
				if(bean != null){
					CardSysBean cardSysBean = (CardSysBean)bean;
					// The star count (OpiStar) is written to l_xx, and the star widgets are shown.
					transform.FindChild("l_xx").GetComponent<UILabel>().text = cardSysBean.OpiStar+"";
					transform.FindChild("Spriteback").GetComponent<InitHeadSprite>().spritename = cardSysBasic.getCardLoc(cardSysBean);
					transform.FindChild("Spriteybk").GetComponent<InitHeadSprite>().spritename = cardSysBasic.getCardWK(cardSysBean);
					transform.FindChild("Spritehead").GetComponent<InitHeadSprite>().spritename = cardSysBasic.getCardSprite(cardSysBean);
					transform.FindChild("Label").gameObject.SetActive(true);
					transform.FindChild("l_xx").gameObject.SetActive(true);
					transform.FindChild("Spritexx").gameObject.SetActive(true);
					transform.FindChild("Spriteback").GetComponent<InitHeadSprite>().InitSprite();
					transform.FindChild("Spriteybk").GetComponent<InitHeadSprite>().InitSprite();
					transform.FindChild("Spritehead").GetComponent<InitHeadSprite>().InitSprite();
				}
			}else if(!StringDeal.isNull(cardname) && !StringDeal.isNull(back) && !StringDeal.isNull(wbk)){
				if(StringDeal.isNull(star)){
					transform.FindChild("Label").gameObject.SetActive(false);
					transform.FindChild("l_xx").gameObject.SetActive(false);
					transform.FindChild("Spritexx").gameObject.SetActive(false);
				}else{
					transform.FindChild("l_xx").GetComponent<UILabel>().text = star;
					transform.FindChild("Label").gameObject.SetActive(true);
					transform.FindChild("l_xx").gameObject.SetActive(true);
					transform.FindChild("Spritexx").gameObject.SetActive(true);
				}
				transform.FindChild("Spriteback").GetComponent<InitHeadSprite>().spritename = back;
				transform.FindChild("Spriteybk").GetComponent<InitHeadSprite>().spritename = wbk;
				transform.FindChild("Spritehead").GetComponent<InitHeadSprite>().spritename = cardname;
				transform.FindChild("Spriteback").GetComponent<InitHeadSprite>().InitSprite();
				transform.FindChild("Spriteybk").GetComponent<InitHeadSprite>().InitSprite();
				transform.FindChild("Spritehead").GetComponent<InitHeadSprite>().InitSprite();
			}
			// Runs in every case, including when no branch matched.
			gameObject.SetActive(true);
			
			
		}
	}
}
