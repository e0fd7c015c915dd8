/*
 * A card list built on examplebutton. On enable it caches its UITable, the card manager and the
 * current fight slot. Its lookups turn a card bean into a level string or sprite names. Each
 * lookup fetches the card by the bean's key with getBean and falls back to "0" or a wind frame
 * when the card or its system entry is missing.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class cardmateriallist : examplebutton
    {
        public CardManager cardManager;
        public UITable table;
        public UIDraggableCamera listcamera;
        public int sCardFightSeq;
        public string cardid=string.Empty,cardid1=string.Empty,cardid2=string.Empty,cardid3=string.Empty,cardid4=string.Empty;

        void Start()
        {
        }
        public void OnEnable()
        {
            table = gameObject.transform.GetComponent<UITable>();
            cardManager = (CardManager)BeanManager.getManagerInstance("CardManager");
            // sCardFightSeq must hold an integer: a missing value becomes an empty string and
            // int.Parse throws.
            sCardFightSeq = int.Parse(buttonPara.getPara("sCardFightSeq") + string.Empty);
        }
        public string getCardLevel(Bean cardFightBean1)
        {
            // Returns "0" when no card with this key is found.
            Bean bean = BeanManager.getManagerInstance("CardManager").getBean(cardFightBean1.getKey());
            if (bean == null) {
                return "0";
            }
            return ((CardBean)bean).OpiLevel + string.Empty;
        }
        public string getCardSprite(Bean cardFightBean1)
        {
            Bean bean = BeanManager.getManagerInstance("CardManager").getBean(cardFightBean1.getKey());
            if (bean == null) {
                return "0";
            }
            else {
                return CardSysBasic.getInstance().getCardSprite((CardBean)bean);
            }
        }
        public string getCardAttbgSprite(Bean cardFightBean1)
        {
            Bean cardBean = BeanManager.getManagerInstance("CardManager").getBean(cardFightBean1.getKey());
            if (cardBean == null) {
                return "frame_wind1";
            }
            Bean sysBean = BeanManager.getManagerInstance("CardSysManager").getBean(((CardBean)cardBean).OpsCardID);
            if (sysBean == null) {
                return "frame_wind1";
            }
            // With attack type X the background is "frame_X1" and, in getCardAttfraSprite, the
            // frame is "frame_X".
            return "frame_" + ((CardSysBean)sysBean).OpsCardAttType + "1";
        }
        public string getCardAttfraSprite(Bean cardFightBean1)
        {
            Bean cardBean = BeanManager.getManagerInstance("CardManager").getBean(cardFightBean1.getKey());
            if (cardBean == null) {
                return "frame_wind";
            }
            Bean sysBean = BeanManager.getManagerInstance("CardSysManager").getBean(((CardBean)cardBean).OpsCardID);
            if (sysBean == null) {
                return "frame_wind";
            }
            return "frame_" + ((CardSysBean)sysBean).OpsCardAttType;
        }
    }
}
