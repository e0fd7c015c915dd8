/*
 * Handles picking a card for a fight slot. OnEnable reads the slot number from "sCardFightSeq". A
 * tap on a card whose "Sprite (txt_leader)" child is inactive locks "CardLogic|ChooseFight" and
 * sends the slot and the chosen card ID to the server through an asynchronous delegate call.
 * dealIOData only sets a flag when the reply succeeds, and Update then swaps the active objects on
 * Unity's main thread. Before the check, the tapped card receives the two return object lists as
 * extra parameters.
 */
using UnityEngine;
using System;

namespace AssemblyCSharp
{
    public class CardEventFight : CardEvent
    {
        public GameObject[] returnactivegameobject;
        public GameObject[] returnunactivegameobject;

        public string key = string.Empty;
        public string upnum = string.Empty;

        Vector3 oldposition;

        bool finish = false;

        // Use this for initialization
        void Start()
        {
            base.Start();
        }

        public void OnEnable() {
            upnum = buttonPara.getPara("sCardFightSeq") + string.Empty;
        }

        public override void ClickCardChoose(GameObject gameObject)
        {
            // Attached to every tapped card, including the leader card that is skipped below.
            gameObject.GetComponent<clickbutton>().addElsePara("returnactivegameobject", returnactivegameobject);
            gameObject.GetComponent<clickbutton>().addElsePara("returnunactivegameobject", returnunactivegameobject);
            if (!gameObject.transform.FindChild("Sprite (txt_leader)").active)
            {
                key = "CardLogic|ChooseFight";
                // Nothing is sent unless LockWindow accepts the key.
                if (LockWindow(key))
                {
                    sParaKey = new string[] { "sCardFightSeq", "sChooseCardID" };
                    string chooseCard = string.Empty;
                    string[] gameObjectkey = gameObject.GetComponent<clickbutton>().sParaKey;
                    // Searches the card's parallel key/value arrays for "sChooseCardID"; if the
                    // key is absent, chooseCard stays empty.
                    if (gameObjectkey != null && gameObjectkey.Length > 0)
                    {
                        for (int i = 0; i < gameObjectkey.Length; i++)
                        {
                            if ("sChooseCardID".Equals(gameObjectkey[i]))
                            {
                                chooseCard = gameObject.GetComponent<clickbutton>().ParaValue[i];
                                break;
                            }
                        }
                    }
                    // Values must follow the order of sParaKey above: slot first, then card.
                    ParaValue = new string[] { upnum, chooseCard };
                    SendServerDele dele = new SendServerDele(sendToServer);
                    // BeginInvoke runs sendToServer asynchronously; this method returns without
                    // waiting for it.
                    dele.BeginInvoke(null, null);
                }
            }
        }

        public override void dosthbeforeexit()
        {
            // Replaces the base exit step (base is not called) by destroying every child.
            destroyall(gameObject);
        }

        // Update is called once per frame
        void Update()
        {
            if (finish)
            {
                // The flag is reset first so each success swaps the objects only once.
                finish = false;
                setUnActiveObj();
                setActiveObj();
            }
        }

        public override void dealIOData(ButtonPara buttonPara, IOData iodata)
        {
            ServerLogicReturn slr = (ServerLogicReturn)iodata.getO();
            if (slr.getsResult().Equals("success"))
            {
                finish = true;
            }
            else {
                // A failure is only logged; the flag stays false and no objects change.
                Debug.LogError("fight no");
            }
        }

        public void destroyall(GameObject obj)
        {
            // Unity's Destroy is deferred until the end of the frame, so childCount does not
            // shrink during the loop and every child is reached.
            for (int i = 0; i < obj.transform.transform.childCount; i++)
            {
                GameObject card = obj.transform.transform.GetChild(i).gameObject;
                GameObject.Destroy(card);
            }
        }
        
        public override IOData getIOData()
        {
            // Describes the request as network-sourced logic data under the current key.
            return new IOData(50, key, null)
            {
                sourceType = IOSourcetype.sourceType_NET,
                dataType = IODataType.dataType_Logic
            };
        }
    }
}
