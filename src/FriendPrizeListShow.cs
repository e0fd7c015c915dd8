/*
 * Displays the help-fight gift list from FriendPrizeManager, sorted by OpiAddMoney descending,
 * with a rank number and a claim button on each row. Start loads the row prefab, and
 * dosthbeforeenter registers fresh as the manager's update callback. The first Update that finds a
 * prefab draws the list. fresh clears the rows and may show a "领取成功" message before redrawing.
 * dosthbeforeexit removes the callback and the rows, mirroring the registration on entry.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AssemblyCSharp
{
		public class FriendPrizeListShow : FunctionBasic
		{
			public UIDraggableCamera listcamera;
			public GameObject UITiledSpriteFriendList;
	        public string sRowPrefabName = string.Empty;
			public GameObject[] UnActiveGameObject;
			public GameObject[] ActiveGameObject;
			public UITable table;
			public int maxLines;
			bool isInit = false;
			Object prefabobj=null;
			// Use this for initialization
			void Start ()
			{
				base.Start();
				//缓存表初始化
				
                table = gameObject.transform.GetComponent<UITable>();

				
				// A null mainasset means the prefab is still loading; getRes delivers it to
				// setmyobj later.
				ResOldBean rb=ResOldBeanBasic.getInstance().getprepareAsset(sRowPrefabName,setmyobj,0);
				prefabobj=rb.mainasset;
				if(prefabobj==null)
				{StartCoroutine(ResOldBeanBasic.getInstance().getRes(rb,setmyobj,0));}

			}
			public void setmyobj(Object o,object i)
			{
				prefabobj=o;
			}

			public override string dosthbeforeenter ()
			{

			    // The same manager name and delegate are removed in dosthbeforeexit, so the two
			    // calls stay paired.
			    BeanManager.RegistUpdateInfo("AssemblyCSharp.FriendPrizeManager", this.fresh);
                
				isInit=false;
                return UITiledSpriteFriendList.name;
			}

			void OnEnable()
			{
				base.OnEnable ();
			}

			public override void dosthbeforeexit ()
			{
			    BeanManager.RemoveUpdateInfo("AssemblyCSharp.FriendPrizeManager", this.fresh);
				int childrenCount = gameObject.transform.childCount;
				try {
					if (childrenCount > 0) {
						for (int i = 0; i < childrenCount; i++) {
							Destroy (gameObject.transform.GetChild (i).gameObject);
						}
					}
				} catch (System.Exception e) {
					Debug.LogWarning ("e=" + e.ToString ());
				}
			
			}


			void Update ()
			{
				
		
				// isInit starts false on each entry, so the list is drawn once after the prefab is
				// available.
				if(!isInit&&prefabobj!=null)
				{
					isInit=true;
					// The largest bonus comes first, and Label_order numbers the rows 1 to count
					// in that order.
					List<Bean> blist = BeanManager.getManagerInstance ("FriendPrizeManager").getListFromCollection ("OpiAddMoney",OrderType.Desc,null,null);
					if (blist != null)
						addRowObject (blist);
					
				}
			}

			void addRowObject (List<Bean> list)
			{
				//进入时，清除渲染上的人物角色
				try
				{
					int childrenCount = gameObject.transform.childCount;
					if (childrenCount > 0)
					{
						for (int i = 0; i < childrenCount; i++)
						{
							Destroy(gameObject.transform.GetChild(i).gameObject);
						}
					}
				}
				catch (System.Exception e)
				{
					Debug.LogWarning("e=" + e.ToString());
				}
				int count = list.Count;
				FriendPrizeBean fb = null;
				examplebutton s_eb = null;
				MyDebug.Log ("friend", "friend list count:" + count);
				for (int i=0;i<count;i++) {
							fb = (FriendPrizeBean)list [i];
							GameObject obj = (GameObject)Instantiate (prefabobj);
						    CardSysBean card = (CardSysBean)BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(fb.OpsCardID);
							// Unlike the fight lists, the names count up: getOrderStr(1) for the
							// first row through getOrderStr(count).
							obj.name = "item" + T.getOrderStr (i+1);
							obj.transform.parent = gameObject.transform;
							//设置常数
							obj.transform.FindChild ("Button").FindChild ("l_name").GetComponent<UILabel> ().text =string.Empty+ fb.opsName+"[-]";
							obj.transform.FindChild ("Button").FindChild ("Label_order").GetComponent<UILabel>().text = "[3f0000]" + (i + 1) + "[-]";
							obj.transform.FindChild ("Button").GetComponent<UIDragCamera> ().draggableCamera = listcamera;
							obj.transform.FindChild ("Button").FindChild ("player").gameObject.GetComponent<AutoAddCardPrefab> ().sCardSysID = fb.OpsCardID;
                            obj.transform.FindChild("Button").FindChild("l_score").GetComponent<UILabel>().text = fb.OpiFightScore.ToString();
							obj.transform.GetComponent<UIDragCamera> ().draggableCamera = listcamera;
							obj.transform.localPosition = new Vector3 (0, 0, 0);
							obj.transform.localScale = new Vector3 (1, 1, 1);
							obj.SetActive (true);
							//设置按钮
							s_eb = obj.transform.FindChild ("Button").GetComponent<examplebutton> ();
                            // The row button passes the card ID and card level, keyed by position.
                            s_eb.sParaKey = new string[] { "cardsysID" ,"cardLevel"};
                            s_eb.ParaValue = new string[] {fb.OpsCardID,fb.OpiCardLevel.ToString()};
							s_eb.UnActiveGameObject = UnActiveGameObject;
							s_eb.ActiveGameObject = ActiveGameObject;
			                //处理按钮
                            obj.transform.FindChild("Button_del").active = false;
                            obj.transform.FindChild("Button_prize").active = true;
                            obj.transform.FindChild("Button_prize").FindChild("Label_silver").GetComponent<UILabel>().text =string.Empty+ fb.OpiAddMoney;
                            FriendPrizeToServer fts = obj.transform.FindChild("Button_prize").GetComponent<FriendPrizeToServer>();
                            // The claim button receives the friend ID under sTUID for its
                            // getHelpFightGift request.
                            fts.sParaKey = new string[] { "sTUID" };
                            fts.ParaValue = new string[] { fb.opsFriendID };
                        }
				// The head stays locked while the rows fit within maxLines, and unlocks when there
				// are more.
				if (count > maxLines) {
					this .listcamera.GetComponent<UIDraggableCamera> ().setIsLockingHead (false);
				} else {
					this.listcamera.GetComponent<UIDraggableCamera> ().setIsLockingHead (true);
				}
                if (count == 0)
                {
                    listcamera.gameObject.SetActive(false);
                }
                else
                {
                    listcamera.gameObject.SetActive(true);
                }
				table.repositionNow = true;
				
				
			}

		    /// <summary>
		    /// Update callback from BeanManager: clears the rows, shows a success message titled
		    /// with the parent's name when the bean's doType is 0, then redraws the whole list from
		    /// the cache.
		    /// </summary>
		    void fresh(object bean)
		    {
		        int childrenCount = gameObject.transform.childCount;
		        try
		        {
		            if (childrenCount > 0)
		            {
		                for (int i = 0; i < childrenCount; i++)
		                {
		                    Destroy(gameObject.transform.GetChild(i).gameObject);
		                }
		            }
		        }
		        catch (System.Exception e)
		        {
		            Debug.LogWarning("e=" + e.ToString());
		        }
                //弹出领取界面提示
		        if (((Bean)bean).getDoType() == 0)
		        {

		            GameObject.Find("ScenceMainCamera").GetComponent<Capacity>().GetCapacityName(gameObject.transform.parent.name,"领取成功");
		        }
		        List<Bean> blist = BeanManager.getManagerInstance("FriendPrizeManager").getListFromCollection("OpiAddMoney", OrderType.Desc, null, null);
		        if (blist != null)
		            addRowObject(blist);
		    }
		}

	}
