/*
 * Shows the friend-fight list and fetches it from the server when the cache holds too few entries.
 * dosthbeforeenter stores the session parameters and sets isInit. Once the prefab has loaded,
 * Update either draws the cached beans or sends getFightFriendList without waiting. A successful
 * reply reaches dealIOData, which calls dosthActive to raise isFinish. The next Update then
 * redraws from the cache. Each row's button carries the opponent key, the session IDs and the
 * friend UID forward.
 */
using Ftware;
using TcpProto;
using System;
using UnityEngine;
using System.Collections.Generic;

namespace AssemblyCSharp
{
		public class FriendFightRequest : SendServerEventProcess
		{

				public UIDraggableCamera listcamera;
				
				public string sRowPrefabName = string.Empty;
				public GameObject UITiledSpriteCurrent;
		
				public GameObject UITiledSpriteFriendList;
				
				public UITable table;
				bool isInit = false;
				bool isFinish = false;
				/// <summary>
				/// Row count above which the list camera stops locking its head, so that longer
				/// lists can scroll.
				/// </summary>
				public int maxLines;
				public bool isDrawListOver = false;
		        
				public string key = string.Empty;
		
				public string sBigSessionID = string.Empty;
				public string sSmallSessionID = string.Empty;
				public string sSessionType = string.Empty;

		        /// <summary>
		        /// Scratch stat values, overwritten for each bean in addRowObject.
		        /// </summary>
		        int fAtt = 0;
		        int fDef = 0;
		        int fHP = 0;
				UnityEngine.Object prefabobj = null;
				// Use this for initialization
				void Start ()
				{
					base.Start ();
					ResOldBean rb=ResOldBeanBasic.getInstance().getprepareAsset(sRowPrefabName,setmyobj,0);
					prefabobj=rb.mainasset;
					if(prefabobj==null)
					{StartCoroutine(ResOldBeanBasic.getInstance().getRes(rb,setmyobj,0));}
				}
				public void setmyobj(UnityEngine.Object o,object i)
				{
					prefabobj=o;
				}
				public override string dosthbeforeenter ()
				{
					// The table is fetched on entry, so it is set before any addRowObject call.
					table = gameObject.transform.GetComponent<UITable> ();
					//初始化界面参数
					sBigSessionID = buttonPara.getPara ("sBigSessionID") + string.Empty;
					sSmallSessionID=buttonPara.getPara("sSmallSessionID")+string.Empty;
					sSessionType=buttonPara.getPara("sSessionType") + string.Empty;
					MyDebug.Log("friend","sBigSessionID friend fight list"+sBigSessionID);
                    // Here a true isInit means a load is pending, the opposite of its meaning in
                    // FriendFightListShow.
                    isInit = true;
                    return UITiledSpriteFriendList.name;
				}
				
