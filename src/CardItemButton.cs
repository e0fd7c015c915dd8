/*
 * An examplebutton that stores the key of the card CardInfo last drew, through setChooseCard;
 * Start only calls the base class.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class CardItemButton : examplebutton
    {
        private string sChooseCard = string.Empty;
        public void setChooseCard(string chooseCard)
        {
            sChooseCard = chooseCard;
        }

        // Use this for initialization
        void Start()
        {
            base.Start();
        }
    }
}
