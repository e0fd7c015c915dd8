/*
 * Implements a clickable UI step that hides one set of windows and shows another, building
 * key/value parameters and playing open or close animations along the way. OnClick ignores clicks
 * while LockWindowManager holds any lock, then calls the MyOnClick hook. setUnActiveObj asks every
 * BasicProcess on the targets whether it can exit before hiding anything. setActiveObj builds
 * parameters, asks whether the targets can enter, activates them, repositions the view camera in
 * scene "ui_a" and starts animations. The static isDeal flag is shared by all instances and blocks
 * a second show or hide while one is running. After setActiveObj starts animations, isDeal is
 * released only when OnFinished empties hAnimationCount or the delayed spgo call runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	 /// <summary>
	 /// Inspector-configured button process whose arrays name the objects to hide, show and
	 /// animate.
	 /// </summary>
	 [System.Serializable]
	public class MyButtonBasicProcess:BasicProcess
	{
		/// <summary>
		/// Scene loaded by ChangeSence after the parameters are written to ParaMap.
		/// </summary>
		public string LoadScenceName=string.Empty;
		/// <summary>
		/// Paired by index with ParaValue; setKV uses the pair only when both arrays have the same
		/// non-zero length.
		/// </summary>
		public String[] sParaKey;
		/// <summary>
		/// Each value may hold %-...-% placeholders that getRealValue resolves before use.
		/// </summary>
		public String[] ParaValue;
		/// <summary>
		/// Objects hidden by setUnActiveObj; entries that are null are skipped.
		/// </summary>
		public GameObject[] UnActiveGameObject;
		public String[] UnActiveStr;
		/// <summary>
		/// Objects shown by setActiveObj; entries that are null are skipped.
		/// </summary>
		public GameObject[] ActiveGameObject;
		public String[] ActiveStr;
		public GameObject[] BaseAnim;
		public String[] BaseAnimStr;
		/// <summary>
		/// Each entry with an AssemblyAnimPlay component gets UnActiveAnim() only after every
		/// canexit check has passed.
		/// </summary>
		public GameObject[] UnActiveAnim;
		public String[] UnActiveAnimStr;
		/// <summary>
		/// Played before the canenter checks, so these animations run even when entering is
		/// refused.
		/// </summary>
		public GameObject[] ActiveAnim;
		public String[] ActiveAnimStr;
		/// <summary>
		/// Holds the last non-empty result of dosthbeforeenter and picks the viewport rect that
		/// setActiveObj uses.
		/// </summary>
		private string viewCameraUITile=string.Empty;
		/// <summary>
		/// setActiveObj changes the value 2 to 3 on MyButtonBasicProcess components of the objects
		/// it shows.
		/// </summary>
		public int bt_state=1;
		public int state=1;
		/// <summary>
		/// Extra parameters filled by addElsePara and copied after the sParaKey pairs by setKV and
		/// setKVPlayerPrefs.
		/// </summary>
		public Hashtable ElsePara;
		public string enterinto;
		public string getout;
		public GameObject[] renewButton;
		public String[] renewButtonStr;
		public String[] renewSprite;
		public String[] renewText;
		public String clickSprite;
		public String clickText;

		//如果同时打开多个窗口,需要记录循环次数
		private Hashtable hAnimationCount=new Hashtable();
		 /// <summary>
		 /// Static queue of callbacks shared by all instances and drained from Update.
		 /// </summary>
		 private static ArrayList ActiveDelegateList = new ArrayList();
	         /// <summary>
	         /// Static, so while one instance is showing or hiding, calls on every other instance
	         /// return false.
	         /// </summary>
	         public static bool isDeal=false;//主要为了控制打开UI时,不要重入
	         public static void DealActiveDeList ()
	         {
				// Count is re-read on each pass, so a delegate added during the loop on the same
				// thread, where the lock is reentrant, also runs before Clear.
				lock (ActiveDelegateList) {
			               for (int i=0; i<ActiveDelegateList.Count; i++) {
				                   ((ActiveDelegate)ActiveDelegateList [i]) ();
				       }
				       ActiveDelegateList.Clear ();
				}
	         }

				public void OnClick()
		{
			LockWindowManager lockWindowManager = (LockWindowManager)BeanManager.getManagerInstance ("LockWindowManager");
			//锁住时不接受任何事件
			if (lockWindowManager.size () > 0) {
				return;
			}
			// Virtual hook that does nothing here; subclasses override it to act on a click.
			MyOnClick();
		}
		public virtual void MyOnClick(){
		}
	         
		/// <summary>
		/// Sets one extra parameter and replaces any earlier value under the same key.
		/// </summary>
		public void addElsePara(string key,object value){

			if(this.ElsePara==null){
				this.ElsePara=new Hashtable(5);
			}
			// Hashtable.Add throws on a duplicate key, so an old entry is removed first.
			if(this.ElsePara.ContainsKey(key)){
				this.ElsePara.Remove(key);
			}
			this.ElsePara.Add(key,value);
		}
		 public void Start(){
	    	 try{
		    	 // An exception from the base Start is logged as a warning and not rethrown, so
		    	 // the component keeps running.
		    	 base.Start();
		    	 }catch(Exception ex){
				
				Debug.LogWarning("ex="+ex.ToString());
			}
		}
		public void Update(){
			
			// Every instance checks the queue each frame; queued callbacks are held back while the
			// game status is the lock-window status.
			if (ActiveDelegateList.Count > 0&&GlobalGame.Game_Status!=GlobalGame.Game_Status_LockWindow) {
			lock (ActiveDelegateList) {
				DealActiveDeList ();
			}
			}
		}
		/// <summary>
		/// Fills buttonPara, reusing an existing one, from the resolved sParaKey/ParaValue pairs,
		/// then ElsePara, then the user id fields; errors are logged.
		/// </summary>
		public void setKV(){
			try{
			if(buttonPara==null){
				buttonPara=new ButtonPara();
			}
			if(sParaKey != null &&ParaValue != null &&sParaKey.Length==ParaValue.Length && sParaKey.Length>0){
				string paraValue=string.Empty;
				for(int i=0,len=sParaKey.Length;i<len;i++){
					//iLevel='101_1'
					//在这里做处理:1.如果为空,不能通过K-V传！！
					paraValue=getRealValue(ParaValue[i]);
					// A pair whose resolved value is empty is not set, so blank parameters are
					// never passed on.
					if(!StringDeal.isNull(paraValue)){
						buttonPara.setPara(sParaKey[i],paraValue);
					}
				}
			}
			if(this.ElsePara!=null){
				
				foreach(DictionaryEntry p in this.ElsePara) {
					buttonPara.setPara(p.Key+string.Empty,p.Value);
				}
			}
			// The same user id is stored under two keys.
			buttonPara.setPara("sUID",GlobalGame.sUID);
			buttonPara.setPara("se_sUID",GlobalGame.sUID);
			// A sequence number is attached and GlobalGame.Seq advanced only when a user id
			// exists, so each such call uses up one number.
			if(!StringDeal.isNull(GlobalGame.sUID)){
				buttonPara.setPara("iSeq",GlobalGame.Seq);
				GlobalGame.Seq++;
			}
			}catch(Exception ex){
				Debug.LogWarning(ex.ToString());
			}
		}
		//并不发送
		public void setKVPlayerPrefs(){
			// Unlike setKV, a zero-length pair of arrays passes this check, and empty resolved
			// values are still written.
			if(sParaKey != null &&ParaValue != null &&sParaKey.Length==ParaValue.Length){
				// buttonPara is replaced with an empty one, because here the values go to the
				// static ParaMap.
				buttonPara=new ButtonPara();
				string paraValue=string.Empty;
				for(int i=0,len=sParaKey.Length;i<len;i++){
					//iLevel='101_1'
					paraValue=getRealValue(ParaValue[i]);
					ParaMap.setPara(sParaKey[i],paraValue);
				}
			}
			if(this.ElsePara!=null){
				foreach(DictionaryEntry p in this.ElsePara) {
					ParaMap.setPara(p.Key+string.Empty,p.Value);
				}
				
			}
			// Records the scene being left under "fromscence".
			ParaMap.setPara("fromscence",Application.loadedLevelName);
			
		}
		/// <summary>
		/// Resolves the first %-...-% placeholder, substitutes it, and recurses until none remain;
		/// an empty resolution makes the whole result empty.
		/// </summary>
		public string getRealValue(String sValue){
			//真实值获取
			if(StringDeal.isNull(sValue)){
				return string.Empty;
			}
			String rtResult=sValue;
			if(sValue.IndexOf("%-")>=0){
				int startIndex=sValue.IndexOf("%-")+2;
				// For "a%-x-%b", startIndex points just past "%-", so realstr is "x".
				string realstr=sValue.Substring(startIndex,sValue.IndexOf("-%",startIndex)-startIndex);
				//bean name:managerName=beanName=attrname
				//bean not name:bean's name  =null =attrname
				//bean not name: null=null=attrname
				string[] sArray=	realstr.Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries);
				// Three comma-separated parts name a manager, a bean and the argument passed with
				// that bean to T.getAttribute, as in "M,B,c"; a missing bean gives an empty value.
				if(sArray!=null&&sArray.Length==3){
					Bean bean=BeanManager.getManagerInstance(sArray[0]).getBean(sArray[1]);
					if(bean!=null){
						sValue=T.getAttribute(bean,sArray[2])+string.Empty;
					}else{
						sValue=string.Empty;
					}
				}else if(sArray!=null&&sArray.Length==1){
					// A single part is passed with this component to T.getAttribute.
					sValue=T.getAttribute(this,realstr)+string.Empty;
				}else{
					// Two parts, or four or more, yield an empty string.
					return string.Empty;
				}
				if(StringDeal.isNull(sValue)){
					rtResult=string.Empty;
				}else{
					// Replace substitutes every occurrence of the same placeholder; the recursion
					// then handles any different one.
					rtResult=rtResult.Replace("%-"+realstr+"-%",sValue);
					rtResult=getRealValue(rtResult);
				}
				
			}
			return rtResult;
		}
		public void ChangeSence(){
			// Parameters go to ParaMap before the load, so they are in place when the next scene
			// starts.
			setKVPlayerPrefs();

			Application.LoadLevel(LoadScenceName);
		}

		/// <summary>
		/// Runs dosthbeforeexit on every BasicProcess of the object before it is hidden.
		/// </summary>
		public static void dosthbeforeexit(GameObject mygameObject){
			BasicProcess[] basicProcess = mygameObject.GetComponents<BasicProcess>();
			if(basicProcess!=null){
				for(int j=0;j<basicProcess.Length;j++){
					basicProcess[j].dosthbeforeexit();
				}
			}
		}
		public void dosthbeforeenter(GameObject mygameObject){
			string sMethodResult = string.Empty;
			BasicProcess[] basicProcess = mygameObject.GetComponents<BasicProcess>();
			if(basicProcess!=null){
				for(int j=0;j<basicProcess.Length;j++){
					// When several components return a value, the last non-empty one wins.
					sMethodResult=	basicProcess[j].dosthbeforeenter();

				
				   if(sMethodResult!=string.Empty){
					viewCameraUITile=sMethodResult;
					  }
				}
			}
		}
		public IEnumerator setSynUnActiveObj(){
			
			// Waits one frame, then blocks until GlobalGame.ReleaseLockWindow is signalled, before
			// hiding.
			yield return null;
			//等待内存相关线程操作
			GlobalGame.ReleaseLockWindow.WaitOne();
			setUnActiveObj();
		}
		//隐藏当前原始页面,如果支持动画，确定动画是那种
		public bool setUnActiveObj(){
			// Another show or hide is in progress, so nothing is done.
			if (isDeal) {
				return false;
			}
			isDeal=true;
			try{
				if(UnActiveGameObject==null){
					isDeal=false;
					return true;
				}
				AnimationOrTween.Direction useAct = AnimationOrTween.Direction.Forward;
				// Holds the last process checked, so after a refusal it is the one that refused.
				BasicProcess failBasic=null;
				//act前canexit
				bool isEnd=true;
				for(int i=0;i<UnActiveGameObject.Length;i++){
					if(UnActiveGameObject[i]==null){
						continue;
					}
					//只要有一个组件返回false，就终止以下所有的canExit
					//==1===写在这块优先

					Component[] uploads = (UnActiveGameObject[i].transform.GetComponentsInChildren(typeof(UIPanel), false));
					for (int j = 0, jlen = uploads.Length; j < jlen; ++j){
							BasicProcess[] basicProcess= uploads[j].gameObject.GetComponents<BasicProcess>();
									if(basicProcess!=null){
											for(int k=0;k<basicProcess.Length;k++){
												failBasic=basicProcess[k];
												TempData<UnityEngine.Object> tempData=basicProcess[k].canexit();
												bool rs=tempData.getResult();
												if(!rs){
														Debug.LogWarning("basicProcess="+failBasic.name+" result is false");
														isEnd=false;
													
														break;
												}
											}
									}
							if(!isEnd){
								break;
							}
					}
					if(!isEnd){
						break;
					}
					//==2===由panel来操作
					BasicProcess[] basicProcess2= UnActiveGameObject[i].GetComponents<BasicProcess>();
					if(basicProcess2!=null){
						for(int k=0;k<basicProcess2.Length;k++){
							failBasic=basicProcess2[k];
							TempData<UnityEngine.Object> tempData=basicProcess2[k].canexit();
							bool rs=tempData.getResult();
							if(!rs){
								Debug.LogWarning("basicProcess="+failBasic.name+" result is false");
								isEnd=false;

								break;
							}
						}
					}
					if(!isEnd){
						break;
					}
					
					
				}
				//只要有一个组件返回false，就终止所有的canExit
				if(!isEnd){
					 
					//失败,默认下一步骤为进入
					if(failBasic.getNextProcess()!=null){
						// The refusing process's next step gets dosthbeforeenter and is then
						// activated, the same order the normal enter path uses.
						failBasic.getNextProcess().dosthbeforeenter();
						failBasic.getNextProcess().gameObject.SetActive(true);
					}
					isDeal=false;
					return false;
				}
				
				if(UnActiveAnim!=null){
					for(int i=0;i<UnActiveAnim.Length;i++){
						if( UnActiveAnim[i].GetComponent<AssemblyAnimPlay>()!=null){
							UnActiveAnim[i].GetComponent<AssemblyAnimPlay>().UnActiveAnim();
						}
					}
				}
				
				for(int i=0;i<UnActiveGameObject.Length;i++){
					if(UnActiveGameObject[i]==null){
						continue;
					}	
					
					Component[] uploads = (UnActiveGameObject[i].transform.GetComponentsInChildren(typeof(UIPanel), false));
					for (int j = 0, jlen = uploads.Length; j < jlen; ++j){
						
						UnityEngine.Animation  UIanimation=uploads[j].gameObject.GetComponent<UnityEngine.Animation>();
							
						// Panels under a parent named "pop" close with the "unpopanim" clip when
						// they have it; ActiveAnimation disables them after it plays.
						if(uploads[j].transform.parent.name.Equals("pop")){//如果是弹框
							
							if(UIanimation!=null&&UIanimation.GetClip("unpopanim")!=null){
								ActiveAnimation aimPlay=ActiveAnimation.Play(UIanimation,"unpopanim",useAct,AnimationOrTween.EnableCondition.DoNothing,AnimationOrTween.DisableCondition.DisableAfterForward);
								if(aimPlay!=null){
									// Counted in hAnimationCount so OnFinished can match the
									// finish, though isDeal is released below without waiting.
									this.addAnimationTable(uploads[j].gameObject);
									aimPlay.onFinished+=new ActiveAnimation.OnFinished(OnFinished);
									aimPlay.eventReceiver=uploads[j].gameObject;
									aimPlay.isSetActivefalse=true;
									// A BackPanelPosition component receives the panel transform;
									// otherwise the world position is cached on the animation.
									if( uploads[j].gameObject.GetComponent<BackPanelPosition>()!=null){
											uploads[j].gameObject.GetComponent<BackPanelPosition>().trans=uploads[j].gameObject.transform;
									}else{
										aimPlay.cachePosition=uploads[j].gameObject.transform.position;
									}
								}
							}
							
						}else{
							//直接关闭
							dosthbeforeexit(uploads[j].gameObject);
							uploads[j].gameObject.SetActive(false);
						}
					}
				}
				isDeal=false;
				return true;
			}catch(Exception e){
				isDeal=false;
				Debug.Log(e.ToString());
			}
			isDeal=false;
			return true;
			
		}
		public IEnumerator setSynActiveObj(){
			
			yield return null;
			//等待内存相关线程操作
			GlobalGame.ReleaseLockWindow.WaitOne();
			setActiveObj();
		}
		//向Hashtable中添加动画数,如果存在，累加1
		public void addAnimationTable(GameObject gameo){
			string count="1";
			if(hAnimationCount.ContainsKey(gameo)){
				count=hAnimationCount[gameo]+string.Empty;
				count=int.Parse(count)+1+string.Empty;
			}
			hAnimationCount.Remove(gameo);
			hAnimationCount.Add(gameo,count);
		}
		public bool  setActiveObj(){

			if(isDeal){
				return false;
			}
			
			isDeal=true;
			try{
			if(ActiveGameObject==null){
				isDeal=false;
				return true;
			}
			//显示时需要补充一些动画,这里的动画指的是：前几次点击出现时的动画
			AnimationOrTween.Direction useAct = AnimationOrTween.Direction.Forward;

			//act前需要回调一下
			setKV();
			BasicProcess failBasic=null;
			//act前canenter
			bool isEnd=true;

			//准备阶段，如果动画放在前面，有可能动画不会顺利进入
			//注意block问题,动画一旦开启，将无法回退
			if(ActiveAnim!=null){
				for(int i=0;i<ActiveAnim.Length;i++){
					if( ActiveAnim[i].GetComponent<AssemblyAnimPlay>()!=null){
						ActiveAnim[i].GetComponent<AssemblyAnimPlay>().ActiveAnim();
					}
				}
			}

			for(int i=0;i<ActiveGameObject.Length;i++){
				if(ActiveGameObject[i]==null){
					continue;
				}

				//只要有一个组件返回false，就终止以下所有的canenter
				{
					BasicProcess[] basicProcess=	ActiveGameObject[i].GetComponents<BasicProcess>();
					if(basicProcess!=null){
						foreach(BasicProcess temp in basicProcess){
							failBasic=temp;
							TempData<UnityEngine.Object> tempData=temp.canenter();
							bool rs=tempData.getResult();
							if(!rs){
								Debug.LogWarning("basicProcess="+failBasic.name+" result is false");
								isEnd=false;
								break;
							}else{
								if(this.buttonPara!=null){
									// Each process that accepts entering shares this button's
									// parameter object.
									temp.buttonPara=this.buttonPara;
								}
							}
						}
					}
				}
				if(!isEnd){
					break;
				}
			}
			Debug.LogWarning("caneenter="+isEnd);
			//只要有一个组件返回false，就终止所有的canenter

			if(!isEnd){
				
				//失败,默认下一步骤为进入
				if(failBasic.getNextProcess()!=null){
					if(this.buttonPara!=null){
						// The fallback step also receives the parameters before it is entered and
						// activated.
						failBasic.getNextProcess().buttonPara=this.buttonPara;
					}
					failBasic.getNextProcess().dosthbeforeenter();
					failBasic.getNextProcess().gameObject.SetActive(true);
				}
				isDeal=false;
				return false;
			}
			//==后置动作,加锁行为start===
			for(int i=0;i<ActiveGameObject.Length;i++){
				if(ActiveGameObject[i]==null){
					continue;
				}	
				
				MyButtonBasicProcess[] basicButtonProcess=	ActiveGameObject[i].GetComponents<MyButtonBasicProcess>();
				if(basicButtonProcess!=null){
					foreach(MyButtonBasicProcess temp in basicButtonProcess){
						// Moves state 2 to 3 on buttons inside the windows being shown; other
						// values are left alone.
						if(temp.bt_state==2){
							temp.bt_state=3;
						}
					}
				}
			}
			
			//==end===
			for(int i=0;i<ActiveGameObject.Length;i++){
				if(ActiveGameObject[i]==null){
					continue;
				}	
				
				// The enter hook runs before activation and may set viewCameraUITile.
				dosthbeforeenter(ActiveGameObject[i]);
				ActiveGameObject[i].SetActive(true);
			}

			//显示时，动态设置可移动位置
			if(Application.loadedLevelName.Equals("ui_a")){
				GameObject viewGo=GameObject.Find("View Camera");
				if(viewGo==null){
					viewGo=GameObject.Find("UI Root (2D)").transform.FindChild("Anchor").FindChild("View Camera").gameObject;
				}
				// "UITiledSprite" matches no specific case in getViewRect4List, so this is always
				// the shared default rect.
				GameObject vgo=this.ProcessManager.getViewRect4List("UITiledSprite");
				GameObject vgo_temp=null;
				if(!StringDeal.isNull(viewCameraUITile)){
					vgo_temp=this.ProcessManager.getViewRect4List(viewCameraUITile);
				}
				//目的还是吧列表的位置修改，使其在屏幕中央，然后其他窗口层应为都是基于当前列表的坐标基础之上，所以要重做顶点和底点操作。
				//每个viewport都进行一次设置
				if(viewGo!=null&&vgo!=null&&vgo_temp==null){//出现window,但是window是不需要去搜索取景框的
					viewGo.GetComponent<UIDraggableCamera>().stopmove();
					
					if(viewGo.GetComponent<SpringPosition>()!=null&&viewGo.GetComponent<SpringPosition>().enabled){
						viewGo.GetComponent<SpringPosition>().forceStop=true;
						viewGo.GetComponent<UIDraggableCamera>().enabled=false;
					}
					
					//目前运算速度弱会导致phone表现不一致
					//回到固定位置(排行榜，活动等)
					//unActive是料理界面 active是排行榜界面
					if(UnActiveGameObject!=null&&ActiveGameObject!=null&&ActiveGameObject.Length>0&&UnActiveGameObject.Length>0){
						
						viewGo.GetComponent<UIViewport>().topLeft=vgo.transform.FindChild("TopLeft").transform;
						viewGo.GetComponent<UIViewport>().bottomRight=vgo.transform.FindChild("BottomRight").transform;
						viewGo.GetComponent<UIDraggableCamera>().rect=new Vector3(0,-0.5f,0);
						viewGo.transform.localPosition=GlobalGame.ViewCameraPosition;
					}
					// Re-enables dragging if the spring stop above disabled it.
					if(!viewGo.GetComponent<UIDraggableCamera>().enabled){
						viewGo.GetComponent<UIDraggableCamera>().enabled=true;
					}
				}else if(viewGo!=null&&vgo!=null&&vgo_temp!=null){
					//停止惯性
					viewGo.GetComponent<UIDraggableCamera>().stopmove();
					
					//停止自动回弹
					if(viewGo.GetComponent<SpringPosition>()!=null&&viewGo.GetComponent<SpringPosition>().enabled){
						viewGo.GetComponent<SpringPosition>().forceStop=true;
						viewGo.GetComponent<UIDraggableCamera>().enabled=false;
					}
					// With a specific rect, its corners define the viewport instead.
					viewGo.GetComponent<UIViewport>().topLeft=vgo_temp.transform.FindChild("TopLeft").transform;
					viewGo.GetComponent<UIViewport>().bottomRight=vgo_temp.transform.FindChild("BottomRight").transform;
					viewGo.GetComponent<UIDraggableCamera>().rect=new Vector3(0,-0.5f,0);
					// For a specific rect of y-scale 600 and a default of 400, vscale is 100,
					// placing the camera at y = -385.
					float vscale=(vgo_temp.transform.localScale.y-vgo.transform.localScale.y)/2;
					Vector3 setPosition=new Vector3(-4700,-285-vscale,0);
					viewGo.transform.localPosition=setPosition;
					if(!viewGo.GetComponent<UIDraggableCamera>().enabled){
						viewGo.GetComponent<UIDraggableCamera>().enabled=true;
					}
				}
			}
			//==动画组件逻辑start==
			for(int i=0;i<ActiveGameObject.Length;i++){
				if(ActiveGameObject[i]==null){
					continue;
				}	
				// Windows directly under "Anchor" play "itemjin", or "itemjin_back" for the object
				// with the -endless suffix, without checking that the clip exists.
				if(ActiveGameObject[i].transform.parent.name.Equals("Anchor")){
					string ani结算="itemjin";
					if(ActiveGameObject[i].name.Equals("list-qqfriend")){
						ani结算="itemjin";
					}else if(ActiveGameObject[i].name.Equals("list-qqfriend-endless")){
						ani结算="itemjin_back";
					}
					
					//2)向上动作
					UnityEngine.Animation  uianimation=ActiveGameObject[i].GetComponent<UnityEngine.Animation>();
					if(uianimation!=null){
						ActiveAnimation aimPlay=ActiveAnimation.Play(uianimation,ani结算,useAct);
						if(aimPlay!=null){
							this.addAnimationTable(ActiveGameObject[i]);
							aimPlay.onFinished+=new ActiveAnimation.OnFinished(OnFinished);
							aimPlay.eventReceiver=ActiveGameObject[i];
							aimPlay.isSetActivefalse=false;
							aimPlay.cachePosition=Vector3.one;
						}
					}
				}else 	if(ActiveGameObject[i].transform.parent.name.Equals("pop")){//如果是弹框
					//如果是弹框：动画为“popanim”
					UnityEngine.Animation  uianimation=ActiveGameObject[i].GetComponent<UnityEngine.Animation>();
					if(uianimation!=null){
						ActiveAnimation aimPlay=ActiveAnimation.Play(uianimation,"popanim",useAct);
						if(aimPlay!=null){
							this.addAnimationTable(ActiveGameObject[i]);
							aimPlay.onFinished+=new ActiveAnimation.OnFinished(OnFinished);
							aimPlay.eventReceiver=ActiveGameObject[i];
							aimPlay.isSetActivefalse=false;
							aimPlay.cachePosition=Vector3.one;
						}
					}
					
				}else  if(ActiveGameObject[i].name.Equals("title-paihang")||ActiveGameObject[i].name.Equals("title-endless")){
					
				}else {
					
					UnityEngine.Animation  uianimation=ActiveGameObject[i].GetComponent<UnityEngine.Animation>();
					// Any other window plays "stop" only if it has that clip.
					if(uianimation!=null&&uianimation.GetClip("stop")!=null){
						ActiveAnimation aimPlay=ActiveAnimation.Play(uianimation,"stop",useAct);
						if(aimPlay!=null){
							this.addAnimationTable(ActiveGameObject[i]);
							aimPlay.onFinished+=new ActiveAnimation.OnFinished(OnFinished);
							aimPlay.eventReceiver=ActiveGameObject[i];
							aimPlay.isSetActivefalse=false;
							aimPlay.cachePosition=Vector3.one;
						}
					}
					
				}
				
			}
			//==动画组件逻辑end==
			//内存中有动画数据，就开始记时，时间间隔应该根据最大的动画时间来设定。
			if(hAnimationCount.Count>0){
			
				//加锁用户操作========


 				//加入sp占位
				GameObject spgo= (GameObject)UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("ui_res/ui/ui_sp")); 
				spgo.name="ui_sp";
				spgo.transform.parent=GameObject.Find("ui").transform;
				spgo.transform.localPosition=Vector3.zero;


				   // Schedules spgo by name after 2 seconds as a release if the finish callbacks
				   // do not empty the table first.
				   InvokeRepeating("spgo",2,0);
				 
			}else{
				   // Nothing is animating, so the lock is released now.
				   isDeal=false;
			}
			return true;
			}catch(Exception e){
				 isDeal=false;
				Debug.Log(e.ToString());
			}
			return true;
		}
		/// <summary>
		/// Clears all tracked animations, releases isDeal and removes the ui_sp placeholder.
		/// </summary>
		public void spgo(){
			if(this.hAnimationCount!=null&&this.hAnimationCount.Count>0){
				this.hAnimationCount.Clear();
			}
			isDeal=false;
			GameObject spgo= GameObject.Find("ui_sp"); 
			if(spgo!=null){
				UnityEngine.Object.Destroy(spgo);
			}
			
		}
		//必须做容错处理：如果回调未捕获到，无法正确释放动画内存
		public void OnFinished (ActiveAnimation anim)
		{
			if(hAnimationCount.ContainsKey(anim.gameObject)){
				hAnimationCount.Remove(anim.gameObject);
			}
			//释放锁
			if(hAnimationCount.Count<=0){	

				isDeal=false;
				//窗口数为0
				GameObject spgo= GameObject.Find("ui_sp"); 
				if(spgo!=null){
					try{
					CancelInvoke("spgo");
					}catch(Exception){
						
					}
					UnityEngine.Object.Destroy(spgo);
				}
			}
		}
	}
}
