/*
 * Drives entering a fight from a session button: it plays an energy-spend animation, sends a
 * fight|enterFight request, and switches scene on success. dosthbeforeenter reads the session and
 * friend IDs from buttonPara. OnClick blocks further clicks, builds the energy visuals from the
 * user's OpiSprite and schedules send2server two seconds later; send2server builds new parameters
 * and sends them asynchronously. dealIOData stores whether the server answered "success" in
 * isEnter, and dosthActive then either starts qiehuango, which hands the load to ScenceManager one
 * second later, or shows a message. NetDisConnect, registered on enter, restores the clickable
 * state.
 */
using System;
using UnityEngine;
namespace AssemblyCSharp
{	//切换
	public class qiehuan : SendServerEventProcess {
		/// <summary>
		/// Set to true once a request is sent; Start clears it.
		/// </summary>
		public bool movego;
       	/// <summary>
       	/// True only after the server answered "success"; dosthActive reads it to choose between
       	/// switching scene and showing the failure message.
       	/// </summary>
       	private bool isEnter;
       	private ScenceManager scenceManager;
      	private GameObject newsd;
		private GameObject ui_sp;
		
		//给buttonPara传过来的变量
		public  string sSmallSessionID = string.Empty;
        public  string sFightFriendID = string.Empty;
        public  string sSessionType=string.Empty;
         public string sFriendUID = string.Empty;
		
		public  string yx_sound = string.Empty;
        public  string bg_sound = string.Empty;
		public  string randomluky = string.Empty;
        public  string  boomnum = string.Empty;
          /// <summary>
          /// Blocks repeat clicks in OnClick until dealIOData or NetDisConnect sets it back to
          /// true.
          /// </summary>
          private bool  canClick=true;
        public qiehuan(){}
		
		public void Start() {
			movego=false;
			base.Start();
			// qiehuangodo uses scenceManager, so an object named ScenceManager must exist in the
			// scene when Start runs.
			scenceManager = GameObject.Find("ScenceManager").GetComponent<ScenceManager>();
		}
		 
        /// <summary>
        /// 在Enter之前去做的事情
        /// </summary>
        public override string dosthbeforeenter()
        {
            ProcessManager.AddNetDisConnectDele(NetDisConnect);
            
            if (buttonPara != null)
            {	sSmallSessionID=buttonPara.getPara("sSmallSessionID") + string.Empty;
            	sFightFriendID=buttonPara.getPara("fightFriendID")+ string.Empty;
				SmallSessionBean ssBean = (SmallSessionBean)BeanManager.getManagerInstance("SmallSessionManager").getBeanWithOutNet(sSmallSessionID);
                // The session type comes from the big session that the small session points to, so
                // both lookups must find a bean.
                BigSessionBean bsBean = (BigSessionBean)BeanManager.getManagerInstance("BigSessionManager").getBeanWithOutNet(ssBean.OpsBigSessionID);
                sSessionType=bsBean.OpsSessionType;
                sFriendUID=buttonPara.getPara("sFriendUID") + string.Empty;
			}
			return string.Empty;
        }
		 //在Exit之前做的事情
		//被监听
		public override void dosthbeforeexit(){
			base.dosthbeforeexit();
          	ProcessManager.RemoveNetDisConnectDele(NetDisConnect);
        }
		
		
		
		
		