				void Update ()
				{
                    if (isInit && prefabobj != null)
                    {
                        MyDebug.Log("friend", "friend fight list update");
                        isInit = !isInit;
                        List<Bean> blist = BeanManager.getManagerInstance("FriendFightManager").getListFromCollection("opiLevel", OrderType.Desc, null, null);
                        // With 4 or more cached beans the cache is drawn directly; with null or 0
                        // to 3 beans the list is requested instead, so 3 cached entries still
                        // trigger a request.
                        if (blist != null && blist.Count > 3)
                        {
                            addRowObject(blist);
                            isDrawListOver = true;
                        }
                        else
                        {
                            key = "FriendFightLogic|getFightFriendList";
                            // If LockWindow refuses the key, nothing is sent, and isInit has
                            // already been cleared, so no request is retried until the next entry.
                            if (this.LockWindow(key))
                            {
                                SendServerDele sc = new SendServerDele(sendToServer);
                                // BeginInvoke runs sendToServer asynchronously, so this frame does
                                // not wait for the reply.
                                sc.BeginInvoke(null, null);
                            }
                        }

                    }
                    // isFinish is raised by dosthActive after a successful reply; clearing it
                    // first means each reply causes one redraw.
                    if (isFinish)
                    {
                        isFinish = false;
                        MyDebug.Log("friend", "fight friend dosthactive");
                        List<Bean> blist = BeanManager.getManagerInstance("FriendFightManager").getListFromCollection("opiLevel", OrderType.Desc, null, null);
                        if (blist != null)
                        {
                            addRowObject(blist);
                            isDrawListOver = true;
                        }else
                        {
                            MyDebug.Log("friend", "friend fight is null");
                        }
                    }
				}
				
				
				

		
				
				
				public override void dosthbeforeexit ()
				{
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
				/// <summary>
				/// Only raises the flag; the rows are drawn on the next Update.
				/// </summary>
				public override void dosthActive ()
				{
                    isFinish = true;
				}
		        
				
		        
				public override void dealIOData(ButtonPara buttonPara, IOData iodata)
				{
					ServerLogicReturn rb = (ServerLogicReturn)iodata.getO ();
					// Any result other than "success" is only logged, and the rows on screen stay
					// as they were.
					if (rb.getsResult ().Equals ("success")) {
						MyDebug.Log ("friend", "fight friend list get success");
						
						dosthActive ();
						
					} else {
						Debug.LogError ("fight friend list request ");	
					}
				}

				public override IOData getIOData ()
				{
					// The request is identified by key, which Update set before sending.
					IOData iodata = new IOData (50, key, null);
					iodata.sourceType = IOSourcetype.sourceType_NET;
					iodata.dataType = IODataType.dataType_Logic;
		
		
					return iodata;
				}

			    private void addRowObject(List<Bean> list)
			    {
			        //进入时，清除渲染上的人物角色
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
			        int count = list.Count;
			        FriendFightBean fb = null;
			        examplebutton s_eb = null;
			        MyDebug.Log("friend", "friend fight list count:" + count);
					int addMoney=((ConfigureBean)BeanManager.getManagerInstance("ConfigureManager").getBeanWithOutNet("basicconf")).OpiFriendFightMoney;
			        for (int i = 0; i < count; i++)
			        {
			            // The stats come from the card ID with opiLevel as the card level.
			            fb = (FriendFightBean)list[i];
			            CardBean cb = new CardBean("temp");
			            cb.OpsCardID = fb.OpsCardID;
			            cb.OpiLevel = fb.opiLevel;
			            fAtt = CardBasic.getInstance().getCardAtt(cb);
			            fDef = CardBasic.getInstance().getCardDef(cb);
			            fHP = CardBasic.getInstance().getCardHP(cb);
			            GameObject obj = (GameObject)Instantiate(prefabobj);
			            // Names count down from count to 1, the same as in FriendFightListShow.
			            obj.name = "item" + T.getOrderStr(count-i);
			            obj.transform.parent = gameObject.transform;
						//生成卡牌
			            obj.transform.FindChild("Button").FindChild("l_lv").GetComponent<UILabel>().text = "等级：" + fb.OpiCardLevel.ToString();
			            obj.transform.FindChild("Button").FindChild("l_hp").GetComponent<UILabel>().text = "血值：" + fHP+"[-]";
			            obj.transform.FindChild("Button").FindChild("l_defence").GetComponent<UILabel>().text = "防御：" + fDef;
			            obj.transform.FindChild("Button").FindChild("l_attack").GetComponent<UILabel>().text = "攻击：" + fAtt;
						// The card's display name is read from the CardSysManager bean for
						// OpsCardID.
						CardSysBean s_bean = (CardSysBean)BeanManager.getManagerInstance ("CardSysManager").getBeanWithOutNet (fb.OpsCardID);
						obj.transform.FindChild("Button").FindChild("l_cardname").GetComponent<UILabel>().text = s_bean.OpsCardName;
						obj.transform.FindChild ("Button").FindChild ("l_name").GetComponent<UILabel> ().text =string.Empty+ fb.opsName+"[-]";
						// Friend rows show the configured bonus and switch on the friend title
						// sprite.
						if (fb.opisFriend == 1) { 
							obj.transform.FindChild ("Button").FindChild ("l_friend").GetComponent<UILabel> ().text ="好友:" + addMoney + "金币";
							obj.transform.FindChild ("Button").FindChild ("Sprite (fri_title)").active=true;
						}
						CardSysBean a_bean5 = (CardSysBean)BeanManager.getManagerInstance ("CardSysManager").getBean (fb.OpsCardID);
						// The card ID is handed to the AutoAddCardPrefab on the player child.
						obj.transform.FindChild ("Button").FindChild ("player").gameObject.GetComponent<AutoAddCardPrefab> ().sCardSysID = fb.OpsCardID;

			            obj.transform.FindChild("Button").GetComponent<UIDragCamera>().draggableCamera = listcamera;
			            // Both the button and the row itself can drag the list camera.
			            obj.transform.GetComponent<UIDragCamera>().draggableCamera = listcamera;
			            obj.transform.localPosition = new Vector3(0, 0, 0);
			            obj.transform.localScale = new Vector3(1, 1, 1);
			            //设置按钮
			            obj.SetActive(true);
			            s_eb = obj.transform.FindChild("Button").GetComponent<examplebutton>();
			            // Keys and values are paired by position, so both arrays must keep the
			            // same order and length of five.
			            s_eb.sParaKey = new string[] { "fightFriendID", "sBigSessionID","sSmallSessionID","sSessionType","sFriendUID" };
						s_eb.ParaValue = new string[] { fb.opsKey,sBigSessionID,sSmallSessionID,sSessionType,fb.opsFriendID };
			            s_eb.UnActiveGameObject=UnActiveGameObject;
						s_eb.ActiveGameObject=ActiveGameObject;
				        s_eb.UnActiveAnim=UnActiveAnim;
				        s_eb.ActiveAnim=ActiveAnim;
			        }
			        // For example, with maxLines 4, five rows unlock the head and four rows keep
			        // it locked.
			        if (count > maxLines)
			        {
			            this .listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(false);
			        }
			        else
			        {
			            this.listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(true);
			        }
                    // With no rows the list camera object is hidden; it is shown again as soon as
                    // rows exist.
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
		
				}
				
}
