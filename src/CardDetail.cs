/*
 * Fills a card detail panel from three cached records: the card template from "CardSysManager"
 * keyed by xqcardfightID, its skill from SkillSysManager, and the owned card from "CardManager"
 * keyed by sCardUserID. Start and OnEnable both read the two IDs from buttonPara again and redraw.
 * OnDisable hides the five star sprites so the next draw lights only as many stars as the new card
 * has. If the owned card is found, level, HP, experience, defence and attack come from it through
 * CardBasic; if not, template values from CardSysBasic are shown at level 1.
 */
using UnityEngine;
using AssemblyCSharp;

namespace AssemblyCSharp
{
    public class CardDetail : FunctionBasic
    {
        public string sCardID = string.Empty;
        public string sCardUserID = string.Empty;
        // Use this for initialization
        void Start()
        {
            base.Start();
            sCardID = buttonPara.getPara("xqcardfightID") + string.Empty;
            sCardUserID = buttonPara.getPara("sCardUserID") + string.Empty;

            drawCardUser();
        }
        public void OnEnable() {

                sCardID = buttonPara.getPara("xqcardfightID") + string.Empty;
                sCardUserID = buttonPara.getPara("sCardUserID") + string.Empty;
            drawCardUser();
        }

        public void OnDisable()
        {
            gameObject.transform.FindChild("Sprite (star1)").gameObject.SetActive(false);
            gameObject.transform.FindChild("Sprite (star2)").gameObject.SetActive(false);
            gameObject.transform.FindChild("Sprite (star3)").gameObject.SetActive(false);
            gameObject.transform.FindChild("Sprite (star4)").gameObject.SetActive(false);
            gameObject.transform.FindChild("Sprite (star5)").gameObject.SetActive(false);
            
        }

        private void drawCardUser()
        {

            Bean bean = BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(sCardID);

            // If the template is missing, the panel keeps whatever it showed before.
            if (bean == null) return;

            // get sys skill
            Bean skillSysBean = BeanManager.getManagerInstance(typeof(SkillSysManager)).getBeanWithOutNet(((CardSysBean)bean).OpsSkillId);

            // The same applies when the template's skill is missing: nothing is updated.
            if (skillSysBean == null) return;

            // get card user
            bool getter = true;
            Bean cardUserBean = BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(sCardUserID);
            // An owned card is optional; without one, the template branch below is used.
            if (cardUserBean == null)
                getter = false;

            int baseStar = ((CardSysBean)bean).OpiStar;

            // Stars 1 through OpiStar are switched on and none are switched off here, so this
            // relies on OnDisable having hidden them. The panel has star children 1 to 5, so
            // OpiStar is expected to be 0 to 5.
            for (int i = 1; i <= baseStar; i++)
            {
                gameObject.transform.FindChild("Sprite (star" + i + ")").gameObject.SetActive(true);
            }

            // "[feef00]…[-]" is NGUI colour markup: it colours the skill name and then restores
            // the previous colour.
            gameObject.transform.FindChild("Label-skillname").GetComponent<UILabel>().text = "[feef00]" + ((SkillSysBean)skillSysBean).OpsSkillName + "[-]";
            
            gameObject.transform.FindChild("Label-skillxq").GetComponent<UILabel>().text =  ((SkillSysBean)skillSysBean).OpsSkillIntro ;
            gameObject.transform.FindChild("Label-skill-1").GetComponent<UILabel>().text = ((SkillSysBean)skillSysBean).OpiSkilllast + "回合";
            // Shows the template ID, not the owned card's ID.
            gameObject.transform.FindChild("Label-no").GetComponent<UILabel>().text = "No." + sCardID;
            gameObject.transform.FindChild("Label-name").GetComponent<UILabel>().text = ((CardSysBean)bean).OpsCardName;
            // Sprite names for the face, head background and frame all come from the template
            // through CardSysBasic.
            gameObject.transform.FindChild("Sprite (well_zm)").GetComponent<UISprite>().spriteName = CardSysBasic.getInstance().getCardSprite((CardSysBean)bean);
            gameObject.transform.FindChild("head").FindChild("Sprite (head_dfbb)").GetComponent<UISprite>().spriteName = CardSysBasic.getInstance().getCardSprite((CardSysBean)bean);
            gameObject.transform.FindChild("head").FindChild("Background").GetComponent<UISprite>().spriteName = CardSysBasic.getInstance().getCardLoc((CardSysBean)bean);
            gameObject.transform.FindChild("head").FindChild("Sprite (frame_wind)").GetComponent<UISprite>().spriteName = CardSysBasic.getInstance().getCardWK((CardSysBean)bean);

            if (getter)
            {
                gameObject.transform.FindChild("Label-lv").GetComponent<UILabel>().text = "Lv.[ff0000]" + ((CardBean)cardUserBean).OpiLevel + "[-]  (Max:70)";
                gameObject.transform.FindChild("Label-HP").GetComponent<UILabel>().text = "Hp：[ff0000]" + CardBasic.getInstance().getCardHP((CardBean)cardUserBean) + "[-]";
                // The remaining experience is the score needed at this level and star count minus
                // the current score; for example, a need of 500 with 320 already earned shows 180.
                gameObject.transform.FindChild("Label-exp").GetComponent<UILabel>().text = "升级所需经验:[ff0000]" + (CardBasic.getInstance().getCardNeedScore(((CardBean)cardUserBean).OpiLevel, baseStar) - ((CardBean)cardUserBean).OpiScore) + "[-]";
                gameObject.transform.FindChild("Label-defence").GetComponent<UILabel>().text = "防御:[ff0000]" + CardBasic.getInstance().getCardDef((CardBean)cardUserBean) + "[-]";
                gameObject.transform.FindChild("Label-attack").GetComponent<UILabel>().text = "攻击:[ff0000]" + CardBasic.getInstance().getCardAtt((CardBean)cardUserBean) + "[-]";
            }
            else {
                // With no owned card, the panel shows level 1, template HP, defence and attack,
                // and an empty experience line.
                gameObject.transform.FindChild("Label-lv").GetComponent<UILabel>().text = "Lv.[ff0000]1[-]  (Max:70)";
                gameObject.transform.FindChild("Label-HP").GetComponent<UILabel>().text = "Hp：[ff0000]" + CardSysBasic.getInstance().getCardHP((CardSysBean)bean) + "[-]";
                gameObject.transform.FindChild("Label-exp").GetComponent<UILabel>().text = string.Empty;
                gameObject.transform.FindChild("Label-defence").GetComponent<UILabel>().text = "防御:[ff0000]" + CardSysBasic.getInstance().getCardDef((CardSysBean)bean) + "[-]";
                gameObject.transform.FindChild("Label-attack").GetComponent<UILabel>().text = "攻击:[ff0000]" + CardSysBasic.getInstance().getCardAtt((CardSysBean)bean) + "[-]";
            }
        }
    }
}
