/*
 * Drives the button that enters the endless stage. OnEnable writes the daily entry limit into the
 * parent's label and reapplies the pressed look when the inherited state is 3. It then swaps
 * mybutton's sprite to dib_anj_hui when the player's small-session ID is 105 or lower, or when
 * today's fight count for stage 1001/100101 has reached the limit. OnClick runs the same two
 * checks, shows a Capacity message and returns when either fails, and otherwise moves this button
 * and its renewButton group between states 1, 2 and 3. OnDisable restores the sprite and text
 * saved in oldSprite and oldText.
 */
using UnityEngine;
/*
进入无尽副本按钮
 */
namespace AssemblyCSharp {
	public class EnterEndlessSession : MyButtonBasicProcess {
		public GameObject mybutton;//无尽副本按钮
		/// <summary>
		/// Background sprite name saved just before the pressed look is applied; OnDisable restores
		/// it only when it is non-empty.
		/// </summary>
		private string oldSprite=string.Empty;
		private string oldText=string.Empty;
		/// <summary>
		/// When set, OnClick only shows the Capacity message for it and skips the session and
		/// fight-count checks.
		/// </summary>
		public string sCapacityInfo=string.Empty;//判断该按钮是否为能力开启按钮，不为空则表示是
		
		// Use this for initialization
		
		private void Start () {
			base.Start();
		}
		
		//mean do some init operator
		private void OnEnable () {
			// The label is looked up on the parent, not on this button; if the label or the
			// basicconf bean is missing, the text is left as it was.
			ConfigureBean configureBean = (ConfigureBean)BeanManager.getManagerInstance("ConfigureManager").getBeanWithOutNet("basicconf");
			if(transform.parent.FindChild("Label")!=null&&configureBean!=null){
				transform.parent.FindChild("Label").GetComponent<UILabel>().text="每天开放"+configureBean.OpiLimit_Enter_Times+"次，通关奖钻石哦";
			}
			
			// State is re-read from bt_state on each enable, so a button enabled in state 3 gets
			// its pressed sprite and text again and loses the scale effect.
			state=bt_state;
			//被点击的状态进入
			if(state==3){//则更新背景图
				if(renewSprite!=null&&renewSprite.Length>0){
					// The current name is saved first so OnDisable can put it back.
					oldSprite=gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName;
					gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName=clickSprite.Trim();
				}
				
				if(renewText!=null&&renewText.Length>0){
					oldText=gameObject.transform.FindChild("Label").GetComponent<UILabel>().text;
					gameObject.transform.FindChild("Label").GetComponent<UILabel>().text=clickText;
				}
				UIButtonScale btnscale=gameObject.GetComponent<UIButtonScale>();
				if(btnscale!=null){
					btnscale.enabled=false;
				}
			}

			Bean myuserSESSION=BeanManager.getManagerInstance("UserSessionManager").getBeanWithOutNet(GlobalGame.sUID);
			if(mybutton!=null){
				// With no session record, or an ID such as 105, the sprite is swapped; 106 passes.
				// The ID must be numeric text, or int.Parse throws.
				if(myuserSESSION==null || int.Parse(((UserSession)myuserSESSION).OpsSmallSessionID) <= 105){
					gameObject.GetComponent<UIButtonScale>().enabled = false;
					mybutton.GetComponent<UISprite>().spriteName = "dib_anj_hui";
				}
			}

			//判断无尽开启
			Bean endlessSessionData = ((SessionScoreManager)BeanManager.getManagerInstance(typeof(SessionScoreManager))).getBean("1001","100101");//ID:1001 副本ID、100101 关卡ID
			if(mybutton!=null && endlessSessionData != null){
				ConfigureBean configureBean2 = (ConfigureBean)BeanManager.getManagerInstance("ConfigureManager").getBeanWithOutNet("basicconf");
				// With a limit of 3 and OpiFightTimes at 3 the entries are used up; this check
				// runs after the ID check, so either one can swap the sprite.
				if(((SessionScoreBean)endlessSessionData).OpiFightTimes >= configureBean2.OpiLimit_Enter_Times){
					gameObject.GetComponent<UIButtonScale>().enabled = true;
					mybutton.GetComponent<UISprite>().spriteName = "dib_anj_hui";
				}
			}

			// The base OnEnable runs last, after state and sprites have been set here.
			base.OnEnable();
		}
		
		/// <summary>
		/// Runs the base step, then returns the name UITiledSprite_friendlist to its caller.
		/// </summary>
		public override string dosthbeforeenter ()
		{
			base.dosthbeforeenter();
			return "UITiledSprite_friendlist";
		}
		
		/// <summary>
		/// Restores only what OnEnable or OnClick saved, and turns the scale effect back on in
		/// every case.
		/// </summary>
		private void OnDisable(){
			if(renewSprite!=null&&oldSprite!=string.Empty){
				gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName=oldSprite;
			}
			if(renewText!=null&&oldText!=string.Empty){
				gameObject.transform.FindChild("Label").GetComponent<UILabel>().text=oldText;
			}
			UIButtonScale btnscale=gameObject.GetComponent<UIButtonScale>();
			if(btnscale!=null){
				btnscale.enabled=true;
			}
		}
		
