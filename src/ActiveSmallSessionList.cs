/*
 * Shows the small sessions of one big session as a scrollable list of rows. Each open row shows
 * its remaining daily count and energy cost, and each closed row shows its time tip.
 * dosthbeforeenter reads the big session ID and type from the button parameters, clears the quick
 * button's parameters and registers freshByDayLimitTime for score updates; dosthbeforeexit
 * destroys the rows and unregisters that callback. Start loads the row prefab directly or via
 * setmyobj, and Update builds the rows once both the prefab and the bean exist. freshTime rechecks
 * open state each clock minute, while fresh rebuilds all rows on demand.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AssemblyCSharp;
namespace AssemblyCSharp
{
	public class ActiveSmallSessionList : FunctionBasic
	{
		/// <summary>
		/// Set from the entering button's sBigSessionID parameter and passed on as the second
		/// parameter of every row.
		/// </summary>
		public string sBigSessionID=string.Empty;
		public string sSessionType=string.Empty;
		public string sRowPrefabName=string.Empty;
		
		public UITable table;
		public UIDraggableCamera listcamera;

		public GameObject[] UnActiveGameObject;
		public GameObject[] ActiveGameObject;
		public GameObject[] ActiveAnim;
		public GameObject[] UnActiveAnim;
		/// <summary>
		/// A list with more rows than this releases the drag camera's head lock in addRowObject.
		/// </summary>
		public int maxNum;
		
		private BigSessionBean bigSessionBean;
		/// <summary>
		/// Button that receives the parameters of the first open row built after entry.
		/// </summary>
		public GameObject YDBtn;
		
		/// <summary>
		/// False until Update has tried to build the rows for the current entry; dosthbeforeenter
		/// resets it.
		/// </summary>
		private bool isInit=false;
		
		public UnityEngine.Object prefabobj;
		/// <summary>
		/// Frame counter; freshTime runs only after it passes 100.
		/// </summary>
		private int icount=0;
		/// <summary>
		/// Last wall-clock minute handled by freshTime.
		/// </summary>
		private int iFreshMin=0;
		void Start ()
		{
			this.table=gameObject.transform.GetComponent<UITable>();
			
			base.Start ();
			
			
			// A prepared asset is returned at once; otherwise mainasset is null and the coroutine
			// delivers it later through setmyobj.
			ResOldBean localResBean = ResOldBeanBasic.getInstance().getprepareAsset(this.sRowPrefabName,new setMyObj(setmyobj),0);
			prefabobj=localResBean.mainasset;
			
			if(prefabobj==null)
			{
				StartCoroutine(ResOldBeanBasic.getInstance().getRes(localResBean,new AssemblyCSharp.setMyObj(setmyobj),0));
			}
		}
		public override string dosthbeforeenter()
		{
			isInit=false;
			// Clearing ParaValue lets the next addRowObject hand the first open row's parameters
			// to YDBtn.
			YDBtn.GetComponent<YdhdssButton>().ParaValue=null;
			// Concatenating string.Empty turns the returned parameter into a string, and a null
			// result becomes an empty string.
			sBigSessionID=buttonPara.getPara("sBigSessionID")+string.Empty;
			sSessionType=buttonPara.getPara("sSessionType")+string.Empty;
			
			// freshByDayLimitTime then runs whenever the score manager reports an update, so the
			// remaining-count labels stay current while the list is shown.
			BeanManager.RegistUpdateInfo("AssemblyCSharp.SessionScoreManager",new updateInfo(freshByDayLimitTime));

			return string.Empty;
		}
		
		public override void dosthbeforeexit()
		{
			//小场景箱子销毁
			try
			{
				int childCount=gameObject.transform.childCount;
				if(childCount>0)
				{
					for(int i=0;i<childCount;i++)
					{
						// Destroy is deferred to the end of the frame, so the child indices stay
						// valid during the loop.
						UnityEngine.Object.Destroy(this.gameObject.transform.GetChild(i).gameObject);
					}
				}
			}
			catch(System.Exception e)
			{
				Debug.LogWarning("e="+e.ToString());
			}
			
			BeanManager.RemoveUpdateInfo("AssemblyCSharp.SessionScoreManager",new updateInfo(freshByDayLimitTime));

		}
		
		void Update ()
		{
			if(!isInit&&prefabobj!=null)
			{
				isInit=true;
				
				// If the bean is missing, no rows are built but isInit stays true, so nothing is
				// built until the next entry or a call to fresh.
				this.bigSessionBean = (BigSessionBean)BeanManager.getManagerInstance("BigSessionManager").getBean(sBigSessionID);
				
				if(bigSessionBean!=null)
				{
					addRowObject(bigSessionBean);
				}
			}
			
			icount++;
			
			if(icount>100)
			{
				freshTime();
				icount=0;
			}
		}
		
		/// <summary>
		/// Rebuild path that destroys the current rows and builds new ones from a freshly fetched
		/// bean, without touching isInit or the frame counter.
		/// </summary>
		public void fresh(System.Object usersession)
		{
			//小场景箱子销毁
			try
			{
				int childCount=gameObject.transform.childCount;
				if(childCount>0)
				{
					for(int i=0;i<childCount;i++)
					{
						UnityEngine.Object.Destroy(this.gameObject.transform.GetChild(i).gameObject);
					}
				}
			}
			catch(System.Exception e)
			{
				Debug.LogWarning("e="+e.ToString());
			}
			
			//还要执行刷新这一个步骤
			this.bigSessionBean = (BigSessionBean)BeanManager.getManagerInstance("BigSessionManager").getBean(sBigSessionID);
			
			if(bigSessionBean!=null)
			{
				addRowObject(bigSessionBean);
			}
		}
		private void freshTime()
		{			
			DateTime dt = DateTime.Now;
			
			int minute=dt.Minute;
			
			// The minute field alone decides the refresh, so rows are rechecked once each time the
			// clock minute changes.
			if(minute!=iFreshMin)
			{
				iFreshMin=minute;
				
				
				examplebutton localexamplebutton = null;
				SmallSessionBean smallSessionBean = null;
				SmallSessionManager tManager=(SmallSessionManager)BeanManager.getManagerInstance(typeof(SmallSessionManager));
				try
				{
					int childCount=gameObject.transform.childCount;
					if(childCount>0)
					{
						for(int i=0;i<childCount;i++)
						{
							Transform child=gameObject.transform.GetChild(i);
							
							localexamplebutton = child.FindChild("Button").GetComponent<examplebutton>();
							
							// ParaValue[0] holds the small-session key set by addRowObject, and it
							// is looked up in the small-session manager without a network request.
							string bigsessionid=localexamplebutton.ParaValue[0];
							
							smallSessionBean = (SmallSessionBean)tManager.getBeanWithOutNet(bigsessionid);
							
							//执行刷新
							
							Transform trans=child.FindChild("Button");
							
							// The remaining count is computed for every row but shown only while
							// the session is open.
							int rest=SmallSessionBasic.getInstance().getRestTimeToday(smallSessionBean);
							// An open row swaps the time label for the energy label and receives
							// the shared activation arrays; a closed row shows its time tip,
							// clears the capacity message and loses those arrays.
							if(SmallSessionBasic.getInstance().isOpen(smallSessionBean))
							{
								trans.FindChild("Label_rest").GetComponent<UILabel>().text="今日剩余[ffffff]"+rest+"[-]次";
								// At zero or below, the button carries the used-up message in
								// sCapacityInfo; otherwise the message is cleared.
								if(rest<=0)
								{
									localexamplebutton.sCapacityInfo="次数已用完";
								}
								else
								{
									localexamplebutton.sCapacityInfo=string.Empty;
								}
								
								trans.FindChild("Label_sprite").gameObject.SetActive(true);
								trans.FindChild("Label_time").gameObject.SetActive(false);
								
								trans.FindChild("Label_sprite").GetComponent<UILabel>().text="精力[ffffff]"+smallSessionBean.OpiSprite+"[-]";
								
								trans.FindChild("Background").GetComponent<UISprite>().spriteName="dib_huodss_1";
								
								localexamplebutton.sParaKey=new string[]{"sSmallSessionID","sBigSessionID","sSessionType"};;
								localexamplebutton.ParaValue=new string[]{smallSessionBean.getKey(),sBigSessionID,sSessionType};
								
								localexamplebutton.UnActiveGameObject=UnActiveGameObject;
								localexamplebutton.ActiveGameObject=ActiveGameObject;
								localexamplebutton.ActiveAnim=ActiveAnim;
								localexamplebutton.UnActiveAnim=UnActiveAnim;
							}
							else
							{
								trans.FindChild("Label_rest").GetComponent<UILabel>().text=string.Empty;
								
								trans.FindChild("Label_sprite").gameObject.SetActive(false);
								trans.FindChild("Label_time").gameObject.SetActive(true);
								
								trans.FindChild("Label_time").GetComponent<UILabel>().text=SmallSessionBasic.getInstance().getTimeTips(smallSessionBean);
								
								trans.FindChild("Background").GetComponent<UISprite>().spriteName="dib_huodss_3";
								
								localexamplebutton.sCapacityInfo=string.Empty;
								
								localexamplebutton.sParaKey=new string[]{"sSmallSessionID","sBigSessionID","sSessionType"};
								localexamplebutton.ParaValue=new string[]{smallSessionBean.getKey(),sBigSessionID,sSessionType};
								
								localexamplebutton.UnActiveGameObject=null;
								localexamplebutton.ActiveGameObject=null;
								localexamplebutton.ActiveAnim=null;
								localexamplebutton.UnActiveAnim=null;
							}
						}
					}
				}
				catch(System.Exception e)
				{
					Debug.LogWarning("e="+e.ToString());
				}
			}
		}
		/// <summary>
		/// Runs on each score update with no minute check. It rewrites the remaining-count label
		/// and capacity message for every row, open or closed, and leaves the other labels and the
		/// button state as they were.
		/// </summary>
		private void freshByDayLimitTime(System.Object sessionscore)
		{
			examplebutton localexamplebutton = null;
			SmallSessionBean smallSessionBean = null;
			SmallSessionManager tManager=(SmallSessionManager)BeanManager.getManagerInstance(typeof(SmallSessionManager));
			try
			{
				int childCount=gameObject.transform.childCount;
				if(childCount>0)
				{
					for(int i=0;i<childCount;i++)
					{
						Transform child=gameObject.transform.GetChild(i);
						
						localexamplebutton = child.FindChild("Button").GetComponent<examplebutton>();
						
						string bigsessionid=localexamplebutton.ParaValue[0];
						
						smallSessionBean = (SmallSessionBean)tManager.getBeanWithOutNet(bigsessionid);
						
						//执行刷新
						
						Transform trans=child.FindChild("Button");
						
						int rest=SmallSessionBasic.getInstance().getRestTimeToday(smallSessionBean);
						
						trans.FindChild("Label_rest").GetComponent<UILabel>().text="今日剩余[ffffff]"+rest+"[-]次";
							
						// With a count of 0 the used-up message is set; with 2 it is cleared.
						if(rest<=0)
						{
							localexamplebutton.sCapacityInfo="次数已用完";
						}
						else
						{
							localexamplebutton.sCapacityInfo=string.Empty;
						}
					}
				}
			}
			catch(System.Exception e)
			{
				Debug.LogWarning("e="+e.ToString());
			}
		}
		
		private void addRowObject(BigSessionBean bigSessionBean)
		{	
			// Rows come straight from the big session's small-session table, in table order.
			List<Bean> tList = bigSessionBean.Opsmallsessiontable;
			
			int sessionCount=tList.Count;
			int nRealNum=0;
			
			examplebutton localexamplebutton = null;
			
			
			//小场景箱子销毁
			try
			{
				int childCount=gameObject.transform.childCount;
				if(childCount>0)
				{
					for(int i=0;i<childCount;i++)
					{
						UnityEngine.Object.Destroy(this.gameObject.transform.GetChild(i).gameObject);
					}
				}
			}
			catch(System.Exception e)
			{
				Debug.LogWarning("e="+e.ToString());
			}

			
			//箱子开始初始化
			for(int i=0;i<sessionCount;i++)
			{
				GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefabobj);
				
				// With 4 small sessions the names count down from item4 to item1; open rows are
				// renamed below with a leading 1.
				go.name="item"+(sessionCount-i);
				
				go.transform.parent=this.gameObject.transform;
				go.transform.FindChild("Button").GetComponent<UIDragCamera>().draggableCamera=listcamera;
				go.transform.GetComponent<UIDragCamera>().draggableCamera=listcamera;
				
				go.transform.localPosition=new Vector3(0,0,0);
				go.transform.localScale=new Vector3(1,1,1);
								
				go.SetActive(true);
				localexamplebutton = go.transform.FindChild("Button").GetComponent<examplebutton>();
				
				Transform trans=go.transform.FindChild("Button");
								
				trans.FindChild("Label_name").GetComponent<UILabel>().text=((SmallSessionBean)tList[i]).OpsName;
				
				// Computed for closed rows too, but used only in the open branch.
				int rest=SmallSessionBasic.getInstance().getRestTimeToday((SmallSessionBean)tList[i]);
				
				if(SmallSessionBasic.getInstance().isOpen((SmallSessionBean)tList[i]))
				{
					go.name="1item"+(sessionCount-i);//带1的总是在前面,而不带1的总是在后面
					
					trans.FindChild("Label_info").GetComponent<UILabel>().text=((SmallSessionBean)tList[i]).OpsDes;
					
					trans.FindChild("Label_rest").GetComponent<UILabel>().text="今日剩余[ffffff]"+rest+"[-]次";
					
					if(rest<=0)
					{
						localexamplebutton.sCapacityInfo="次数已用完";
					}
					else
					{
						localexamplebutton.sCapacityInfo=string.Empty;
					}
					
					trans.FindChild("Label_sprite").gameObject.SetActive(true);
					trans.FindChild("Label_time").gameObject.SetActive(false);
					
					trans.FindChild("Label_sprite").GetComponent<UILabel>().text="精力[ffffff]"+((SmallSessionBean)tList[i]).OpiSprite+"[-]";
					
					trans.FindChild("Background").GetComponent<UISprite>().spriteName="dib_huodss_1";
					
					localexamplebutton.sParaKey=new string[]{"sSmallSessionID","sBigSessionID","sSessionType"};;
					// This array instance is also assigned to YDBtn below, so both buttons then
					// refer to the same array.
					localexamplebutton.ParaValue=new string[]{tList[i].getKey(),sBigSessionID,sSessionType};
					
					localexamplebutton.UnActiveGameObject=UnActiveGameObject;
					localexamplebutton.ActiveGameObject=ActiveGameObject;
					localexamplebutton.ActiveAnim=ActiveAnim;
					localexamplebutton.UnActiveAnim=UnActiveAnim;

								
					// YDBtn takes the parameters of the first open row only while its ParaValue is
					// empty, so later rebuilds in the same entry keep the first value it was given.
					if(YDBtn.GetComponent<YdhdssButton>().ParaValue==null||
						YDBtn.GetComponent<YdhdssButton>().ParaValue.Length<=0)
					{
						YDBtn.GetComponent<YdhdssButton>().ParaValue=localexamplebutton.ParaValue;
						YDBtn.GetComponent<YdhdssButton>().sParaKey=localexamplebutton.sParaKey;
					}
				}
				else
				{
					trans.FindChild("Label_rest").GetComponent<UILabel>().text=string.Empty;
					trans.FindChild("Label_info").GetComponent<UILabel>().text=string.Empty;
					
					trans.FindChild("Label_sprite").gameObject.SetActive(false);
					trans.FindChild("Label_time").gameObject.SetActive(true);
					
					trans.FindChild("Label_time").GetComponent<UILabel>().text=SmallSessionBasic.getInstance().getTimeTips((SmallSessionBean)tList[i]);
					
					// Closed rows show the closed background sprite and keep their parameters, but
					// lose the activation arrays.
					trans.FindChild("Background").GetComponent<UISprite>().spriteName="dib_huodss_3";
					
					localexamplebutton.sCapacityInfo=string.Empty;
					
					localexamplebutton.sParaKey=new string[]{"sSmallSessionID","sBigSessionID","sSessionType"};;
					localexamplebutton.ParaValue=new string[]{tList[i].getKey(),sBigSessionID,sSessionType};
					
					localexamplebutton.UnActiveGameObject=null;
					localexamplebutton.ActiveGameObject=null;
					localexamplebutton.ActiveAnim=null;
					localexamplebutton.UnActiveAnim=null;
				}
			}
			
			// nRealNum is not changed inside the loop, so it takes the small-session count; with 7
			// sessions and maxNum 5 the head lock is released.
			if(nRealNum==0)
			{
				nRealNum=sessionCount;
			}
			
			if(nRealNum>maxNum)
			{
				listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(false);
			}
			else
			{
				listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(true);
			}
			
			if(nRealNum==0)
			{
				// A big session with no small sessions hides the list camera.
				listcamera.gameObject.SetActive(false);
			}else
			{
				listcamera.gameObject.SetActive(true);
			}
			
			// Asks the table to lay out the rows just added.
			table.repositionNow=true;
		}
		
		public void setmyobj(UnityEngine.Object o,System.Object i)
		{
			// Loader callback; once prefabobj is set, Update builds the rows on a later frame.
			this.prefabobj=o;
		}
	}
}
