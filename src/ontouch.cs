/*
 * Handles taps on the fight scene's buttons and popups. One component class sits on many objects,
 * and OnMouseDown picks its behaviour from the tapped object's name. Most branches read live
 * battle figures from the FightFunction and MonsterFunction components on the fightcenter object
 * and copy them into the inherited sParaKey/ParaValue slots. They then either hand this component
 * to ScenceManager.ChangeSence, or set sLogicName and run sendToServer asynchronously. getIOData
 * wraps the current sLogicName into the request, dealIOData keeps the reply's payment token and
 * order id or records a reload error, and dosthActive uses those to start payment or leave the
 * fight. Other branches step a name-chained tutorial and fire the bomb item through scenceBoom and
 * Attributebomb.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	 /// <summary>
	 /// Every tapped object carries its own instance, so guard flags such as xy_isback, fh_isback
	 /// and scence_isback are per object; the pop-x case reaches into the instance on button_fh to
	 /// reset that one's flag.
	 /// </summary>
	 public class ontouch : SendServerEventProcess
	{
		/**
		 * 该button的返回数据
		 */
		ErrorCode iErrorCode;
		/**
		 * 场景管理器，用于处理场景间转换
		 */
		ScenceManager scenceManager;
		/**
		 * 青钻数目
		 */
		private int getMoney = 0;
		/**
		 * 经验获取
		 */
		private int getScore = 0;
		/**
		 * 经验获取
		 */
		private int bounds = 0;
		/**
		 * 星星获取
		 */
		private int star = 0;
		/**
		 * 玩家持有金数目
		 */
		private int myGold = 0;
		/**
		 * 返回一个常量
		 */
		private bool isback = false;
	
		/**
	    * 循环怪的青钻
	    */
		private string loopmoney = "";
		/**
	    * 循环怪的掉落卡牌
	    */
		private string loopcard = "";
		/**
		 * 小关卡id
		 */
		private string sSmallSessionID = "";
		/**
		 * 大关卡id
		 */
		private string sBigSessionID = "";
		/**
		 * 小关卡名称
		 */
		private string sSmallSessionName = "";
		/**
		 * 大关卡名称
		 */
		private string sBigSessionName = "";
		
		/**
		 * 	战胜多少个循环怪
		 */
		private string sloopsmnum = "";
		/**
		 * 击杀所有怪物的ID
		 */
		private string allCardID = "";
		/**
		 * 关卡类型
		 */
		private string sSessionType = "";
		/**
		 * 合作怪的ID
		 */
		private string friendFight = "";
		/**
		 * 待发送的具体逻辑地址
		 */
		private string sLogicName = "";
		/**
		 * 控制旋宇按钮的使用
		 */
		bool xy_isback = true;
		/**
		 * 控制返回按钮的使用
		 */
		bool fh_isback = true;
		
		/**
		 * 释放场景的常量
		 */
		private bool scence_isback = true;
		
		/**
		 * boom释放的常量
		 */
		private bool boom_isabck = true; 
		
		/**
		 * 战场父方法
		 */
		GameObject fightfunction;
		
		/**
		 * 屏幕菜单
		 */
		public GameObject back_bg;
		
		
		/**
	    * 合作怪的青钻
	    */
		private int myGG = 0;
		
		/// <summary>
		/// Each setter below stores the passed object here and its GameObject cast in the matching
		/// public field. The explicit cast throws InvalidCastException for any other kind of
		/// UnityEngine.Object, and a null passes through as null.
		/// </summary>
		private UnityEngine.Object button_fh_o;
		private UnityEngine.Object button_sb_o;
		private UnityEngine.Object button_tc_o;
		public UnityEngine.GameObject button_fh;
		public UnityEngine.GameObject button_sb;
		public UnityEngine.GameObject button_tc;
		public int zt = 0;//做为加速状态判断
		/**
		 * 推荐的url
		 */
		public string sTokenUrl = "";
		/**
		 * 订单号
		 */
		public string orderid = "";
		/**
		 * 移动开始状态
		 */
		public bool movego = false;
		
		/// <summary>
		/// base.Start() runs first so the inherited setup happens before this class caches
		/// fightcenter and the ScenceManager component. GameObject.Find returns null when no object
		/// has that name, so a scene without either object fails later, at first use.
		/// </summary>
		void  Start ()
		{
			base.Start();
			boom_isabck = true;
			movego = false;
			fightfunction=GameObject.Find("fightcenter");
			scenceManager=GameObject.Find("ScenceManager").GetComponent<ScenceManager>();
		}
		
		void setButton_fh(UnityEngine.Object o)
		{
			button_fh_o = o;
			button_fh=(GameObject)button_fh_o;
		}
		
		void setButton_sb(UnityEngine.Object o)
		{
			button_sb_o = o;
			button_sb=(GameObject)button_sb_o;
		}
		
		void setButton_tc(UnityEngine.Object o)
		{
			button_tc_o = o;
			button_tc=(GameObject)button_tc_o;
		}
		
		/// <summary>
		/// Unity calls this when a press lands on this object's collider. The switch keys on
		/// gameObject.name, so renaming a spawned instance changes what it does, and a name with no
		/// case does nothing.
		/// </summary>
		void OnMouseDown()
		{
			switch(gameObject.name)
			{
			case "pop-UnIO":
				gameObject.transform.parent.gameObject.SetActive(false);
				break;
			case "pop-fhqd":
				// Clears the static pointinfo on MCallSkillDo before the fight scene is left.
				MCallSkillDo.pointinfo = null;
				sSmallSessionID = GameObject.Find("fightcenter").GetComponent<FightFunction>().sSmallSessionID;
				SmallSessionBean smallSessionBean = (SmallSessionBean)BeanManager.getManagerInstance("SmallSessionManager").getBeanWithOutNet(sSmallSessionID);
				
				sBigSessionID = GameObject.Find("fightcenter").GetComponent<FightFunction>().sBigSessionID;
				sSessionType = GameObject.Find("fightcenter").GetComponent<FightFunction>().sSessionType;
				myGold = GameObject.Find("fightcenter").GetComponent<FightFunction>().myDiamond;
				
				// The stop request writes only slots 0–2 and 8–10. ParaValue[10] carries
				// playbuyboomnum, the count that scenceBoom raises each time a bomb fires.
				sParaKey[0] = "sState";
				sParaKey[1] = "sSmallSessionID";
				sParaKey[2] = "sBigSessionID";
				sParaKey[8] = "sSessionType";
				sParaKey[9] = "sMyGold";
				sParaKey[10] = "sbuyboom";
				ParaValue[0] = "stop";
				ParaValue[1] = sSmallSessionID;
				ParaValue[2] = sBigSessionID;
				ParaValue[8] = sSessionType;
				ParaValue[9] = myGold.ToString();
				ParaValue[10] = GameObject.Find("fightcenter").GetComponent<FightFunction>().playbuyboomnum+"";
				
				// The load settings are filled in before ChangeSence(this). For example, a big
				// session id of "3" gives the atlas name "icon_3".
				scenceManager.fActiveAndDestroybit = 0.5f;
				scenceManager.fPrePareNextbit = 0.5f;
				scenceManager.sLogoName=smallSessionBean.OpsAtlas;
				scenceManager.sAltasName="icon_"+sBigSessionID;
				scenceManager.OpsLoadScenceName = LoadScenceName;
				scenceManager.ChangeSence(this); 
				
				break;
			case "pop-unqd":
				fh_isback = true;
				Destroy(gameObject.transform.parent.gameObject);
				break;
			case "pop-qd":
				sParaKey[0] = "buymoney";
				// Asks for the gap up to 20. With myGold at 7 this sends "13"; myGold is this
				// instance's copy and stays 0 unless one of this object's other cases set it.
				ParaValue[0] = ""+(20-myGold);
                // Each login value is copied only if its key exists, and an absent key leaves that
                // slot as it was. Note the key read as "pfKey" is sent as "pfkey".
                if (GlobalGame.QQLoginTable.ContainsKey("pay_token"))
                {
                    sParaKey[1] = "pay_token";
                    ParaValue[1] = GlobalGame.QQLoginTable["pay_token"] + "";
                }
                if (GlobalGame.QQLoginTable.ContainsKey("pfKey"))
                {
                    sParaKey[2] = "pfkey";
                    ParaValue[2] = GlobalGame.QQLoginTable["pfKey"] + "";
                }
                if (GlobalGame.QQLoginTable.ContainsKey("pf"))
                {
                    sParaKey[3] = "pf";
                    ParaValue[3] = GlobalGame.QQLoginTable["pf"] + "";
                }
				
				
				sLogicName = "PayLogic|payDo";
				// The payment request goes out only when LockWindow returns true; otherwise the
				// tap has no effect.
				bool islocked=LockWindow(sLogicName);
				if(islocked)
				{
					// BeginInvoke runs sendToServer on a thread-pool thread, so this handler
					// returns at once and does not wait for the result.
					SendServerDele d = sendToServer;
					d.BeginInvoke(null, null);
				}
				break;
			case "pop-x":
				// Closing this popup sets the stick's bollendover and re-arms the fh_isback flag
				// on the button_fh instance, not on this one.
				GameObject.Find("Joy").GetComponent<MyStick>().bollendover=true;
				GameObject.Find("button_fh").GetComponent<ontouch>().fh_isback=true;
				Destroy(gameObject.transform.parent.gameObject);
				break;
			case "button_xy":
				// xy_isback blocks repeat taps while the camera animation runs; qqfriend, invoked
				// one second later, sets it back to true.
				if(xy_isback)
				{
					xy_isback=false;
					GameObject camera_down=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/camera_xy/camera_down"));
					camera_down.name="camera_down";
					camera_down.transform.parent=GameObject.Find("camera_xy").transform;
					
					GameObject camera_up=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/camera_xy/camera_up"));
					camera_up.name="camera_up";
					camera_up.transform.parent=GameObject.Find("camera_xy").transform;
					
					// Sound pattern used throughout: instantiate a prefab only to read its
					// AudioSource clip, play that clip through MySoundManage at the origin at
					// volume 1, then destroy the temporary object.
					GameObject click_autio=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/kc_s"));
					MySoundManage.PlayAudioClip(click_autio.GetComponent<AudioSource>().clip,new Vector3(0,0,0),1.0f);
					Destroy(click_autio);
					camera_down.animation.Play("camera_up");
					camera_up.animation.Play("camera_down");
					
					// The share call is delayed by one second through Invoke, which finds qqfriend
					// by its name string.
					Invoke("qqfriend",1);
				}
				
				break;
			case "button_win":
				// scence_isback is cleared here and set back to true nowhere in this class, so
				// each win button can start only one transition.
				if(scence_isback)
				{
					scence_isback=false;
					GameObject click_autio=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/click1_s"));
					MySoundManage.PlayAudioClip(click_autio.GetComponent<AudioSource>().clip,new Vector3(0,0,0),1.0f);
					Destroy(click_autio);
					
					// The cooperating friend's id is sent under the key sTUID.
					friendFight = fightfunction.GetComponent<CardFunction>().friendFightBean.opsFriendID;
					sSmallSessionID = fightfunction.GetComponent<FightFunction>().sSmallSessionID;
					smallSessionBean = (SmallSessionBean)BeanManager.getManagerInstance("SmallSessionManager").getBeanWithOutNet(sSmallSessionID);
					
					sBigSessionID = fightfunction.GetComponent<FightFunction>().sBigSessionID;
					sSmallSessionName = fightfunction.GetComponent<FightFunction>().smallSessionBean.OpsName;
					sBigSessionName = fightfunction.GetComponent<FightFunction>().bigSessionBean.OpsName;
					getMoney = fightfunction.GetComponent<FightFunction>().allmoney;
					getScore = fightfunction.GetComponent<FightFunction>().allexp;
					myGold = fightfunction.GetComponent<FightFunction>().myDiamond;
					star = fightfunction.GetComponent<FightFunction>().star;
					bounds = fightfunction.GetComponent<FightFunction>().bounds;
					
					sSessionType = fightfunction.GetComponent<FightFunction>().sSessionType;
					
					
					// Each card id is put in front of the string built so far. Cards [a, b] give
					// "a," after the first pass and "b,a," after the second: reversed order with a
					// trailing comma. allCardID is not cleared first, so it keeps whatever it
					// already held.
					for(int i = 0; i < fightfunction.GetComponent<MonsterFunction>().card.Count; i++)
					{
						allCardID = fightfunction.GetComponent<MonsterFunction>().card[i] + "," + allCardID;			
					}
					sloopsmnum = GameObject.Find("fightcenter").GetComponent<FightFunction>().loopsmnum+"";
					loopmoney = GameObject.Find("fightcenter").GetComponent<FightFunction>().loopallmoney+"";
					// Built the same way from each loop drop card's getKey(), so it too ends up in
					// reverse order with a trailing comma.
					for(int i = 0;i<GameObject.Find("fightcenter").GetComponent<FightFunction>().loopdropcard.Count;i++)
					{
						loopcard = GameObject.Find("fightcenter").GetComponent<FightFunction>().loopdropcard[i].getKey()+","+ loopcard;
					}
					
					
					// The win request uses all 15 slots. Index i of sParaKey names the value in
					// index i of ParaValue, so the two lists must be changed together.
					sParaKey[0] = "sSmallSessionID";
					sParaKey[1] = "sBigSessionID";
					sParaKey[2] = "getMoney";
					sParaKey[3] = "getScore";
					sParaKey[4] = "allCardID";
					sParaKey[5] = "sState";
					sParaKey[6] = "bounds";
					sParaKey[7] = "star";
					sParaKey[8] = "sSessionType";
					sParaKey[9] = "sMyGold";
					sParaKey[10] = "sTUID";
					sParaKey[11] = "loopmoney";
					sParaKey[12] = "loopcard";
					sParaKey[13] = "loopsmnum";
					sParaKey[14] = "sbuyboom";
					
					
					ParaValue[0] = sSmallSessionID;
					ParaValue[1] = sBigSessionID;
					ParaValue[2] = getMoney.ToString();
					ParaValue[3] = getScore.ToString();
					ParaValue[4] = allCardID;
					ParaValue[5] = "win";
					ParaValue[6] = bounds.ToString();
					ParaValue[7] = star.ToString();
					ParaValue[8] = sSessionType;
					ParaValue[9] = myGold.ToString();
					ParaValue[10] = friendFight;
					ParaValue[11] = loopmoney;
					ParaValue[12] = loopcard;
					ParaValue[13] = sloopsmnum;
					ParaValue[14] = GameObject.Find("fightcenter").GetComponent<FightFunction>().playbuyboomnum+"";
					
					scenceManager.fActiveAndDestroybit = 0.5f;
					scenceManager.fPrePareNextbit = 0.5f;
					scenceManager.sLogoName=smallSessionBean.OpsAtlas;
					scenceManager.sAltasName="icon_"+sBigSessionID;
					scenceManager.OpsLoadScenceName = LoadScenceName;
					scenceManager.ChangeSence(this); 
				}
				break;
			case "button_fail":
				
				// The loop monster list is emptied before the fail request is built; scenceBoom
				// indexes this same list for session "100101".
				GameObject.Find("fightcenter").GetComponent<MonsterFunction>().loopSmBean.Clear();
				GameObject click_autio2=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/click1_s"));
				MySoundManage.PlayAudioClip(click_autio2.GetComponent<AudioSource>().clip,new Vector3(0,0,0),1.0f);
				Destroy(click_autio2);
				for(int i = 0; i < fightfunction.GetComponent<MonsterFunction>().card.Count; i++)
				{
					allCardID = fightfunction.GetComponent<MonsterFunction>().card[i] + "," + allCardID;			
				}
				getMoney = fightfunction.GetComponent<FightFunction>().allmoney;
				sSmallSessionID = GameObject.Find("fightcenter").GetComponent<FightFunction>().sSmallSessionID;
				smallSessionBean = (SmallSessionBean)BeanManager.getManagerInstance("SmallSessionManager").getBeanWithOutNet(sSmallSessionID);
				sBigSessionID = GameObject.Find("fightcenter").GetComponent<FightFunction>().sBigSessionID;
				sSessionType = GameObject.Find("fightcenter").GetComponent<FightFunction>().sSessionType;
				myGold = fightfunction.GetComponent<FightFunction>().myDiamond;
				sloopsmnum = GameObject.Find("fightcenter").GetComponent<FightFunction>().loopsmnum+"";
				getScore = GameObject.Find("fightcenter").GetComponent<FightFunction>().allexp;
				loopmoney = GameObject.Find("fightcenter").GetComponent<FightFunction>().loopallmoney+"";
				for(int i = 0;i<GameObject.Find("fightcenter").GetComponent<FightFunction>().loopdropcard.Count;i++)
				{
					loopcard = GameObject.Find("fightcenter").GetComponent<FightFunction>().loopdropcard[i].getKey()+","+ loopcard;
				}
				// The fail layout has no star, bounds or sTUID, and it puts the state in slot 0
				// instead of slot 5.
				sParaKey[0] = "sState";
				sParaKey[1] = "sSmallSessionID";
				sParaKey[2] = "sBigSessionID";
				sParaKey[3] = "getMoney";
				sParaKey[4] = "allCardID";
				sParaKey[5] = "loopmoney";
				sParaKey[6] = "loopcard";
				sParaKey[7] = "loopsmnum";
				sParaKey[8] = "sSessionType";
				sParaKey[9] = "sMyGold";
				sParaKey[10] = "getScore";
				sParaKey[11] = "sbuyboom";
				ParaValue[0] = "fail";
				ParaValue[1] = sSmallSessionID;
				ParaValue[2] = sBigSessionID;
				ParaValue[3] = getMoney.ToString();
				ParaValue[4] = allCardID;
				ParaValue[5] = loopmoney;
				ParaValue[6] = loopcard;
				ParaValue[7] = sloopsmnum;
				ParaValue[8] = sSessionType;
				ParaValue[9] = myGold.ToString();
				ParaValue[10] = getScore.ToString();
				ParaValue[11] = GameObject.Find("fightcenter").GetComponent<FightFunction>().playbuyboomnum+"";
				scenceManager.fActiveAndDestroybit = 0.5f;
				scenceManager.fPrePareNextbit = 0.5f;
				scenceManager.sLogoName=smallSessionBean.OpsAtlas;
				scenceManager.sAltasName="icon_"+sBigSessionID;
				scenceManager.OpsLoadScenceName = LoadScenceName;
				scenceManager.ChangeSence(this); 
				break;
			// button_yd_1, button_yd_3 and button_yd_6 are matched but do nothing, so taps on
			// objects with these names are ignored.
			case "button_yd_1":
				break;
			case "button_yd_2":
				// Each tutorial step acts only when the shared yd_Sound source has stopped, so
				// tapping during the narration does nothing.
				if(GameObject.Find("yd_Sound").gameObject.GetComponent<AudioSource>().isPlaying==false)
				{
					GameObject fight=GameObject.Find("fightcenter");
					// Destroy takes effect at the end of the frame, so childCount does not change
					// while this loop clears the tutorial layer.
					for(int i=0;i<GameObject.Find("fight_yd").transform.childCount;i++)
					{
						GameObject child=GameObject.Find("fight_yd").transform.GetChild(i).gameObject;
						Destroy(child);
					}
					// Redraws the monsters for the current round before the first guide figure
					// appears.
					fight.GetComponent<MonsterFunction>().drawbefore(fight.GetComponent<FightFunction>().iRoundNow);
					GameObject yd_yd=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/fight_yd/yd_mygirl"));
					// The new guide figure is named button_yd_7, which is the next case of this
					// switch. Naming the spawned object is what moves the tutorial forward.
					yd_yd.name="button_yd_7";
					yd_yd.transform.parent=GameObject.Find("fight_yd").transform;
					// The collider is widened to 2000×2000 so taps over a large area hit the
					// figure, matching its "tap the screen to continue" label.
					yd_yd.GetComponent<BoxCollider>().size=new Vector3(2000,2000,0);
					yd_yd.transform.localPosition=new Vector3(0,-250,-0.5f);
					yd_yd.transform.localRotation=Quaternion.Euler(new Vector3(0,0,0));
					yd_yd.transform.FindChild("yd_talk_s").transform.localPosition=new Vector3(0,90,-0.1f);
					yd_yd.transform.FindChild("yd_talk_s").GetComponent<UILabel>().text="这些都是对方的球员!";
					yd_yd.transform.FindChild("yd_talkdown_s").GetComponent<UILabel>().text="点击屏幕继续";
					
					
					GameObject yd_banB=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/fight_yd/yd_ban"));
					yd_banB.name="yd_san";
					yd_banB.transform.parent=GameObject.Find("fight_yd").transform;
					yd_banB.transform.localScale=new Vector3(0.85f,0.5f,1.0f);
					yd_banB.transform.localPosition=new Vector3(0,293,0);
					yd_banB.transform.localRotation=Quaternion.Euler(new Vector3(0,0,0));
					// The banner is drawn half transparent, with alpha 0.5.
					yd_banB.GetComponent<tk2dSprite>().color=new Color(1,1,1,0.5f);
					
					
					GameObject click_autio=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/ydSound/2_s"));
					// Swaps the clip on the shared yd_Sound source and plays it. The next step
					// waits for this clip to finish.
					GameObject.Find("yd_Sound").gameObject.GetComponent<AudioSource>().clip = click_autio.GetComponent<AudioSource>().clip;
					Destroy(click_autio);
					GameObject.Find("yd_Sound").gameObject.GetComponent<AudioSource>().Play();
				}
				break;
			case "button_yd_7":
				if(GameObject.Find("yd_Sound").gameObject.GetComponent<AudioSource>().isPlaying==false)
				{
					// Logs tutorial progress as logmessage "1" to log|fightlog. This path calls
					// unLockWindow and sends whatever that call returns.
					sParaKey[0]="logmessage";
					ParaValue[0]="1";
					sLogicName="log|fightlog";
					unLockWindow(sLogicName);
					SendServerDele dd = sendToServer;
					dd.BeginInvoke(null,null);
					
					
					for(int i=0;i<GameObject.Find("fight_yd").transform.childCount;i++)
					{
						GameObject child=GameObject.Find("fight_yd").transform.GetChild(i).gameObject;
						Destroy(child);
					}
					
					GameObject yd_yd=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/fight_yd/yd_mygirl"));
					// This figure is named button_yd_3, a case that does nothing, so tapping it is
					// ignored. The tutorial continues only when an object named button_yd_4 is
					// tapped.
					yd_yd.name="button_yd_3";
					yd_yd.transform.parent=GameObject.Find("fight_yd").transform;
					yd_yd.transform.localPosition=new Vector3(0,85,-0.5f);
					yd_yd.transform.localRotation=Quaternion.Euler(new Vector3(0,0,0));
					yd_yd.transform.FindChild("yd_talk_s").transform.localPosition=new Vector3(0,115,-0.1f);
					yd_yd.transform.FindChild("yd_talk_s").GetComponent<UILabel>().text="划动手指再松开就能将\n\n\r\r球踢出哦!";
					yd_yd.transform.FindChild("yd_talkdown_s").GetComponent<UILabel>().text="按操作引导继续";
					
					GameObject yd_joy_db=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/fight_yd/yd_joy_db"));
					yd_joy_db.name="yd_db";
					yd_joy_db.transform.parent=GameObject.Find("fight_yd").transform;
					yd_joy_db.transform.localPosition=new Vector3(0,0,5);
					yd_joy_db.transform.localRotation=Quaternion.Euler(new Vector3(0,0,0));
					yd_joy_db.GetComponent<tk2dSprite>().SetSprite("back_db_joy");
					
					GameObject yd_joy=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/fight_yd/yd_joy"));
					yd_joy.name="yd_san";
					yd_joy.transform.parent=GameObject.Find("fight_yd").transform;
					yd_joy.transform.localScale=new Vector3(0.9f,0.9f,1.0f);
					yd_joy.transform.localPosition=new Vector3(0,-270,0);
					yd_joy.transform.localRotation=Quaternion.Euler(new Vector3(0,0,0));
					
					GameObject yd_dj=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/fight_yd/yd_hd"));
					yd_dj.name="yd_dj";
					yd_dj.transform.parent=GameObject.Find("fight_yd").transform;
					yd_dj.transform.localPosition=new Vector3(50,-330,0);
					yd_dj.transform.localRotation=Quaternion.Euler(new Vector3(0,0,0));
	
					GameObject click_autio=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/ydSound/3_s"));
					GameObject.Find("yd_Sound").gameObject.GetComponent<AudioSource>().clip = click_autio.GetComponent<AudioSource>().clip;
					Destroy(click_autio);
					GameObject.Find("yd_Sound").gameObject.GetComponent<AudioSource>().Play();
					
					// bollendover is set true after this step's guide is built. button_yd_4 sets
					// it false and button_yd_5 sets it true again.
					GameObject.Find("Joy").GetComponent<MyStick>().bollendover=true;
				}
				break;
			case "button_yd_3":
				break;
			case "button_yd_4":
				
				if(GameObject.Find("yd_Sound").gameObject.GetComponent<AudioSource>().isPlaying==false)
				{
					GameObject.Find("Joy").GetComponent<MyStick>().bollendover=false;
					for(int i=0;i<GameObject.Find("fight_yd").transform.childCount;i++)
					{
						GameObject child=GameObject.Find("fight_yd").transform.GetChild(i).gameObject;
						Destroy(child);
					}
					
					
					GameObject yd_yd=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/fight_yd/yd_mygirl"));
					yd_yd.name="button_yd_5";
					yd_yd.transform.parent=GameObject.Find("fight_yd").transform;
					yd_yd.GetComponent<BoxCollider>().size=new Vector3(2000,2000,0);
					yd_yd.transform.localPosition=new Vector3(0,-260,-0.5f);
					yd_yd.transform.localRotation=Quaternion.Euler(new Vector3(0,0,0));
					yd_yd.transform.FindChild("yd_talk_s").transform.localPosition=new Vector3(0,120,-0.1f);
					yd_yd.transform.FindChild("yd_talk_s").GetComponent<UILabel>().text="对方球员全退场你就赢\n\n\r\r了!";
					yd_yd.transform.FindChild("yd_talkdown_s").GetComponent<UILabel>().text="点击屏幕继续";
					
					GameObject yd_banB=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/fight_yd/yd_ban"));
					yd_banB.name="yd_san";
					yd_banB.transform.parent=GameObject.Find("fight_yd").transform;
					yd_banB.transform.localScale=new Vector3(0.85f,0.5f,1.0f);
					yd_banB.transform.localPosition=new Vector3(0,293,0);
					yd_banB.transform.localRotation=Quaternion.Euler(new Vector3(0,0,0));
					yd_banB.GetComponent<tk2dSprite>().color=new Color(1,1,1,0.5f);
					
					GameObject click_autio=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/ydSound/5_s"));
					GameObject.Find("yd_Sound").gameObject.GetComponent<AudioSource>().clip = click_autio.GetComponent<AudioSource>().clip;
					Destroy(click_autio);
					GameObject.Find("yd_Sound").gameObject.GetComponent<AudioSource>().Play();
				}
				break;
			case "button_yd_5":
				if(GameObject.Find("yd_Sound").gameObject.GetComponent<AudioSource>().isPlaying==false)
				{
					GameObject.Find("Joy").GetComponent<MyStick>().bollendover=true;
					for(int i=0;i<GameObject.Find("fight_yd").transform.childCount;i++)
					{
						GameObject child=GameObject.Find("fight_yd").transform.GetChild(i).gameObject;
						Destroy(child);
					}
					
					// The last tutorial step clears the layer and sets yd_skillcd on
					// MonsterFunction.
					GameObject.Find("fightcenter").GetComponent<MonsterFunction>().yd_skillcd=true;
				}
				break;
			case "button_yd_6":
				break;
			
			case "button_life":
				GameObject click_autio9=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/click2_s"));
				MySoundManage.PlayAudioClip(click_autio9.GetComponent<AudioSource>().clip,new Vector3(0,0,0),1.0f);
				Destroy(click_autio9);
					
				// A revive needs fewer than 3 earlier revives and at least 20 gold on the cached
				// UserBean. For example, life_endNum 2 with 25 gold revives and moves life_endNum
				// to 3; any later tap fails the first test.
				if(fightfunction.GetComponent<FightFunction>().life_endNum<3 && ((UserBean)BeanManager.getManagerInstance("UserBeanManager").getBeanWithOutNet(GlobalGame.sUID)).OpiGold>=20){
					fightfunction.GetComponent<FightFunction>().life_endNum++;
					// The 20 is taken from the fight's myDiamond copy, while the check above reads
					// OpiGold from UserBean.
					fightfunction.GetComponent<FightFunction>().myDiamond = fightfunction.GetComponent<FightFunction>().myDiamond - 20;
					GameObject.Find("fightcenter").GetComponent<FightFunction>().mylife_isback=true;
					sLogicName = "userLogic|ReLoad";
					SendServerDele d = sendToServer;
					d.BeginInvoke(null, null);
				}else{
					// Nothing more appears while a pop1 instance exists. When gold is short the
					// "pop" prefab is added under the name pop1. When revives are used up the
					// "pop1" prefab is added under the name pop, guarded by its own check.
					if(GameObject.Find("button").transform.FindChild("pop1")==null)
					{
						if(fightfunction.GetComponent<FightFunction>().life_endNum<3)
						{
							GameObject popB=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/pop"));
							popB.name="pop1";
							popB.transform.parent=GameObject.Find("button").transform;
							popB.transform.localPosition=new Vector3(0,0,-1);
							popB.transform.localScale=Vector3.one;
						}else{
							if(GameObject.Find("button").transform.FindChild("pop")==null){
								GameObject popB=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/pop1"));
								popB.name="pop";
								popB.transform.parent=GameObject.Find("button").transform;
								popB.transform.localPosition=new Vector3(0,0,-1);
								popB.transform.localScale=Vector3.one;
							}
						}
					}
				}
				break;
			
			case "button_fh":
				// The return popup is built only once. DestroyButton first removes every touch
				// button under "button", this one included, at frame end.
				if(GameObject.Find("button").transform.FindChild("pop2")==null)
				{
					DestroyButton();
					GameObject popB=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/pop2"));
					popB.name="pop2";
					popB.transform.parent=GameObject.Find("button").transform;
					popB.transform.localPosition=new Vector3(0,0,-1);
					popB.transform.localScale=Vector3.one;
				}
				break;
			case "button_fh_tc":
				break;
			case "button_fh_cz":
				Destroy(gameObject.transform.parent.gameObject);
				break;
			
			case "pop-boom":			//夺命魔手弹窗
				GameObject fightcenter=GameObject.Find("fightcenter");
				// Below 10 gold on the cached UserBean the tap turns into a payment request and
				// jkboom_isback is set; otherwise the bomb is bought and fired at once.
				if(((UserBean)BeanManager.getManagerInstance("UserBeanManager").getBeanWithOutNet(GlobalGame.sUID)).OpiGold<10)
				{
					fightcenter.GetComponent<FightFunction>().jkboom_isback=true;
					sParaKey[0]="buymoney";
					// Same gap calculation as pop-qd, but up to 10: with myGold at 4 this sends
					// "6".
					ParaValue[0]=""+(10-myGold);
                    if (GlobalGame.QQLoginTable.ContainsKey("pay_token"))
                    {
                        sParaKey[1] = "pay_token";
                        ParaValue[1] = GlobalGame.QQLoginTable["pay_token"] + "";
                    }
                    if (GlobalGame.QQLoginTable.ContainsKey("pfKey"))
                    {
                        sParaKey[2] = "pfkey";
                        ParaValue[2] = GlobalGame.QQLoginTable["pfKey"] + "";
                    }
                    if (GlobalGame.QQLoginTable.ContainsKey("pf"))
                    {
                        sParaKey[3] = "pf";
                        ParaValue[3] = GlobalGame.QQLoginTable["pf"] + "";
                    }
                    
					sLogicName = "PayLogic|payDo";
					if(LockWindow(sLogicName))
					{
						SendServerDele d = sendToServer;
						d.BeginInvoke(null, null);
					}
				}else{
					// The purchase is sent, and 10 gold is taken from the cached UserBean and put
					// back through putBean without waiting for the server.
					sLogicName ="userLogic|BombUpdate";
					SendServerDele d = sendToServer;
					d.BeginInvoke(null, null);
					UserBean userbean=(UserBean)BeanManager.getManagerInstance("UserBeanManager").getBeanWithOutNet(GlobalGame.sUID);
					userbean.OpiGold=userbean.OpiGold-10;
					BeanManager.getManagerInstance("UserBeanManager").putBean(userbean);
					// The count goes up by one here and scenceBoom takes one off. Starting from 0
					// it goes 0 → 1 → 0, so fightbuttonboom_isback_M ends false.
					fightcenter.GetComponent<FightFunction>().fightbuttonboomnum++;
					scenceBoom();
					// Closes the popup that holds this button.
					Destroy(gameObject.transform.parent.gameObject);
				}
				break;
			case "fightboombutton":
				GameObject script=GameObject.Find("fightcenter");
				// Fires only when FightFunction allows a bomb and the stick reports
				// drawmonsterover. playmyboom_isback lets BombUpdate go out just once until that
				// flag is set true again.
				if(script.GetComponent<FightFunction>().fightbuttonboom_isback&&GameObject.Find("Joy").GetComponent<MyStick>().drawmonsterover)
				{
					if(script.GetComponent<FightFunction>().playmyboom_isback)
					{
						script.GetComponent<FightFunction>().playmyboom_isback=false;
						sLogicName = "userLogic|BombUpdate";
						SendServerDele d = sendToServer;
						d.BeginInvoke(null, null);
					}
					scenceBoom();
				}else if(script.GetComponent<FightFunction>().fightbuttonboom_isback_M){
					DestroyButton();
					if(GameObject.Find("button").transform.FindChild("pop_propboom")==null)
					{
						GameObject popB=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/pop_propboom"));
						popB.name="pop_propboom";
						popB.transform.parent=GameObject.Find("button").transform;
						popB.transform.localPosition=new Vector3(0,0,-1);
						popB.transform.localScale=Vector3.one;
					}
				}else
				{
				}
				break;
			
			}
		}
		
		/// <summary>
		/// Fires one bomb. It raises playbuyboomnum, lowers fightbuttonboomnum, calls
		/// fightbuttonboom_isfales, plays the effect and sound, then damages monsters through
		/// Attributebomb.
		/// </summary>
		public void scenceBoom(){
			GameObject fightcenter=GameObject.Find("fightcenter");
			GameObject.Find("fightcenter").GetComponent<FightFunction>().playbuyboomnum++;
			fightcenter.GetComponent<FightFunction>().fightbuttonboomnum--;
			fightcenter.GetComponent<FightFunction>().fightbuttonboom_isfales();
			// A count that drops below zero marks that the next bomb must be bought. For example,
			// firing at 0 gives −1 and sets fightbuttonboom_isback_M true; firing at 2 gives 1 and
			// sets it false.
			if(fightcenter.GetComponent<FightFunction>().fightbuttonboomnum<0)
			{
				fightcenter.GetComponent<FightFunction>().fightbuttonboom_isback_M=true;
			}else{
				fightcenter.GetComponent<FightFunction>().fightbuttonboom_isback_M=false;
			}
			GameObject boomSound=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/sound_boom_s"));
			MySoundManage.PlayAudioClip(boomSound.GetComponent<AudioSource>().clip,new Vector3(0,0,0),1.0f);
			Destroy(boomSound);
			GameObject boom_touch=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/prop_everymonster_boom"));
			boom_touch.name="effects";
			boom_touch.transform.parent=GameObject.Find("myeffects").transform;
			// The effect spawns at this button's world position, under the myeffects object.
			boom_touch.transform.position=transform.position;
			// The bomb's property and attack come from the propboomManager bean keyed by the small
			// session id. For session "100101" the key is instead the loop monster entry at index
			// iRoundNow, which must lie within loopSmBean.
			if(!fightcenter.GetComponent<FightFunction>().sSmallSessionID.Equals("100101"))
			{
				propboomBean propboomBeanData=(propboomBean)BeanManager.getManagerInstance("propboomManager").getBeanWithOutNet(fightcenter.GetComponent<FightFunction>().sSmallSessionID);
				Attributebomb(propboomBeanData.OpiProperty,propboomBeanData.OpiAttack);
			}else{
				propboomBean propboomBeanData =(propboomBean)BeanManager.getManagerInstance("propboomManager").getBeanWithOutNet(fightcenter.GetComponent<MonsterFunction>().loopSmBean[fightcenter.GetComponent<FightFunction>().iRoundNow].getKey());
				Attributebomb(propboomBeanData.OpiProperty,propboomBeanData.OpiAttack);
			}
		}
		
		/// <summary>
		/// Removes only the children of "button" that carry this component, leaving other children
		/// in place. The removal is deferred to frame end, so the loop indices stay valid.
		/// </summary>
		public void DestroyButton(){
			GameObject button=GameObject.Find("button").gameObject;
			for(int i=0;i<button.transform.childCount;i++)
			{
				if(button.transform.GetChild(i).GetComponent<ontouch>()!=null){
					Destroy(button.transform.GetChild(i).gameObject);
				}
			}
		}
		/**
		 * 攻击属性的负面加成
		 * str为被攻击的属性
		 */
		public void Attributebomb(String str,float att)
		{
			// Goes through each child slot of "boss" and hits the FightMonster on the slot's first
			// child when its type is monster or boss. Empty slots are skipped.
			GameObject boss=GameObject.Find("boss");
			for(int i=0;i<boss.transform.childCount;i++)
			{
				GameObject child=boss.transform.GetChild(i).gameObject;
				if(child.transform.childCount!=0)
				{
					if(str.Equals("all"))
					{
						if(child.transform.GetChild(0).GetComponent<FightMonster>().monstertype.Equals("monster")||child.transform.GetChild(0).GetComponent<FightMonster>().monstertype.Equals("boss"))
						{
							// "all" hits every monster with mode 0. Any other value hits only
							// monsters whose iOpsAttributeType matches, with mode 1, and both use
							// the "fire" effect and the given attack.
							child.transform.GetChild(0).GetComponent<FightMonster>().effPanimation(child.transform.GetChild(0).transform.position,"fire",att,0);//全属性
						}
					}else if(child.transform.GetChild(0).GetComponent<FightMonster>().iOpsAttributeType==str){
						if(child.transform.GetChild(0).GetComponent<FightMonster>().monstertype.Equals("monster")||child.transform.GetChild(0).GetComponent<FightMonster>().monstertype.Equals("boss"))
						{
							child.transform.GetChild(0).GetComponent<FightMonster>().effPanimation(child.transform.GetChild(0).transform.position,"fire",att,1);//单属性
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Runs from Invoke after button_xy. It re-arms that button, fills the configured win
		/// message and passes it to the share call.
		/// </summary>
		public void qqfriend()
		{
			xy_isback=true;
			// The score shown in the message is FightFunction.bounds, not allexp.
			getScore = fightfunction.GetComponent<FightFunction>().bounds;
			string msghj=((ConfigureBean)BeanManager.getManagerInstance("ConfigureManager").getBeanWithOutNet("basicconf")).Opshowwinwords;
			// Placeholders are replaced as plain text. A template "Team sTeamName got score" with
			// bounds 120 and team "Reds" becomes "Team Reds got 120".
			msghj=msghj.Replace("score",getScore+"");
			string teamname=GameObject.Find("fightcenter").GetComponent<FightFunction>().sTeamName;
			msghj=msghj.Replace("sTeamName",teamname+"");
			// Key=value pairs are joined as written and passed as the second element of an object
			// array whose first element is null.
			string debugInfo = "title=" + GlobalGame.sGameTitle + "&amp;imageurl=" + GlobalGame.sGameImageurl + "&amp;downloadurl=" + GlobalGame.sGameDownloadurl + "&amp;" + "info=" +msghj + "&amp;type=ShowWin"; 
			object[] objv = new object[]{null,debugInfo};
			Tencent.AddShare(objv);
		}
		
		
		
		/// <summary>
		/// On a reply whose result is "success", the url_params and app_metadata of the button
		/// parameters are kept as strings for dosthActive. Any other result records
		/// Reload_Server_Error instead.
		/// </summary>
		public override void dealIOData(ButtonPara buttonPara,IOData iodata){
            ServerLogicReturn oRet = (ServerLogicReturn)iodata.getO();
            if (oRet.getsResult().Equals("success"))
            {
                sTokenUrl = iodata.getbuttonPara().getPara("url_params") + "";
                orderid = iodata.getbuttonPara().getPara("app_metadata") + "";

                isback = true;
            }
            else
            {
                // The error code is only set here and is not cleared on a later success, so
                // dosthActive will still see it then.
                iErrorCode = ErrorCode.Reload_Server_Error;
                Debug.LogError("fight no");
            }
		}
		
		
		public void destroyall(){
			GameObject button=GameObject.Find("button");
			for(int i=0;i<button.transform.childCount;i++)
			{
				GameObject child=button.transform.GetChild(i).gameObject;
				Destroy(child);
			}
		}
		
		
		/// <summary>
		/// Builds each request from sLogicName at the moment it is called, so every branch sets
		/// sLogicName before starting sendToServer. The first argument is always 50.
		/// </summary>
		public override IOData getIOData(){
			return new IOData(50, sLogicName, null){
					sourceType = IOSourcetype.sourceType_NET,
					dataType = IODataType.dataType_Logic
				};
		}
		
		/// <summary>
		/// Acts only after a revive or payment request. It starts payment when a token URL was
		/// received and leaves the fight on a recorded error; in both cases it destroys this
		/// button's parent.
		/// </summary>
		public override void dosthActive(){
            if ("userLogic|ReLoad".Equals(sLogicName) || "PayLogic|payDo".Equals(sLogicName))
            {
                // With no token URL, for example after a failed reply, the payment step is
                // skipped.
                if (!StringDeal.isNull(sTokenUrl))
                {
                    GameObject game = GameObject.Find("fightcenter");
                    // The gold-received handler on FightFunction is registered for UserBeanManager
                    // updates before payment starts.
                    BeanManager.RegistUpdateInfo("AssemblyCSharp.UserBeanManager", game.GetComponent<FightFunction>().receiveGold);
                    // The payment string always asks for paynums=10, whatever amount the request's
                    // buymoney slot held.
                    string debugInfo = "platform=android&amp;path=1&amp;paynums=10&amp;tokenUrl=" + sTokenUrl + "&amp;orderid=" + orderid;
                    object[]objv = new object[]{null,debugInfo};
                    Tencent.Pay(objv);
                }
                // On error the stop parameters are written into the same slots as pop-fhqd, except
                // sbuyboom, and the scene is changed through the inherited no-argument
                // ChangeSence. isback is reset afterwards.
                if (iErrorCode == ErrorCode.Reload_Server_Error)
                {
                    sSmallSessionID = GameObject.Find("fightcenter").GetComponent<FightFunction>().sSmallSessionID;
                    sBigSessionID = GameObject.Find("fightcenter").GetComponent<FightFunction>().sBigSessionID;
                    sSessionType = GameObject.Find("fightcenter").GetComponent<FightFunction>().sSessionType;
                    myGold = GameObject.Find("fightcenter").GetComponent<FightFunction>().myDiamond;

                    sParaKey[0] = "sState";
                    sParaKey[1] = "sSmallSessionID";
                    sParaKey[2] = "sBigSessionID";
                    sParaKey[8] = "sSessionType";
                    sParaKey[9] = "sMyGold";
                    ParaValue[0] = "stop";
                    ParaValue[1] = sSmallSessionID;
                    ParaValue[2] = sBigSessionID;
                    ParaValue[8] = sSessionType;
                    ParaValue[9] = myGold.ToString();
                    ChangeSence();
                    isback = false;
                }
                // Removes the parent object, such as the popup or bar that holds this button.
                Destroy(gameObject.transform.parent.gameObject);
            }
		}

        private static Dictionary<string, int> ik;
		
	}
}
