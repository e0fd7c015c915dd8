/*
 * Builds and maintains a scrollable list of rows, one per big session of the configured type,
 * under this object's table. Start loads the row prefab either at once or through a coroutine that
 * later calls setmyobj. Update waits until the prefab exists, then fetches the session list once
 * per entry and builds the rows with addRowObject. dosthbeforeenter clears isInit so the next
 * frame rebuilds, and dosthbeforeexit destroys the rows. After every 101 frames, freshTime
 * rewrites each row's time label and button state, but only if the wall-clock minute has changed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace AssemblyCSharp
{
	public class ActiveBigSessionList : FunctionBasic
	{
		public string sRowPrefabName=string.Empty;
		/// <summary>
		/// Filter passed to getAllBigSessionList, and also sent as the second button parameter of
		/// every row.
		/// </summary>
		public string sSessionType=string.Empty;
		
		public UIDraggableCamera listcamera;
		
		public GameObject[] UnActiveGameObject;
		public GameObject[] ActiveGameObject;
		public GameObject[] ActiveAnim;
		public GameObject[] UnActiveAnim;
		public UITable table;
		/// <summary>
		/// Row count threshold: a list longer than this releases the drag camera's head lock in
		/// addRowObject.
		/// </summary>
		public int maxNum;
		
		private List<Bean> bigSessionList;
		
		/// <summary>
		/// False until Update has built the rows for the current entry; dosthbeforeenter resets it
		/// to force a rebuild.
		/// </summary>
		private bool isInit=false;
		
		public UnityEngine.Object prefabobj;
		/// <summary>
		/// Frame counter that throttles freshTime.
		/// </summary>
		private int icount=0;
		/// <summary>
		/// Last wall-clock minute seen by freshTime; rows are refreshed only when the current
		/// minute differs from it.
		/// </summary>
		private int iFreshMin=0;
		void Start ()
		{
			base.Start ();
			
			table=gameObject.transform.GetComponent<UITable>();
			
			// If the asset is already prepared, mainasset is set now; otherwise it is null and the
			// coroutine below fills prefabobj later through setmyobj.
			ResOldBean localResBean = ResOldBeanBasic.getInstance().getprepareAsset(this.sRowPrefabName,new setMyObj(setmyobj),0);
			prefabobj=localResBean.mainasset;
			
			if(prefabobj==null)
			{
				StartCoroutine(ResOldBeanBasic.getInstance().getRes(localResBean,new AssemblyCSharp.setMyObj(setmyobj),0));
			}
		}
		public override string dosthbeforeenter()
		{
			// Clearing the flag makes the next Update reload the session list and rebuild every
			// row.
			isInit=false;
			return string.Empty;
		}
		public void OnEnable()
		{
			base.OnEnable();
		}
		public override void dosthbeforeexit()
		{
			//小场景箱子销毁
			int childCount=gameObject.transform.childCount;
			try
			{
				if(childCount>0)
				{
					for(int i=0;i<childCount;i++)
					{
						// Destroy is deferred to the end of the frame, so childCount and the
						// GetChild indices stay valid while the loop runs.
						UnityEngine.Object.Destroy(this.gameObject.transform.GetChild(i).gameObject);
					}
				}
			}
			catch(System.Exception e)
			{
				Debug.LogWarning("e="+e.ToString());
			}
		}
		 
		void Update ()
		{
			// The build waits for the prefab, whether it came from Start directly or from the
			// setmyobj callback.
			if(!isInit&&prefabobj!=null)
			{
				isInit=true;

				this.bigSessionList = ((BigSessionManager)BeanManager.getManagerInstance("BigSessionManager")).getAllBigSessionList(sSessionType);
				
				addRowObject();
			}
			
			icount++;
			// The counter must reach 101 before freshTime runs, so the minute check happens once
			// per 101 frames rather than every frame.
			if(icount>100)
			{
				freshTime();
				icount=0;
			}
		}
		
		private void freshTime()
		{
			DateTime dt = DateTime.Now;
			
			int minute=dt.Minute;
			
			// A refresh happens once per change of the minute field; iFreshMin starts at 0, so a
			// first check during minute 0 does not refresh.
			if(minute!=iFreshMin)
			{
				iFreshMin=minute;
				
				
				examplebutton localexamplebutton = null;
				BigSessionBean bigSessionBean = null;
				BigSessionManager tManager=(BigSessionManager)BeanManager.getManagerInstance(typeof(BigSessionManager));
				try
				{
					int childCount=gameObject.transform.childCount;
					if(childCount>0)
					{
						for(int i=0;i<childCount;i++)
						{
							Transform child=gameObject.transform.GetChild(i);
							
							localexamplebutton = child.FindChild("Button").GetComponent<examplebutton>();
							
							// The first button parameter holds the session key written by
							// addRowObject, which is used here to look the bean up again without a
							// network request.
							string bigsessionid=localexamplebutton.ParaValue[0];
							
							bigSessionBean = (BigSessionBean)tManager.getBeanWithOutNet(bigsessionid);
							
							//执行刷新
							Transform trans=child.FindChild("Button");
							
							trans.FindChild("Label_time").GetComponent<UILabel>().text=BigSessionBasic.getInstance().getTimeTips(bigSessionBean);
							
							// Open rows get the shared activation arrays and the open background
							// sprite; closed rows keep their parameters but are disabled and lose
							// those arrays.
							if(BigSessionBasic.getInstance().isOpen(bigSessionBean))
							{
								localexamplebutton.enabled=true;
								localexamplebutton.sParaKey=new string[]{"sBigSessionID","sSessionType"};
								localexamplebutton.ParaValue=new string[]{bigSessionBean.getKey(),sSessionType};
								
								localexamplebutton.UnActiveGameObject=UnActiveGameObject;
								localexamplebutton.ActiveGameObject=ActiveGameObject;
								localexamplebutton.ActiveAnim=ActiveAnim;
								localexamplebutton.UnActiveAnim=UnActiveAnim;
								
								trans.FindChild("Background").GetComponent<UISprite>().spriteName="dib_huodss_1";
							}
							else
							{
								localexamplebutton.sParaKey=new string[]{"sBigSessionID","sSessionType"};
								localexamplebutton.ParaValue=new string[]{bigSessionBean.getKey(),sSessionType};
								
								localexamplebutton.enabled=false;
								localexamplebutton.UnActiveGameObject=null;
								localexamplebutton.ActiveGameObject=null;
								localexamplebutton.ActiveAnim=null;
								localexamplebutton.UnActiveAnim=null;
								
								trans.FindChild("Background").GetComponent<UISprite>().spriteName="dib_huodss_3";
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
		
		private void addRowObject()
		{
			if(bigSessionList==null)
				{ return ;}
			//小场景箱子销毁
			int childCount=gameObject.transform.childCount;
			try
			{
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

			//大场景箱子初始化
			int bigSessionNum=this.bigSessionList.Count;
			int nRealNum=0;
			BigSessionBean bigSessionBean = null;
			examplebutton localexamplebutton = null;
			for(int i=0;i<bigSessionNum;i++)
			{
				bigSessionBean = (BigSessionBean)this.bigSessionList[i];
				
				GameObject go =(GameObject)UnityEngine.Object.Instantiate(prefabobj);
				// The number counts down: with 3 sessions, index 0 gets 3 and index 2 gets 1.
				go.name="item"+T.getOrderStr(bigSessionNum-i);//+bigSessionNum-i 是为了排序
				
				go.transform.parent=gameObject.transform;
				go.transform.FindChild("Button").GetComponent<UIDragCamera>().draggableCamera=listcamera;
				go.transform.GetComponent<UIDragCamera>().draggableCamera=listcamera;
				
				go.transform.localPosition=new Vector3(0,0,0);
				go.transform.localScale=new Vector3(1,1,1);
				go.SetActive(true);

				Transform trans=go.transform.FindChild("Button");
								
				trans.FindChild("Label_name").GetComponent<UILabel>().text=bigSessionBean.OpsName;
				trans.FindChild("Label_time").GetComponent<UILabel>().text=BigSessionBasic.getInstance().getTimeTips(bigSessionBean);
				localexamplebutton = go.transform.FindChild("Button").GetComponent<examplebutton>();
				
				if(BigSessionBasic.getInstance().isOpen(bigSessionBean))
				{
					// This replaces the name set above and uses the plain number, not the
					// getOrderStr form.
					go.name="1item"+(bigSessionNum-i);//带1的总是在前面,而不带1的总是在后面
					
					trans.FindChild("Label_info").GetComponent<UILabel>().text=bigSessionBean.OpsIntro;
					localexamplebutton.enabled=true;
					
					localexamplebutton.sParaKey=new string[]{"sBigSessionID","sSessionType"};
					localexamplebutton.ParaValue=new string[]{bigSessionBean.getKey(),sSessionType};
					
					localexamplebutton.UnActiveGameObject=UnActiveGameObject;
					localexamplebutton.ActiveGameObject=ActiveGameObject;
					localexamplebutton.ActiveAnim=ActiveAnim;
					localexamplebutton.UnActiveAnim=UnActiveAnim;
					
					trans.FindChild("Background").GetComponent<UISprite>().spriteName="dib_huodss_1";
				}
				else
				{
					localexamplebutton.enabled=false;
					trans.FindChild("Label_info").GetComponent<UILabel>().text=string.Empty;
					
					localexamplebutton.sParaKey=new string[]{"sBigSessionID","sSessionType"};
					localexamplebutton.ParaValue=new string[]{bigSessionBean.getKey(),sSessionType};
					
					localexamplebutton.UnActiveGameObject=null;
					localexamplebutton.ActiveGameObject=null;
					localexamplebutton.ActiveAnim=null;
					localexamplebutton.UnActiveAnim=null;
					
					trans.FindChild("Background").GetComponent<UISprite>().spriteName="dib_huodss_3";
				}
			}
			
			if(nRealNum==0)
			{
				// nRealNum is not changed inside the loop, so it takes the session count; with 6
				// sessions and maxNum 5 the head lock is released, and with 5 or fewer it is set.
				nRealNum=bigSessionNum;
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
				// An empty session list hides the list camera entirely.
				listcamera.gameObject.SetActive(false);
			}else
			{
				listcamera.gameObject.SetActive(true);
			}
			
			// Asks the table to lay out the newly added rows.
			table.repositionNow=true;
		}
		
		public void setmyobj(UnityEngine.Object o,System.Object i)
		{
			// Loader callback; storing the asset here lets Update start the build on a later
			// frame.
			prefabobj=o;
		}
	}
}
