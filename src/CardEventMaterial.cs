/*
 * Toggles a card's "Sprite(cs_chark)" check mark for material selection, with at most
 * CardMeterialChoose.MAX_CHOOSE_CARD checked among its siblings, then asks the "material-choose"
 * object to refresh.
 */
using UnityEngine;


namespace AssemblyCSharp
{
    public class CardEventMaterial : CardEvent
    {

        public override void ClickCardChoose(GameObject gameObject)
        {
            base.ClickCardChoose(gameObject);

            if (gameObject.transform.FindChild("Sprite(cs_chark)").gameObject.activeSelf)
            {
                gameObject.transform.FindChild("Sprite(cs_chark)").gameObject.SetActive(false);
            }
            else {
                // Counts checked siblings; the tapped card is unchecked at this point, so it is
                // not counted. If the cap is already reached, for example 5 of 5, the tap is
                // ignored and no refresh happens.
                int chooseCardCount = 0;
                for (int i = 0; i < gameObject.transform.parent.childCount; i++)
                {
                    GameObject card = gameObject.transform.parent.transform.GetChild(i).gameObject;
                    if (card.transform.FindChild("Sprite(cs_chark)").gameObject.activeSelf)
                    {
                        chooseCardCount++;
                    }
                }
                if (chooseCardCount >= CardMeterialChoose.MAX_CHOOSE_CARD)
                {
                    return;
                }
                gameObject.transform.FindChild("Sprite(cs_chark)").gameObject.SetActive(true);
            }
            GameObject.Find("material-choose").GetComponent<CardMeterialChoose>().updateInfo();
        }
    }
}
