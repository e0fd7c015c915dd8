/*
 * Builds a scrollable list of the player's cards under a UITable, ordered by level from highest to
 * lowest. Start requests the card_item prefab and, if it is not ready, loads it through a
 * coroutine whose callback setmyobj stores it. Update builds the list once the prefab exists and
 * the isinit flag is clear. addlist reads the card ids of the five fight slots, removes old items,
 * creates one item per card and marks cards sitting in a fight slot with a leader sprite. The
 * leader marking and each item's click targets depend on this GameObject's name: Offset, Offset3,
 * Offset4 or Offset5.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class cardlist : FunctionBasic
    {
        public CardManager cardManager;
        public UITable table;
        public UIDraggableCamera listcamera;
        public int sCardFightSeq;
        private bool isinit;
        /// <summary>
        /// Item prefab; it stays null until the asset arrives, and Update builds nothing until
        /// then.
        /// </summary>
        Object prefabobj;
        /// <summary>
        /// Fight-slot beans and their card ids for slots 1 to 5; addlist refills both and compares
        /// them with every listed card's key.
        /// </summary>
        private Bean[] cardFightBean = new Bean[5];
        string[] cardid = new string[5];

        void Start()
        {
            // If the prepared asset already has its main asset, it is used at once; otherwise the
            // coroutine loads it and hands it to setmyobj.
            ResOldBean resObj = ResOldBeanBasic.getInstance().getprepareAsset("ui_res/ui/card_item", new setMyObj(setmyobj),0);
            prefabobj = resObj.mainasset;
            if (prefabobj == null)
            {
                StartCoroutine(ResOldBeanBasic.getInstance().getRes(resObj, new setMyObj(setmyobj),0));
            }
            
        }
        /// <summary>
        /// Storing the object is enough, because Update checks prefabobj every frame and starts the
        /// build.
        /// </summary>
        public void setmyobj(Object o,object i)
        {
            prefabobj = o;
        }
        public void OnEnable()
        {
            table = gameObject.transform.GetComponent<UITable>();
            cardManager = (CardManager)BeanManager.getManagerInstance("CardManager");
            // sCardFightSeq must hold an integer: a missing value becomes an empty string and
            // int.Parse throws. The value is forwarded in every item's click parameters.
            sCardFightSeq = int.Parse(buttonPara.getPara("sCardFightSeq") + string.Empty);
            // Resetting the flag makes Update rebuild the list on each enable. Items built before
            // are removed by addlist.
            isinit = false;
        }
        public void Update()
        {
            // The flag is set before addlist runs, so the list is built at most once per enable.
            if (!isinit && prefabobj != null)
            {
                isinit = true;
                addlist();
            }
        }
        /// <summary>
        /// Looks the card up again by the bean's key and returns "0" when it is not found, which
        /// keeps the int.Parse in the Offset5 branch valid.
        /// </summary>
        public string getCardLevel(Bean cardFightBean1)
        {
            Bean bean = BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(cardFightBean1.getKey());
            if (bean == null)
            {
                return "0";
            }
            else {
                return ((CardBean)bean).OpiLevel + string.Empty;
            }
        }
        public string getCardSprite(Bean cardFightBean1)
        {
            Bean bean = BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(cardFightBean1.getKey());
            if (bean == null) {
                return "0";
            }
            return CardSysBasic.getInstance().getCardSprite((CardBean)bean);
        }
        /// <summary>
        /// With attack type X the result is "frame_X1"; a missing card or system entry gives
        /// "frame_wind1". getCardAttfraSprite follows the same path without the trailing 1.
        /// </summary>
        public string getCardAttbgSprite(Bean cardFightBean1)
        {
            Bean cardBean = BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(cardFightBean1.getKey());
            if (cardBean == null) {
                return "frame_wind1";
            }
            Bean sysBean = BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(((CardBean)cardBean).OpsCardID);
            if (sysBean == null) {
                return "frame_wind1";
            }
            return "frame_" + ((CardSysBean)sysBean).OpsCardAttType + "1";
        }
        public string getCardAttfraSprite(Bean cardFightBean1)
        {
            Bean cardBean = BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(cardFightBean1.getKey());
            if (cardBean == null) {
                return "frame_wind";
            }
            Bean sysBean = BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(((CardBean)cardBean).OpsCardID);
            if (sysBean == null) {
                return "frame_wind";
            }
            return "frame_" + ((CardSysBean)sysBean).OpsCardAttType;
        }
        private void addlist()
        {
            for (int i = 0; i < cardFightBean.Length; i++)
            {
                // Fight-slot keys have the form slot|user id|1, e.g. "2|" + sUID + "|1" for the
                // second slot; the loop covers slots 1 to 5.
                cardFightBean[i] = BeanManager.getManagerInstance("CardFightManager").getBeanWithOutNet((i+1) + "|" + GlobalGame.sUID + "|1");
                cardid[i] = ((CardFight)cardFightBean[i]).OpsCardId;
            }
            // Walks backwards so indexes stay valid while children are detached. Only children
            // whose names start with "item" are removed; other children of the table stay.
            for (int k = this.table.transform.childCount - 1; k >= 0; k--)
            {
                Transform oldItem = this.table.transform.GetChild(k);
                if (oldItem.name.StartsWith("item"))
                {
                    // Detaching takes the item out of the table at once, because Destroy only
                    // takes effect at the end of the frame and the reposition below would
                    // otherwise still see it.
                    oldItem.parent = null;
                    Destroy(oldItem.gameObject);
                }
            }
            System.Collections.Generic.List<Bean> cardList = this.cardManager.getListFromCollection("OpiLevel", OrderType.Desc, null, null);
            for (int i = 0; i < cardList.Count; i++)
            {
                GameObject item = (GameObject)Instantiate(prefabobj);
                //arriavl panel set start
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    // The name suffix depends on the platform. On iPhone it is built from Count -
                    // i, so three cards use 3, 2, 1; elsewhere i gives 0, 1, 2.
                    item.name = "item" + T.getOrderStr(cardList.Count - i);
                }
                else
                {
                    item.name = "item" + T.getOrderStr(i);
                }
                //arriavl panel set end
                item.transform.parent = this.table.transform;
                // The item is parented before scale and rotation are set, so both are local to the
                // table.
                item.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
                
                item.transform.localRotation = Quaternion.Euler(Vector3.zero);
                item.transform.FindChild("card_item_btn").FindChild("player").GetComponent<AutoAddCardPrefab>().sCardSysID = ((CardBean)cardList[i]).OpsCardID;              
                
                // Checks the card against each fight slot in turn. A match shows the leader sprite
                // and breaks; a non-match sets the non-leader state, which stays only if no later
                // slot matches.
                for (int j = 0; j < cardFightBean.Length; j++)
                {
                    // For Offset, Offset4 and Offset5, a leader card gets only the first active
                    // object of this GameObject's clickbutton and other cards get the second to
                    // fourth. Offset3 only toggles the leader sprite.
                    if (base.name.Equals("Offset"))
                    {
                        if (cardid[j].Equals(cardList[i].getKey()))
                        {
                            item.transform.FindChild("Sprite (txt_leader)").gameObject.SetActive(true);
                            item.GetComponent<clickbutton>().ActiveGameObject = new GameObject[] { base.GetComponent<clickbutton>().ActiveGameObject[0] };
                            break;
                        }
                        else
                        {
							item.transform.FindChild("Sprite (txt_leader)").gameObject.SetActive(false);
                            item.GetComponent<clickbutton>().ActiveGameObject = new GameObject[] { base.GetComponent<clickbutton>().ActiveGameObject[1], base.GetComponent<clickbutton>().ActiveGameObject[2], base.GetComponent<clickbutton>().ActiveGameObject[3] };
                        }
                    }
                    else if (base.gameObject.name.Equals("Offset3"))
                    {
                        if (cardid[j].Equals(cardList[i].getKey()))
                        {
                            item.transform.FindChild("Sprite (txt_leader)").gameObject.SetActive(true);
                            break;
                        }
                        else {
                            item.transform.FindChild("Sprite (txt_leader)").gameObject.SetActive(false);
                        }
                    }
					else if (base.gameObject.name.Equals("Offset4"))
					{
						if (cardid[j].Equals(cardList[i].getKey()))
						{
							item.transform.FindChild("Sprite (txt_leader)").gameObject.SetActive(true);
							item.GetComponent<clickbutton>().ActiveGameObject = new GameObject[] { base.GetComponent<clickbutton>().ActiveGameObject[0] };
							break;
						}
						else
						{
							item.transform.FindChild("Sprite (txt_leader)").gameObject.SetActive(false);
							item.GetComponent<clickbutton>().ActiveGameObject = new GameObject[] { base.GetComponent<clickbutton>().ActiveGameObject[1], base.GetComponent<clickbutton>().ActiveGameObject[2], base.GetComponent<clickbutton>().ActiveGameObject[3] };
						}
					}
                    else if (base.gameObject.name.Equals("Offset5"))
                    {
                        // Offset5 also shows the cs_suo sprite for cards of level 10 or higher:
                        // level 12 shows it, level 9 does not. This is re-checked for every slot,
                        // and nothing here hides it again.
                        if (int.Parse(getCardLevel(cardList[i])) >= 10)
                        {
                            item.transform.FindChild("Sprite (cs_suo)").gameObject.SetActive(true);
                        }
                        if (cardid[j].Equals(cardList[i].getKey()))
                        {
                            item.transform.FindChild("Sprite (txt_leader)").gameObject.SetActive(true);
                            item.GetComponent<clickbutton>().ActiveGameObject = new GameObject[] { base.GetComponent<clickbutton>().ActiveGameObject[0] };
                            break;
                        }
                        else
                        {
							item.transform.FindChild("Sprite (txt_leader)").gameObject.SetActive(false);
                            item.GetComponent<clickbutton>().ActiveGameObject = new GameObject[] { base.GetComponent<clickbutton>().ActiveGameObject[1], base.GetComponent<clickbutton>().ActiveGameObject[2], base.GetComponent<clickbutton>().ActiveGameObject[3] };
                        }
                    }
                }
                //new UI
                item.transform.FindChild("label(level)").GetComponent<tk2dTextMesh>().text = "Lv." + this.getCardLevel(cardList[i]);
                // A tk2dTextMesh only rebuilds its mesh after Commit, so the new level text
                // appears only after this call.
                item.transform.FindChild("label(level)").GetComponent<tk2dTextMesh>().Commit();
                //new UI end
                item.GetComponent<UIDragCamera>().draggableCamera = listcamera;
                item.GetComponent<clickbutton>().UnActiveGameObject = base.GetComponent<clickbutton>().UnActiveGameObject;
                //send key
                item.GetComponent<clickbutton>().sParaKey = new string[] { "sChooseCardID", "sCardFightSeq", "cardID", "cardfightID" };
                // sChooseCardID and cardID both carry the card's key. cardfightID carries the
                // card's system id, fetched with getBean rather than getBeanWithOutNet.
                item.GetComponent<clickbutton>().ParaValue = new string[] { cardList[i].getKey(), sCardFightSeq + string.Empty, cardList[i].getKey(), ((CardBean)BeanManager.getManagerInstance("CardManager").getBean(cardList[i].getKey())).OpsCardID };
                item.SetActive(true);
            }
            // Makes the UITable lay out the new items.
            this.table.repositionNow = true;
        }
    }
}