		// We have clicked on the target
		private void OnClick(){
			if(!canClick){return;}
			
			ProcessManager.AddNetDisConnectDele(NetDisConnect);
			canClick=false;
			// OpiSprite picks the visuals. Values 1 to 5 hide the matching Sprite object and play
			// a numbered animation, 6 or more play the default animation, and 0 or below show
			// nothing; the request is scheduled in every case.
			int sp=((UserBean)BeanManager.getManagerInstance("UserBeanManager").getBeanWithOutNet(GlobalGame.sUID)).OpiSprite;
			if(sp<6 && sp>0){
				ui_sp = (GameObject)Instantiate(ResOldBeanBasic.getAsset("ui_res/ui/ui_sp"));
				ui_sp.name="ui_sp";
				ui_sp.transform.parent =GameObject.Find("ui").transform;
				ui_sp.transform.localPosition= Vector3.zero;
				Invoke("starsound",0.1f);
				GameObject sprite =GameObject.Find("Sprite"+sp+"(energy)");
				sprite.SetActive(false);
				newsd=(GameObject)Instantiate(Resources.Load("ui_res/ui/Myenergy"));
				newsd.transform.parent=GameObject.Find("a").transform.FindChild("Anchor").transform;
				newsd.transform.localPosition=new Vector3(170,15,0);
				newsd.transform.localScale=new Vector3(26,36,1);
				GameObject mydownge=(GameObject)Instantiate(Resources.Load("ui_res/ui/sddown_g"));
				mydownge.name="sddown_g";
				mydownge.transform.parent=newsd.transform;
				mydownge.transform.localPosition=new Vector3((float)0.5,(float)-0.4,-10);
            	// The clip number counts down as OpiSprite rises: OpiSprite 2 plays "sddowngo4"
            	// and 5 plays "sddowngo1".
            	newsd.animation.Play("sddowngo"+(6-sp));
			}else if(sp>=6){
				ui_sp = (GameObject)Instantiate(ResOldBeanBasic.getAsset("ui_res/ui/ui_sp"));
				ui_sp.name="ui_sp";
				ui_sp.transform.parent =GameObject.Find("ui").transform;
				ui_sp.transform.localPosition= Vector3.zero;
				Invoke("starsound",0.1f);
            		
				newsd=(GameObject)Instantiate(Resources.Load("ui_res/ui/Myenergy"));
				newsd.transform.parent=GameObject.Find("a").transform.FindChild("Anchor").transform;
				newsd.transform.localPosition=new Vector3(170,15,0);
				newsd.transform.localScale=new Vector3(26,36,1);
				GameObject mydownge=(GameObject)Instantiate(Resources.Load("ui_res/ui/sddown_g"));
				mydownge.name="sddown_g";
				mydownge.transform.parent=newsd.transform;
				mydownge.transform.localPosition=new Vector3((float)0.5,(float)-0.4,-10);
            	newsd.animation.Play();
            }
			// The two-second delay lets the animation run before send2server destroys newsd.
			Invoke("send2server",2);
	  }
	  public void starsound(){
	  		gameObject.GetComponent<UiSoundEffect>().soundgo("energydown_s",0);
	  }
	  public void send2server(){//向服务器发送进入战斗请求
            if(newsd!= null){
            	Destroy(newsd);
			}
			// Nothing is sent when LockWindow returns false for "fight|enterFight".
			if(LockWindow("fight|enterFight")){
				GlobalGame.fightfriend = (FriendFightBean)BeanManager.getManagerInstance("FriendFightManager").getBeanWithOutNet(sFightFriendID);//找参赛的资料
				
				movego=true;
	            //准备IOdata
	            buttonPara = new ButtonPara();
	            buttonPara.setPara("sSmallSessionID", sSmallSessionID);
				//sFightFriendID找相应的sOpponentID
				string uid=((FriendFightBean)BeanManager.getManagerInstance("FriendFightManager").getBeanWithOutNet(sFightFriendID)).opsFriendID;
	            buttonPara.setPara("sFriendUID", uid);
				//--------------------------------------------------
				buttonPara.setPara("randomluky", randomluky);
          		buttonPara.setPara("boomnum", boomnum);
				//---------------------------------------------------------------
				SendServerDele dele=new SendServerDele(sendToServer);
				// BeginInvoke runs sendToServer asynchronously, so send2server returns without
				// waiting for the reply.
				dele.BeginInvoke(null,null);
			}
	  }
      //切换场景方法
        public void qiehuango()
        {
            GameObject.Find("ScenceMainCamera").GetComponent<Capacity>().GetCapacityName(string.Empty,"赛场准备中");
            // The one-second delay keeps the message set above on screen before the scene change
            // starts.
            Invoke("qiehuangodo", 1);
        }
		public void qiehuangodo(){
			
			SmallSessionBean ssBean2 = (SmallSessionBean)BeanManager.getManagerInstance("SmallSessionManager").getBeanWithOutNet(sSmallSessionID);
			
			scenceManager.fActiveAndDestroybit = 0.5f;
			scenceManager.fPrePareNextbit = 0.5f;
			scenceManager.sLogoName = ssBean2.OpsAtlas;
			// For a small session whose OpsBigSessionID is "B1", the atlas name becomes "icon_B1".
			scenceManager.sAltasName ="icon_"+ssBean2.OpsBigSessionID;
						
			scenceManager.OpsLoadScenceName = LoadScenceName;
			
			StartCoroutine(scenceManager.ChangeSenceSpecial(this, LoadScenceName));
		}
		
        public void NetDisConnect() {
        	canClick=true;
            // After a disconnect isEnter is false, so the next dosthActive shows the failure
            // message instead of switching scene.
            isDealSLRData = true;
            isEnter=false;
        }
        /// <summary>
        /// 做屏幕退出方法
        /// </summary>
        public override void dosthActive()
        {
			if(isEnter){
				qiehuango();
			}else{
				if(newsd!= null){
	            	Destroy(newsd);
				}
				GameObject.Find("ScenceMainCamera").GetComponent<Capacity>().GetCapacityName(string.Empty, "精力不足");//----------------
				setActiveObj();
			}
		}
        //重载方法
        public override void dealIOData(ButtonPara buttonPara, IOData iodata)
        {	canClick=true;
            ServerLogicReturn serLogicReturn = (ServerLogicReturn)iodata.getO();
            // Only the exact result "success" sets isEnter; any other value leaves it false.
            // isDealSLRData is set in both branches.
            if (serLogicReturn.getsResult().Equals("success"))//----------------- fight|enter
            {
                isDealSLRData = true;
                isEnter=true;
            }else{
	            isDealSLRData = true;
	            isEnter=false;
            }
        }
        //覆盖方法
        public override IOData getIOData()
        {
            return new IOData(50, "fight|enterFight", null) { sourceType = IOSourcetype.sourceType_NET, dataType = IODataType.dataType_Logic };
        }
	
	
	}//class qiehuan {
}//namespace
