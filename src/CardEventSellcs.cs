/*
 * Tracks a multi-select of cards to sell. Each tap on an unlocked card (inactive "Sprite
 * (cs_suo)") toggles its "Sprite (cs_chark)" mark, changes count, tells card_sell's panelupdata to
 * add or remove the card, and enables or greys out the "btn-qd" confirm button depending on
 * whether anything is chosen. Entering and exiting both reset count, and exiting also destroys all
 * child cards.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	class CardEventSellcs : CardEvent {

        public GameObject itemCamera;
        public GameObject UITiledSprite1;
        public GameObject UITiledSprite2;
        public GameObject card_sell;
        public int count = 0;

		// Use this for initialization
		void Start () {

            base.Start();
            sParaKey = new string[] { "sCardFightSeq" };
            ParaValue = new string[] { buttonPara.getPara("sCardFightSeq") + string.Empty };
		}

		public override string dosthbeforeenter()
		{
            count = 0;


            // The enter hook returns UITiledSprite2's name.
            return UITiledSprite2.name;
		}

        public override void dosthbeforeexit()
        {
            count = 0;
            destroyall(this.gameObject);
        }

        public void destroyall(GameObject obj)
        {
            // Destroy is deferred to the end of the frame, so the loop still visits every child.
            for (int i = 0; i < obj.transform.transform.childCount; i++)
            {
                GameObject card = obj.transform.transform.GetChild(i).gameObject;
                GameObject.Destroy(card);
            }
        }

		public override void ClickCardChoose(GameObject gameObject)
		{
			if (!gameObject.transform.FindChild("Sprite (cs_suo)").active)
			{
                if (gameObject.transform.FindChild("Sprite (cs_chark)").active)
                {
                    // Deselect: lower the count and report -1 for this card, identified by the
                    // second entry of the card's ParaValue.
                    count--;
                    gameObject.transform.FindChild("Sprite (cs_chark)").gameObject.SetActive(false);
                    card_sell.GetComponent<panelupdata>().upCardSell(1, gameObject.transform.childCount, gameObject.GetComponent<clickbutton>().ParaValue[1], -1);
                }
                else
                {
                    count++;
                    // Incremented before the test: with 10 already chosen, count becomes 11, fails
                    // the test, shows the limit message and is restored, so at most 10 can be
                    // chosen.
                    if (count < 11)
                    {
                        gameObject.transform.FindChild("Sprite (cs_chark)").gameObject.SetActive(true);
                        card_sell.GetComponent<panelupdata>().upCardSell(1, gameObject.transform.childCount, gameObject.GetComponent<clickbutton>().ParaValue[1], 1);
                    }
                    else
                    {
                        GameObject.Find("ScenceMainCamera").GetComponent<Capacity>().GetCapacityName("max", "已达到上限");
                        count--;
                    }

                }
                // Any selection gives the confirm button the "dib_anj_fight" sprite with scaling
                // on; no selection gives "dib_anj_hui" with scaling off.
                if (count > 0)
                {
                    card_sell.transform.FindChild("btn-qd").FindChild("Background").GetComponent<UISprite>().spriteName = "dib_anj_fight";
                    UIButtonScale ub = card_sell.transform.FindChild("btn-qd").GetComponent<UIButtonScale>();
                    if (ub != null)
                    {
                        ub.enabled = true;
                    }
                }
                else
                {
                    card_sell.transform.FindChild("btn-qd").FindChild("Background").GetComponent<UISprite>().spriteName = "dib_anj_hui";
                    UIButtonScale ub = card_sell.transform.FindChild("btn-qd").GetComponent<UIButtonScale>();
                    if (ub != null)
                    {
                        ub.enabled = false;
                    }
                }
			}
		}

	}
}
