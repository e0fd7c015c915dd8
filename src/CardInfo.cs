/*
 * Shows the card placed in one fight slot for the current user, with the CardFight key built as
 * sCardOrder + "|" + GlobalGame.sUID + "|1". It draws on Start and on every enable and registers
 * drawCardFight for CardFightManager updates; disabling removes that callback. A draw finds the
 * owned card through CardManager and its template through CardSysManager, creates or reuses one
 * playerimg card head, sets the level and name labels, and passes the owned card's key to a
 * CardItemButton on the same object if there is one.
 */
using UnityEngine;
using AssemblyCSharp;
using System;

namespace AssemblyCSharp
{
    public class CardInfo : FunctionBasic
    {

        Bean cardFightBean;
        public string sCardOrder = string.Empty;

        private string sCardUserID = string.Empty;

        public UILabel l_name;
        public UILabel l_level;
        public GameObject[] returnactivegameobject;
        public GameObject[] returnunactivegameobject;
        public UnityEngine.Object prefabobj;

        GameObject playerimg = null;
        // Use this for initialization
        void Start()
        {
            base.Start();
            prefabobj = Resources.Load("ui_res/ui/playerimg");
            // For example, order "2" and user "u1" give the key "2|u1|1".
            cardFightBean = BeanManager.getManagerInstance("CardFightManager").getBeanWithOutNet(sCardOrder + "|" + GlobalGame.sUID + "|1");
            drawCardFight(cardFightBean);

            BeanManager.RegistUpdateInfo("AssemblyCSharp.CardFightManager", new updateInfo(drawCardFight));
        }

        public void OnEnable()
        {
            dosthbeforeenter();
        }

        public void OnDisable()
        {
            dosthbeforeexit();
        }

        public override string dosthbeforeenter()
        {
            cardFightBean = BeanManager.getManagerInstance("CardFightManager").getBeanWithOutNet(sCardOrder + "|" + GlobalGame.sUID + "|1");
            drawCardFight(cardFightBean);
            BeanManager.RegistUpdateInfo("AssemblyCSharp.CardFightManager", new updateInfo(drawCardFight));
            return string.Empty;
        }

        public override void dosthbeforeexit()
        {
            // A new delegate for the same method on the same instance compares equal, so this
            // removes the delegate that was registered.
            BeanManager.RemoveUpdateInfo("AssemblyCSharp.CardFightManager", new updateInfo(drawCardFight));
        }

        void drawCardFight(object bean)
        {
            // Update callbacks can carry any CardFight; only the record with this slot's key
            // triggers a redraw.
            if ((Bean)bean != null && ((CardFight)bean).getKey().Equals(sCardOrder + "|" + GlobalGame.sUID + "|1"))
            {
                sCardUserID = ((CardFight)bean).OpsCardId;
                drawCardObject((CardFight)bean);
            }
        }

        void drawCardObject(CardFight cardFightBean)
        {
            CardFight cardFight = cardFightBean;
            CardBean card = (CardBean)BeanManager.getManagerInstance("CardManager").getBean(cardFight.OpsCardId);
            CardSysBean sysCard = (CardSysBean)BeanManager.getManagerInstance("CardSysManager").getBean(card.OpsCardID);
            // The card head is created once and then reused on later redraws.
            if (playerimg == null)
            {
                if (prefabobj == null)
                {
                    prefabobj = Resources.Load("ui_res/ui/playerimg");
                }
                playerimg = (GameObject)UnityEngine.Object.Instantiate(prefabobj);
            }
            playerimg.transform.parent = this.transform;
            playerimg.transform.localPosition = Vector3.zero;
            playerimg.transform.localScale = Vector3.one;
            playerimg.GetComponent<InitCardHead>().scardsysid = sysCard.OpsCardID;
            playerimg.GetComponent<InitCardHead>().InitCard();

            // The level comes from CardFightBasic applied to the fight record.
            l_level.text = "Lv." + CardFightBasic.getInstance().getCardLevel(cardFightBean) + string.Empty;
            l_name.text = string.Empty + sysCard.OpsCardName;
            CardItemButton cib = base.gameObject.GetComponent<CardItemButton>();
            if (cib != null)
            {
                cib.setChooseCard(card.getKey());
            }
        }

    }
}
