/*
 * Builds the friend-fight list as rows under this object, once the row prefab has loaded. Start
 * asks the resource loader for the prefab named by sRowPrefabName; if the prefab is not ready, a
 * coroutine fetches it and hands it to setmyobj. dosthbeforeenter clears isInit. The next Update
 * that finds a prefab then reads FriendFightManager's beans, sorted by opiLevel descending, and
 * passes them to addRowObject. addRowObject destroys the old rows and builds one row per bean.
 * dosthbeforeexit removes the rows on leaving.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AssemblyCSharp
{
		public class FriendFightListShow : FunctionBasic
		{
			public UIDraggableCamera listcamera;
			public GameObject UITiledSpriteCurrent;
			public GameObject UITiledSpriteFriendList;
	        public string sRowPrefabName = string.Empty;
			public GameObject[] UnActiveGameObject;
			public GameObject[] ActiveGameObject;
			public UITable table;
			bool isInit = false;
			Object prefabobj=null;
			// Use this for initialization
			void Start ()
			{
				base.Start();
				//缓存表初始化
				table = gameObject.transform.GetComponent<UITable> ();
				// A null mainasset means the prefab is not loaded yet, so getRes runs as a
				// coroutine and delivers it to setmyobj later.
				ResOldBean rb=ResOldBeanBasic.getInstance().getprepareAsset(sRowPrefabName,setmyobj,0);
				prefabobj=rb.mainasset;
				if(prefabobj==null)
				{StartCoroutine(ResOldBeanBasic.getInstance().getRes(rb,setmyobj,0));}
			}

			/// <summary>
			/// Loader callback; Update builds the rows on the first frame after prefabobj becomes
			/// non-null.
			/// </summary>
			public void setmyobj(Object o,object i)
			{
				prefabobj=o;
			}

			public override string dosthbeforeenter ()
			{
				
				// Resetting isInit lets Update rebuild the list each time the screen is entered.
				isInit=false;
              
				
				return "";
			}

			public void OnEnable()
			{
				base.OnEnable();
			}



			public override void dosthbeforeexit ()
			{
				// Destroy is deferred to the end of the frame, so the children keep their indexes
				// and GetChild(i) stays valid for the whole loop.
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
       
				if(!isInit&&prefabobj!=null)
				{
					MyDebug.Log("friend","friend fight list show!!!!!!!!");
					// Flipping isInit to true keeps the list from being rebuilt on later frames
					// until the next entry.
					isInit=!isInit;
					List<Bean> blist = BeanManager.getManagerInstance ("FriendFightManager").getListFromCollection ("opiLevel", OrderType.Desc, null, null);
					if (blist != null)
						addRowObject (blist);

				}
			}


			
			
			void addRowObject (List<Bean> list)
			{
				//进入时，清除渲染上的人物角色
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
              
				int count = list.Count;
				FriendFightBean fb = null;
				examplebutton s_eb = null;
				MyDebug.Log ("friend", "friend confirm list count:" + count);
				int addMoney=((ConfigureBean)BeanManager.getManagerInstance("ConfigureManager").getBeanWithOutNet("basicconf")).OpiFriendFightMoney;
				for (int i=0;i<count;i++) {
							fb = (FriendFightBean)list [i];
							GameObject obj = (GameObject)Instantiate (prefabobj);
							// The argument counts down, so with 3 beans the rows are named with
							// getOrderStr(3), (2) and (1) in list order.
							obj.name = "item" + T.getOrderStr (count - i);
							obj.transform.parent = gameObject.transform;
							//生成卡牌
							obj.transform.FindChild ("l_lv").GetComponent<UILabel> ().text = fb.opiLevel.ToString ();
							MyDebug.Log ("friend", "is friend:" + fb.opisFriend);
							if (fb.opisFriend == 1) { 
								// The friend bonus comes from the basicconf configuration bean and
								// is shown only on rows whose opisFriend is 1.
								obj.transform.FindChild ("l_friend").GetComponent<UILabel> ().text = "[3f0000]好友:" + addMoney + "银两";
                                obj.transform.FindChild("Button").FindChild("Background").GetComponent<UISprite>().spriteName = "dib_ricss_1";
							}
							obj.transform.FindChild ("Button").FindChild ("l_name").GetComponent<UILabel> ().text = "[3f0000]"+fb.opsName;
                            obj.transform.FindChild("l_lv").GetComponent<UILabel>().text = "等级："+fb.OpiCardLevel;
							// A temporary CardBean that carries just the card ID and card level is
							// enough for CardBasic to compute the attack, HP and defence shown.
							CardBean cb = new CardBean ("temp");
							cb.OpsCardID = fb.OpsCardID;
							cb.OpiLevel = fb.OpiCardLevel;
							int att = CardBasic.getInstance ().getCardAtt (cb);
							int hp = CardBasic.getInstance ().getCardHP (cb);
							int def = CardBasic.getInstance ().getCardDef (cb);
							obj.transform.FindChild ("l_attack").GetComponent<UILabel> ().text = "攻击：" + att;
							obj.transform.FindChild ("l_defence").GetComponent<UILabel> ().text = "防御：" + def;
							obj.transform.FindChild ("l_hp").GetComponent<UILabel> ().text = "HP：" + hp;

							// Giving the row button the list camera lets a drag that starts on the
							// button scroll the list.
							obj.transform.FindChild("Button").GetComponent<UIDragCamera>().draggableCamera=listcamera;
							obj.transform.localPosition = new Vector3 (0, 0, 0);
							obj.transform.localScale = new Vector3 (1, 1, 1);
							obj.SetActive (true);
							//设置按钮
							s_eb = obj.transform.FindChild ("Button").GetComponent<examplebutton> ();
							// The button passes the opponent's opsKey under fightFriendID, and it
							// switches this screen's object sets when pressed.
							s_eb.sParaKey = new string[]{ "fightFriendID" };
							s_eb.ParaValue = new string[]{ fb.opsKey };
							s_eb.UnActiveGameObject = UnActiveGameObject;
							s_eb.ActiveGameObject = ActiveGameObject;
				}
		
				// Tells the UITable to lay out the newly added rows again.
				table.repositionNow = true;


			}


		}

	}