		// Update is called once per frame
		private void Update () {
		
		}
		
		//on click button
		private void OnClick(){
			if(!StringDeal.isNull(sCapacityInfo))
			{				
				//判断成能力开启，则提示信息
				ProcessManager.gameObject.GetComponent<Capacity>().GetCapacityName(transform.name,sCapacityInfo);
				return;
			}
			else{
				Bean myuserSESSION=BeanManager.getManagerInstance("UserSessionManager").getBeanWithOutNet(GlobalGame.sUID);
				// Same gate as in OnEnable, but here the player gets a message and the click
				// stops.
				if(myuserSESSION==null||int.Parse(((UserSession)myuserSESSION).OpsSmallSessionID) <= 105){
					GameObject.Find("ScenceMainCamera").GetComponent<Capacity>().GetCapacityName("","通西甲开放");		
					return;
				}

				//判断无尽开启
				Bean endlessSessionData = ((SessionScoreManager)BeanManager.getManagerInstance(typeof(SessionScoreManager))).getBean("1001","100101");//ID:1001 副本ID、100101 关卡ID
				if(endlessSessionData != null){
					ConfigureBean configureBean2 = (ConfigureBean)BeanManager.getManagerInstance("ConfigureManager").getBeanWithOutNet("basicconf");
					// The message includes the configured daily limit, so a limit of 3 shows 3 in
					// the text.
					if(((SessionScoreBean)endlessSessionData).OpiFightTimes >= configureBean2.OpiLimit_Enter_Times){
						ProcessManager.gameObject.GetComponent<Capacity>().GetCapacityName(transform.name,"1天限打"+configureBean2.OpiLimit_Enter_Times + "次");
						return;
					}
				}
	
				// Clicks in state 3 do nothing more; for states 1 and 2, setUnActiveObj runs
				// before setActiveObj, and then the state-specific work follows.
				if(state<=2){
					//如果是第二次点击，则开始一个FUNCTION,开始进入游戏的固导
					setUnActiveObj();
					setActiveObj();
					//如果该按钮是被点击的，则重新对背景字体渲染
					if(state==2){
						// A click in state 2 moves this button to state 3 and applies the pressed
						// look, saving the old sprite and text first, as OnEnable does.
						state=3;
						if(renewSprite!=null&&renewSprite.Length>0){
							oldSprite=gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName;
							gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName=clickSprite.Trim();
						}
						
						if(renewText!=null&&renewText.Length>0){
							oldText=gameObject.transform.FindChild("Label").GetComponent<UILabel>().text;
							gameObject.transform.FindChild("Label").GetComponent<UILabel>().text=clickText;
						}
						UIButtonScale btnscale=gameObject.GetComponent<UIButtonScale>();
						if(btnscale!=null){
							btnscale.enabled=false;
						}
						if(renewButton!=null){
							if(renewSprite!=null||renewText!=null){
								// Here renewSprite and renewText are indexed by button position,
								// checking the length at each index so shorter arrays only skip
								// the missing entries.
								for(int i=0;i<renewButton.Length;i++){
									if(renewSprite!=null&&renewSprite.Length>i){
										renewButton[i].transform.FindChild("Background").GetComponent<UISprite>().spriteName=renewSprite[i];
									}
									if(renewText!=null&&renewText.Length>i&&!StringDeal.isNull(renewText[i])){
										renewButton[i].transform.FindChild("Label").GetComponent<UILabel>().text=renewText[i];
									}
									// Every grouped button is reset to state 2 with scaling on, so
									// each one needs a MyButtonBasicProcess component.
									renewButton[i].GetComponent<MyButtonBasicProcess>().state=2;
									UIButtonScale btnscale1=renewButton[i].gameObject.GetComponent<UIButtonScale>();
									if(btnscale1!=null){
										btnscale1.enabled=true;
									}
								}
							}
						}
					}
					else if(state==1){
						if(renewButton!=null){
							for(int i=0;i<renewButton.Length;i++){
								if(renewSprite!=null&&renewSprite.Length>i){
									renewButton[i].transform.FindChild("Background").GetComponent<UISprite>().spriteName=renewSprite[i];
								}
								if(renewText!=null&&renewText.Length>i&&!StringDeal.isNull(renewText[i])){
									renewButton[i].transform.FindChild("Label").GetComponent<UILabel>().text=renewText[i];
								}
								renewButton[i].GetComponent<MyButtonBasicProcess>().state=2;
								
								UIButtonScale btnscale1=renewButton[i].gameObject.GetComponent<UIButtonScale>();
								if(btnscale1!=null){
									btnscale1.enabled=true;
								}
							}
						}	
					
					}
				}
			}
			
		}
	}
}
