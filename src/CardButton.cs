/*
 * A button that, on Start, finds the CardFight record for sCardOrder in the local cache and stores
 * that record's card ID; a click calls setUnActiveObj and then setActiveObj from the base class.
 */
using UnityEngine;
using System;

using AssemblyCSharp;

namespace AssemblyCSharp
{
    public class CardButton : MyButtonBasicProcess
    {
        public string sCardOrder = string.Empty;

        private string sCardUserID = string.Empty;

        // Use this for initialization
        void Start()
        {
            base.Start();

            // get detail data
            if (!StringDeal.isNull(sCardOrder))
            {
                string cardFightID = string.Empty;
                // Without a "|", the order is in compact form: the first character is seq, the
                // rest is the match order, and "|1" is appended. For example "37" becomes "3|7|1"
                // and "5" becomes "5||1". An order that already has "|" is used unchanged as the
                // key.
                if (sCardOrder.IndexOf("|") < 0)
                {
                    string seq = sCardOrder.Substring(0, 1); // seq
                    string matchOrder = sCardOrder.Substring(1, sCardOrder.Length - 1); // matchOrder
                    cardFightID = seq + "|" + matchOrder + "|" + 1;
                }
                else {
                    cardFightID = sCardOrder;
                }

                Bean bean = BeanManager.getManagerInstance("CardFightManager").getBeanWithOutNet(cardFightID);
                if (bean != null)
                {
                    sCardUserID = ((CardFight)bean).OpsCardId;
                }
            }

        }

        // Update is called once per frame
        void Update()
        {

        }

        void OnClick()
        {
            setUnActiveObj();
            setActiveObj();
        }

    }
}
