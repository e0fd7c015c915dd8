/*
 * Keeps one card-head object, loaded from the "ui_res/ui/playerimg" resource, as a child of this
 * object and copies the card fields into its InitCardHead component. Setting sCardSysID redraws at
 * once. OnEnable takes the ID from buttonPara's "cardsysid" when it is empty and then redraws.
 * dosthbeforeexit destroys the head so the next draw builds a new one. cardname, back and wbk are
 * plain fields read only at draw time, so set them before setting sCardSysID or enabling the
 * object.
 */
using UnityEngine;

using AssemblyCSharp;

namespace AssemblyCSharp
{
    public class AutoAddCardPrefab : FunctionBasic
    {

        public Object prefabobj;

        GameObject playerimg = null;

        private string scardSysID = string.Empty;
        public string sCardSysID
        {
            get
            {
                return scardSysID;
            }
            set
            {
                // Store before drawing, because drawCardObject reads sCardSysID.
                scardSysID = value;
                drawCardObject();
            }
        }

        public string cardname = string.Empty;

        public string back = string.Empty;
        public string wbk = string.Empty;

        // Use this for initialization
        void Start()
        {
            base.Start();
        }

        void OnEnable()
        {
            if (StringDeal.isNull(sCardSysID) && buttonPara != null)
            {
                // Assigning through the property already draws once, and the call below draws
                // again.
                sCardSysID = buttonPara.getPara("cardsysid") + string.Empty;
            }
            if (prefabobj == null)
            {
                prefabobj = Resources.Load("ui_res/ui/playerimg");
            }
            drawCardObject();
        }

        public override void dosthbeforeexit()
        {
            base.dosthbeforeexit();
            if (playerimg != null)
            {
                GameObject.Destroy(playerimg);
            }
            playerimg = null;
        }

        public void drawCardObject()
        {
            if (prefabobj == null)
            {
                prefabobj = Resources.Load("ui_res/ui/playerimg");
            }
            // Nothing is drawn when the ID, name and wbk are all empty; a value in back alone is
            // not enough.
            if (StringDeal.isNull(sCardSysID) && StringDeal.isNull(cardname) && StringDeal.isNull(wbk)) return;
            if (playerimg == null)
            {
                // Created once and reused on every redraw until dosthbeforeexit clears it.
                playerimg = (GameObject)UnityEngine.Object.Instantiate(prefabobj);
            }
            // Reparent the head and reset it so it sits at this object's origin at unit scale.
            playerimg.transform.parent = this.transform;
            playerimg.transform.localPosition = Vector3.zero;
            playerimg.transform.localScale = Vector3.one;
            playerimg.GetComponent<InitCardHead>().scardsysid = sCardSysID;
            playerimg.GetComponent<InitCardHead>().cardname = cardname;
            playerimg.GetComponent<InitCardHead>().back = back;
            playerimg.GetComponent<InitCardHead>().wbk = wbk;
            playerimg.GetComponent<InitCardHead>().InitCard();
        }

    }
}
