/*
 * Drives the button on the fight result page. OnEnable reads the result parameters, updates the
 * stored friend ranking for the current player, copies every parameter into the key/value arrays
 * that are sent on, and flags whether this small session is the last one or opens a new one.
 * OnClick stops the slider on the sibling named exp, locks the window and sends the result to the
 * server asynchronously; dealIOData flags success, and dosthActive then switches the visible
 * objects, possibly adding one YD start page. OnEnable must run before OnClick, since it fills
 * sParaKey and ParaValue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{

	public class fightwinBtn : SendServerEventProcess
	{
		public GameObject[] lastSesObjects;

		private string bounds = string.Empty;
		
		private string loopsmnum = string.Empty;

		private string sSmallSessionID = string.Empty;
		
		private string sBigSessionID = string.Empty;
		
		private string sSmallSessionName = string.Empty;
		
		private string sBigSessionName = string.Empty;
		
		private string getMoney = string.Empty;
		
		private string allCardID = string.Empty;

        private string getScore = "0";

		private List<string> card = new List<string>();

		private UserBean userBean;

		private string sSessionType = string.Empty;

		private bool isEnter;

		/// <summary>
		/// Set in OnEnable when there is no fight friend, or the fight friend has opisFriend 1;
		/// dosthActive swaps in lastSesObjects only when this is true.
		/// </summary>
		private bool isNeedYD;
		
		private string state = string.Empty;

        public bool canClick;

        public GameObject compound;

		private bool isCompound;

		private int iCardSite;
		
		public fightwinBtn()
		{
		}
		
		public void Start()
		{
			base.Start();
			
		}
		
		public void OnEnable()
		{
			if (buttonPara != null)
			{
				// Concatenating with an empty string turns a missing (null) parameter into an
				// empty string rather than null.
				bounds = buttonPara.getPara("bounds") + string.Empty;
				loopsmnum = buttonPara.getPara("loopsmnum") + string.Empty;
				sSmallSessionID = buttonPara.getPara("sSmallSessionID") + string.Empty;
				sBigSessionID = buttonPara.getPara("sBigSessionID") + string.Empty;
				SmallSessionBean _smallsessionbean = (SmallSessionBean)BeanManager.getManagerInstance("SmallSessionManager").getBeanWithOutNet(sSmallSessionID);
				sSmallSessionName = _smallsessionbean.OpsName;
				BigSessionBean _bigsessionbean = (BigSessionBean)BeanManager.getManagerInstance("BigSessionManager").getBeanWithOutNet(sBigSessionID);
				sBigSessionName = _bigsessionbean.OpsName;
				getMoney = buttonPara.getPara("getMoney") + string.Empty;
				allCardID = buttonPara.getPara("allCardID") + string.Empty;
				sSessionType = ((BigSessionBean)((BigSessionBean)BeanManager.getManagerInstance(typeof(BigSessionManager))
					.getBeanWithOutNet(sBigSessionID))).OpsSessionType;
				state = buttonPara.getPara("sState") + string.Empty;
                getScore = buttonPara.getPara("getScore") + string.Empty;
                if (getScore.Equals(string.Empty))
                {
                    getScore = "0";
                }
                // A non-win outside an endless big session scores nothing, and the zero is written
                // back to buttonPara so the parameter copy below carries "0".
                if (!state.Equals("win") && !UserEndlessSessionBasic.getInstance().isEndLessBigSession(sBigSessionID))
                {
                    getScore = "0";
                    buttonPara.setPara("getScore", getScore);
                }
                	// Normal big sessions rank friends by best score (bounds against OpiScore);
                	// endless ones rank by rounds (loopsmnum against OpiRound) in a separate
                	// manager. Both branches use the same bubble-up.
                	if (!UserEndlessSessionBasic.getInstance().isEndLessBigSession(sBigSessionID))
                	{
                    Bean qqfriendbase = BeanManager.getManagerInstance("QQFriendManager").getBeanWithOutNet((string)GlobalGame.QQLoginTable["uid"]);
					Bean friendbase = null;
					// Friends ordered by OpiTop ascending, so index 0 holds the top rank.
					List<Bean> list = BeanManager.getManagerInstance("QQFriendManager").getListFromCollection("OpiTop",OrderType.Asc,
							null, null);
					int j=0;
                    if (qqfriendbase != null)
                    {
                        // Finds the current player's entry by opsFriendSub. If it is absent,
                        // friendbase stays null and j stays 0, so the swap loop and the score
                        // update are skipped.
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (((QQFriendBean)(list[i])).opsFriendSub 
                            	== ((QQFriendBean)qqfriendbase).opsFriendSub)
                            {
                                friendbase = list[i];
                                j=i;
                                break;
                            }
                        }
                        // Walks upward from the player's position, swapping OpiTop with each entry
                        // just above whose score is below bounds and saving both; the list order
                        // itself is not changed. Example: tops 1, 2, 3 for scores 500, 300, 100
                        // with the player third and bounds 400: the player swaps with the 300
                        // entry (player 2, it 3), then stops at 500.
                        for (int i = j;i>0;i--)
                        {
                            if (int.Parse(bounds) >
                                ((QQFriendBean)(list[i-1])).OpiScore)
                            {
                            	int k=0;
                            	k=((QQFriendBean)friendbase).OpiTop;
                            	((QQFriendBean)friendbase).OpiTop=((QQFriendBean)(list[i-1])).OpiTop;
                            	((QQFriendBean)(list[i-1])).OpiTop=k;
                            	BeanManager.getManagerInstance("QQFriendManager").putBean(friendbase);
                                BeanManager.getManagerInstance("QQFriendManager").putBean(list[i-1]);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }

					// The stored best score only rises, and a bounds of "0" never overwrites it.
					if (friendbase != null && !bounds.Equals("0") && int.Parse(bounds)>((QQFriendBean)friendbase).OpiScore)
					{
						((QQFriendBean)friendbase).OpiScore=int.Parse(bounds);
						BeanManager.getManagerInstance("QQFriendManager").putBean(friendbase);
					}
                }
                else
                {
                    Bean qqfriendbase = BeanManager.getManagerInstance("QQFriendRoundManager").getBeanWithOutNet((string)GlobalGame.QQLoginTable["uid"]);
					Bean friendbase = null;
					List<Bean> list = BeanManager.getManagerInstance("QQFriendRoundManager").getListFromCollection("OpiTop",OrderType.Asc,
							null, null);
					int j=0;
                    if (qqfriendbase != null)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (((QQFriendRoundBean)(list[i])).opsFriendSub 
                            	== ((QQFriendRoundBean)qqfriendbase).opsFriendSub)
                            {
                                friendbase = list[i];
                                j=i;
                                break;
                            }
                        }
                        // Same upward swap as the normal branch, comparing loopsmnum with each
                        // entry's OpiRound.
                        for (int i = j;i>0;i--)
                        {
                            if (int.Parse(loopsmnum) >
                                ((QQFriendRoundBean)(list[i-1])).OpiRound)
                            {
                            	int k=0;
                            	k=((QQFriendRoundBean)friendbase).OpiTop;
                            	((QQFriendRoundBean)friendbase).OpiTop=((QQFriendRoundBean)(list[i-1])).OpiTop;
                            	((QQFriendRoundBean)(list[i-1])).OpiTop=k;
                            	BeanManager.getManagerInstance("QQFriendRoundManager").putBean(friendbase);
                                BeanManager.getManagerInstance("QQFriendRoundManager").putBean(list[i-1]);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    
                   	// The stored round count is loopsmnum minus one and only replaces a smaller
                   	// value; for example, loopsmnum 7 records 6 when the stored value is below 6.
                   	if (friendbase != null && int.Parse(loopsmnum)-1 > ((QQFriendRoundBean)friendbase).OpiRound)
					{
						((QQFriendRoundBean)friendbase).OpiRound=int.Parse(loopsmnum)-1;
						BeanManager.getManagerInstance("QQFriendRoundManager").putBean(friendbase);
					}
                }
				
				// Copies every parameter into sParaKey/ParaValue with two spare slots at the end:
				// second to last for isLastSession, last for sOpenNewSession. Slots not filled
				// below stay null.
				Hashtable paraTable = buttonPara.getParaTable();
				int count = paraTable.Count;
				this.sParaKey = new string[count + 2];
				this.ParaValue = new string[count + 2];
				// Hashtable key order is not defined, so the position of a given key in the arrays
				// can vary.
				IEnumerator enumerator = ((IEnumerable)paraTable.Keys).GetEnumerator();
				int index = 0;
				while (enumerator.MoveNext())
				{
					string sKey = enumerator.Current + string.Empty;
					string sValue = paraTable[sKey] + string.Empty;
					this.sParaKey[index] = sKey;
					this.ParaValue[index] = sValue;
					index++;
				}

                if (GlobalGame.fightfriend == null || GlobalGame.fightfriend.opisFriend == 1)
                {
                    this.ActiveGameObject = this.lastSesObjects;

                    this.isNeedYD = true;
                }
                this.userBean = (UserBean)BeanManager.getManagerInstance("UserBeanManager").getBean(GlobalGame.sUID);

				if (allCardID != string.Empty)
				{
					char[] sp = new char[] { ',' };
					// Splits into at most 8 parts, so text after the seventh comma stays in the
					// eighth part. Empty parts are dropped, so "a,,b" gives card [a, b].
					string[] _all_card = allCardID.Split(sp, 8);
					card.Clear();
					for (int i = 0; i < _all_card.Length; i++)
					{
						if (_all_card[i] != string.Empty)
						{
							card.Add(_all_card[i]);
						}
					}
				}

				// Only a win can set the last-session or new-session flag.
				if (state.Equals("win"))
				{
					UserSession userSession = (UserSession)BeanManager.getManagerInstance(
							"UserSessionManager").getBeanWithOutNet(GlobalGame.sUID);
					BigSessionBean bigSessionBean = (BigSessionBean)BeanManager.getManagerInstance("BigSessionManager")
						.getBean(sBigSessionID);
					List<Bean> list = bigSessionBean.Opsmallsessiontable;
					int _count = list.Count;
					int maxKey = 0;
					// Finds the largest numeric key among the big session's small sessions; every
					// key must parse as an integer.
					for (int i = 0; i < _count; i++)
					{
						int key = 0;
						if ((key = int.Parse(list[i].getKey())) > maxKey)
						{
							maxKey = key;
						}
					}
					
					// The highest small session gets isLastSession. Otherwise, reaching or passing
					// the player's saved progress gets sOpenNewSession. Example: keys 101 to 105,
					// current 103 and saved progress 103 give sOpenNewSession.
					if (int.Parse(this.sSmallSessionID) == maxKey)
					{
						this.sParaKey[this.sParaKey.Length-2] = "isLastSession";
						this.ParaValue[this.ParaValue.Length-2] = "yes";
					}
					else if (int.Parse(this.sSmallSessionID) >= int.Parse(userSession.OpsSmallSessionID))
					{
						this.sParaKey[this.sParaKey.Length-1] = "sOpenNewSession";
						this.ParaValue[this.ParaValue.Length-1] = "yes";
					}
					
				}
			}
		}
		
		private void OnClick()
		{
            if (!canClick)
            {
                return;
            }

			gameObject.transform.parent.FindChild("exp").GetComponent<ScoreUpdateSlider>().isStop = true;
			// Proceeds only when LockWindow returns true for the same request name that getIOData
			// uses.
			if (LockWindow("fight|fightwin"))
			{
				FriendFightBean fightfriend = GlobalGame.fightfriend;
				if (fightfriend != null)
				{
					// Creates buttonPara if it is missing, so the fight friend's ID can be sent
					// with the request.
					if (buttonPara == null){buttonPara = new ButtonPara();}
					buttonPara.setPara("fightfrienduid", fightfriend.opsFriendID);
				}
                // BeginInvoke runs sendToServer asynchronously, so the click handler returns
                // without waiting for the server.
                SendServerDele sendSeverciDele = sendToServer;
				sendSeverciDele.BeginInvoke(null, null);
			}
		}
		
		public override void dealIOData(ButtonPara buttonPara, IOData iodata)
		{	
			ServerLogicReturn _sLR = (ServerLogicReturn)iodata.getO();
			// Only a "success" result sets the flags; any other result leaves them unchanged.
			if (_sLR.getsResult().Equals("success"))
			{
				isDealSLRData = true;
				isEnter = true;
			}
		}
		
		public override IOData getIOData()
		{
            IOData iodata = new IOData(50, "fight|fightwin", null);
		    iodata.sourceType = IOSourcetype.sourceType_NET;
		    iodata.dataType = IODataType.dataType_Logic;
			return iodata;
		}

		public override void dosthActive()
		{
			if (this.isNeedYD)
			{
				this.ActiveGameObject = lastSesObjects;
				// The last page is replaced with a YD start page only if YDobj exists and YD beans
				// remain.
				if (this.ProcessManager.YDobj != null && BeanManager.getManagerInstance(typeof(YDBeanManager)).size()>0)
				{
					YDBeanManager ydbeanM = (YDBeanManager)BeanManager.getManagerInstance(typeof(YDBeanManager));
					string key = string.Empty;
					bool isEnd = false;
					
					// Uses the first YD bean whose start page names a child of YDobj. The array is
					// cloned so that lastSesObjects keeps its own last entry for later calls.
					foreach(var s in ydbeanM.keys())
					{
						key = s+string.Empty;
						if(!StringDeal.isNull(key))
						{ 
							YDBean ydb  = (YDBean)ydbeanM.getBeanWithOutNet(key);
							string startpage = ydb.OpsYDStartpage;
							Transform t = this.ProcessManager.YDobj.transform.FindChild(startpage);
							if (t != null)
							{
								this.ActiveGameObject = (GameObject[])lastSesObjects.Clone();
								this.ActiveGameObject[this.ActiveGameObject.Length-1] = t.gameObject;
								isEnd = true;
								break;
							}
						}
					}
					
					// Removes the used YD bean so its start page is not picked again.
					if (isEnd)
					{
						ydbeanM.removeBean(key);
					}
				}
			}

			// Hides the configured objects before showing the chosen ones.
			this.setUnActiveObj();
            this.setActiveObj();
		}
	}
}
