/*
 * On every enable, copies ten named parameters from buttonPara into the inherited
 * sParaKey/ParaValue pair under the same names so they can be passed on; choosing a card clears
 * both arrays.
 */
using UnityEngine;
using AssemblyCSharp;

namespace AssemblyCSharp
{
    public class CardComPoseEvent : CardEvent
    {

        public string key = string.Empty;

        // Use this for initialization
        void Start()
        {
            base.Start();
        }

        void OnEnable()
        {
            // Appending string.Empty turns the object from getPara into a string, and a null
            // becomes "".
            string chooseCardID0 = buttonPara.getPara("chooseCardID0") + string.Empty;
            string chooseCardID1 = buttonPara.getPara("chooseCardID1") + string.Empty;
            string chooseCardID2 = buttonPara.getPara("chooseCardID2") + string.Empty;
            string chooseCardID3 = buttonPara.getPara("chooseCardID3") + string.Empty;
            string chooseCardID4 = buttonPara.getPara("chooseCardID4") + string.Empty;
            string chooseCardID5 = buttonPara.getPara("chooseCardID5") + string.Empty;
            string sBack = buttonPara.getPara("sBack") + string.Empty;
            string sCardUserID = buttonPara.getPara("sCardUserID") + string.Empty;
            string xqcardfightID = buttonPara.getPara("xqcardfightID") + string.Empty;
            string sCardSelfID = buttonPara.getPara("sCardSelfID") + string.Empty;

            // These arrays run in parallel: the key at index i belongs to the value at index i, so
            // both must keep the same order and the same length of ten.
            sParaKey = new string[] { "chooseCardID0", "chooseCardID1", "chooseCardID2", "chooseCardID3", "chooseCardID4", "chooseCardID5", "sBack", "sCardUserID", "xqcardfightID", "sCardSelfID" };
            ParaValue = new string[] { chooseCardID0, chooseCardID1, chooseCardID2, chooseCardID3, chooseCardID4, chooseCardID5, sBack, sCardUserID, xqcardfightID, sCardSelfID };

        }

        public override void ClickCardChoose(GameObject gameObject)
        {
            // The tapped card is ignored; the method only drops both arrays.
            sParaKey = null;
            ParaValue = null;
        }

    }
}
