/*
 * A Unity touch joystick that also takes part in the fight's turn order as a FightTurnIMP. Its
 * whole Update runs only while bollendover is set. On the player's turn it first asks CardFunction
 * to refill one card path. It then reads touches and latches one finger, telling every other
 * MyStick to let that finger go. While the finger drags it moves the GUI rect and turns that
 * offset into an aim, which places the Sphere ball, turns the jt arrow and plays tick sounds.
 * Lifting the first touch fires either the skill stored by GetSkill or the ball. Other components
 * steer it through its public flags.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class MyStick : MonoBehaviour,FightTurnIMP {
		
		public Vector2 position = Vector2.zero;
		/// <summary>
		/// Seconds left in which a new latch still counts as a further tap; reset to tapTimeDelta
		/// on a first tap.
		/// </summary>
		private float tapTimeWindow;
		private Vector2 fingerDownPos;
		private GUITexture gui;
		private Rect defaultRect;
		private Boundary guiBoundary = new Boundary();
		private Vector2 guiTouchOffset;
		private Vector2 guiCenter;
		public bool touchPad;
		public Rect touchZone;
		public bool normalize;
		public Vector2 deadZone = Vector2.zero;
		public int tapCount;
		/// <summary>
		/// Shared by all instances and filled once, on the first Update of any instance, so that
		/// latch messages can reach every joystick.
		/// </summary>
		static private MyStick[] joysticks;
		public bool isback;
		/// <summary>
		/// -1 means no finger is latched; IsFingerDown and ResetJoystick rely on this value.
		/// </summary>
		private int lastFingerId = -1;
		static private bool enumeratedJoysticks;
		private static float tapTimeDelta = 0.3f;
		private Vector3 my;
		private GameObject spr;
		public GameObject jt;
		public float boll_x;
		public float boll_z;
		public int nextcard;
		public bool onecardisback;
		public bool onecardisback_f;
		public bool joygo_isback = true;
		private float onetouch_x;
		private float onetouch_y;
		private bool isback_go;
		private GameObject text;
		private FightFunction fightFunction;
		public bool music_isback;
		public bool drawmonsterover;
		public bool bollendover;
		public bool skill_isback;
		public GameObject unstick;
		private int zzz;
		private int s;
		private int ss;
		public GameObject sights;
		private int move;
		private int co;
		public bool bxg_isback;
		public bool joy_yd_isback;//指示是否需要销毁摇杆上方炮弹
		void  Start()
		{
			joy_yd_isback=false;
			sights.renderer.enabled=false;
			bxg_isback=false;
			goorok_isback=false;
			skill_isback=true;
			isback = true;
			nextcard = 0;
			onecardisback = true;
			onecardisback_f = false;
			drawmonsterover=false;
			bollendover=false;
			jt = GameObject.Find("jt");
			spr = GameObject.Find("Sphere");
			// Cache the GUITexture component for fast access
			gui  = GetComponent(typeof(GUITexture)) as GUITexture;
			this.text=GameObject.Find("CS");
			// defaultRect - the standard position (and scale) of the joystick
			gui.pixelInset = new Rect(0, 0, 600, 400);
			defaultRect = gui.pixelInset;
			defaultRect.x = Screen.width/2-gui.pixelInset.width/2;
			defaultRect.y = Screen.height/4-gui.pixelInset.height/2;
			transform.position = Vector3.zero;
			if(touchPad)
			{
				// If a texture has been assigned, then use the rect from the gui as our touchZone
				if(gui.texture)
				{
					touchZone = defaultRect;
				}
			}
			else
			{
				// This is an offset for touch input to match with the top left corner of the GUI
				guiTouchOffset.x = defaultRect.width * 0.5f;
				guiTouchOffset.y = defaultRect.height * 0.5f;
				
				// Cache the center of the GUI, since it doesn't change
				guiCenter.x = defaultRect.x + guiTouchOffset.x;
				guiCenter.y = defaultRect.y + guiTouchOffset.y;
				
				// Let's build the GUI boundary, so we can clamp joystick movement
				guiBoundary.min.x = defaultRect.x - guiTouchOffset.x;
				guiBoundary.max.x = defaultRect.x + guiTouchOffset.x;
				guiBoundary.min.y = defaultRect.y - guiTouchOffset.y;
				guiBoundary.max.y = defaultRect.y + guiTouchOffset.y;
			}
		}
		public Vector2 getGUICenter(){
			return this.guiCenter;
		}
		void  Disable()
		{
			gameObject.SetActive(false);
		}

		void  ResetJoystick()
		{
			// Release the finger control and set the joystick back to the default position
			gui.pixelInset = defaultRect;
			lastFingerId = -1;
			position = Vector2.zero;
			fingerDownPos = Vector2.zero;
		}	
		bool  IsFingerDown()
		{
			return (lastFingerId != -1);
		}
		/// <summary>
		/// Called by the MyStick that has just latched fingerId, so that only one joystick follows
		/// a given finger.
		/// </summary>
		public void  LatchedFinger( int fingerId  )
		{
			// If another joystick has latched this finger, then we must release it
			if( lastFingerId == fingerId )
			{
				ResetJoystick();
			}
		}
		private string mysSkillType;
		private MonoBehaviour mycaller;
		private string mysAttribute;
		private string mysSpriteID;
		private string mysSkillID;	
		private string mysMstar;
		private AsyncSkillFightOver myasyncSkillFightOver;
		private TempData<System.Object> mytd;
		public bool goorok_isback;
		/// <summary>
		/// Only stores the arguments. They are used when the first touch ends: if goorok is true,
		/// SkillSysBasic.SkillFight runs with these values instead of the ball being released.
		/// </summary>
		public void GetSkill(string sSkillType,MonoBehaviour caller, string sAttribute,string sSpriteID,string sSkillID,string sMstar,AsyncSkillFightOver asyncSkillFightOver,TempData<System.Object> td,bool goorok){
			this.mysSkillType=sSkillType;
			this.mycaller=caller;
			this.mysAttribute=sAttribute;
			this.mysSpriteID=sSpriteID;
			this.mysSkillID=sSkillID;
			this.mysMstar=sMstar;
			this.myasyncSkillFightOver=asyncSkillFightOver;
			this.mytd=td;
			this.goorok_isback=goorok;
		}
		void  Update()
		{
			if(bollendover){
			//当是人物的回合要放在卡背面的时候调用下面的函数
			if(this.getFightFunction()!=null&&this.getFightFunction().isTurn(this)&&isback){
					if(onecardisback){
						if(onecardisback_f){
							GameObject.Find ("fightcenter").GetComponent<CardFunction>().addpath(nextcard,-1);
							nextcard++;
							onecardisback=false;
							isback=false;
						}
					}
					else{
						//解决最初的一个子怪开始补充卡牌的问题
						if(nextcard>5){
							nextcard=0;
						}
						if(nextcard==0){
							GameObject.Find ("fightcenter").GetComponent<CardFunction>().addpath(nextcard,nextcard+5);
							nextcard++;
							isback=false;
						}
						else{
							GameObject.Find ("fightcenter").GetComponent<CardFunction>().addpath(nextcard,nextcard-1);
							nextcard++;
							isback=false;	
						}
					}
			}
			if( !enumeratedJoysticks )
			{
				// Collect all joystics in the game, so we can relay finger latching messages
				joysticks = FindObjectsOfType(typeof(MyStick)) as MyStick[];
				enumeratedJoysticks = true;
			}
			int count = Input.touchCount;
			
			// Adjust the tap count
			if( tapTimeWindow > 0 )
			{
				tapTimeWindow -= Time.deltaTime;
			}
			else
			{
				tapCount = 0;
			}
						
			if( count == 0)
				ResetJoystick();
			else
			{
				for(var i = 0 ; i < count ; i ++)
				{
					// Cache the touch here, otherwise type-casting will cause the touch to be recorded every time it is called
					Touch touch = Input.GetTouch(i);
					// Subtracting half the rect size puts the rect's centre under the finger once
					// this value is clamped and written to pixelInset.
					Vector2 guiTouchPos = touch.position - guiTouchOffset;
					var shouldLatchFinger = false;
					if(Input.GetTouch(0).phase==TouchPhase.Began){
						
						onetouch_x=touch.position.x;
						onetouch_y=touch.position.y;
						
					}
					if(i==0&&Input.GetTouch(0).phase==TouchPhase.Ended){
					//位置归零
					joygo_isback=true;
					// The released position is the negated aim offset. If the rect was dragged to
					// its left limit, position.x becomes 1.
					position.x=-((gui.pixelInset.x + guiTouchOffset.x - guiCenter.x)/guiTouchOffset.x);
					position.y=-((gui.pixelInset.y + guiTouchOffset.y - guiCenter.y)/guiTouchOffset.y);
						// The shot fires only while the ball is off its rest spot (bollzero_isback
						// false). If bxg_isback is set, clearing bollendover stops every later
						// Update until bollendover is set again.
						if(!spr.GetComponent<BollFighter>().bollzero_isback){
							sights.renderer.enabled=false;
							if(this.goorok_isback){
								StartCoroutine(SkillSysBasic.getInstance().SkillFight(mysSkillType,mycaller,mysAttribute,mysSpriteID,mysSkillID,mysMstar,myasyncSkillFightOver,mytd));
							}
							else{
							spr.GetComponent<BollFighter>().isback=true;
							}
							co++;
							if(bxg_isback){
							GameObject.Find("fightcenter").GetComponent<CardFunction>().isSkill=false;
							this.bollendover=false;
							}
						}
					}
					if (touchPad)
					{
						// Latch the finger if it touches the joystick's touch pad
						if (touchZone.Contains(touch.position))
							shouldLatchFinger=true;
					}
					else if (gui.HitTest(touch.position))
					{
						// Latch the finger if this is a new touch
						shouldLatchFinger=true;
					}

					// Handle finger movements if this is the finger latched to us
					if( lastFingerId == -1 || lastFingerId != touch.fingerId )
					{
						if( shouldLatchFinger)
						{
							if( touchPad )
							{
								lastFingerId = touch.fingerId;
							}
							lastFingerId = touch.fingerId;
							if( tapTimeWindow > 0 )
							{
								tapCount++;
							}
							else
							{
								tapCount = 1;
								tapTimeWindow = tapTimeDelta;
							}
							foreach (MyStick j in joysticks)
							{
								if (j != this)
									j.LatchedFinger(touch.fingerId);
							}
						}						
					}

					if( lastFingerId == touch.fingerId )
					{
						if( touch.tapCount > tapCount )
							tapCount = touch.tapCount;
						
						if( touchPad )
						{
							// The offset from fingerDownPos is scaled by half the zone size and
							// clamped to [-1, 1].
							position.x = Mathf.Clamp( (touch.position.x - fingerDownPos.x)/(touchZone.width/2), -1, 1 );
							position.y = Mathf.Clamp( (touch.position.y - fingerDownPos.y)/(touchZone.height/2), -1, 1 );
						}
						else
						{
							var tt_x=0.0f;
							var tt_y=0.0f;
							// Once joygo_isback has been cleared, tt_x and tt_y stay at 0, so the
							// distance test below then compares the start point with the screen
							// origin.
							if(joygo_isback){
							tt_x=touch.position.x;
							tt_y=touch.position.y;
							}
							// A drag counts only if the first touch began in a box around
							// (Screen.width/2, 0.23*Screen.height) that is width/5 wide and
							// height/8 tall, and has moved more than width/10 from where it began.
							if(this.onetouch_x>Screen.width/2-Screen.width/10
							  &&this.onetouch_x<Screen.width/2+Screen.width/10
							  &&this.onetouch_y>Screen.height*0.23f-Screen.height/16
							  &&this.onetouch_y<Screen.height*0.23f+Screen.height/16){
							if(Vector2.Distance(new Vector2(this.onetouch_x,this.onetouch_y),new Vector2(tt_x,tt_y))>Screen.width/10){	
							//YD
							if(GameObject.Find("fight_yd").GetComponent<ydManage>().yd_isback==true)
							{
								this.joy_yd_isback=true;
								this.bxg_isback=true;
								for(int i_1=0;i_1<GameObject.Find("fight_yd").transform.childCount;i_1++)
								{
									Destroy (GameObject.Find ("fight_yd").transform.GetChild(i_1).gameObject);
								}
							}
							this.joygo_isback=false;
							//sound
								if(music_isback){
								GameObject music_=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/s_pull_ball"));
								MySoundManage.PlayAudioClip(music_.GetComponent<AudioSource>().clip,new Vector3(0,0,0),1.0f);
								Destroy (music_);
								music_isback=false;
								}
							// YD_OVER
								if(drawmonsterover&&bollendover){
								Rect anchoredPosition = gui.pixelInset;
								anchoredPosition.x = Mathf.Clamp(guiTouchPos.x, guiBoundary.min.x, guiBoundary.max.x);
								anchoredPosition.y = Mathf.Clamp(guiTouchPos.y, guiBoundary.min.y, guiBoundary.max.y);
								gui.pixelInset = anchoredPosition;
								}
							//发·射·弹·药
							this.skill_isback=false;
							}
						else{
						this.skill_isback=true;
						}
						}
						else{
						this.skill_isback=true;
						}
							//这部分是改变炮弹角度的数值
							boll_x=((gui.pixelInset.x + guiTouchOffset.x - guiCenter.x)/guiTouchOffset.x);
							boll_z=((gui.pixelInset.y + guiTouchOffset.y - guiCenter.y)/guiTouchOffset.y);
							if(bollendover)
							{if(-62.5f+boll_z*20<-62.5f){
								this.spr.GetComponent<BollFighter>().bollzero_isback=false;
								this.unstick.SetActive(false);
								this.jt.renderer.enabled=true;
								this.spr.GetComponent<BollFighter>().pz_isback=false;
								//特殊情况
								this.spr.transform.localPosition=new Vector3(boll_x*300,-270+boll_z*180,25);
							if((GameObject.Find("fightcenter").GetComponent<PropFunction>().GetGunsight())==true){
							this.sights.renderer.enabled=true;
							}
							}
							else{
							this.sights.renderer.enabled=false;
							this.spr.GetComponent<BollFighter>().bollzero_isback=true;
							this.unstick.SetActive(true);
							this.jt.transform.localRotation=Quaternion.Euler(new Vector3(0,0,0));
							this.spr.rigidbody.Sleep();
							this.spr.transform.localPosition=spr.GetComponent<BollFighter>().speed;
							} 
							}
							//箭头
							//右边
							if(boll_x>0){
							// 57.29578 converts radians to degrees. For aim (0.5, -0.5),
							// atan(-90/150) is about -30.96°, so the arrow turns to 59.04° and the
							// truncated angle -30 plays a tick, since it is a multiple of 5 that
							// differs from move.
							this.jt.transform.localRotation=Quaternion.Euler(new Vector3(0,0,90+Mathf.Atan(boll_z*180/(boll_x*300))*57.29578f));
							this.sights.transform.localRotation=this.jt.transform.localRotation;
							//声音
							var angle=(int)(Mathf.Atan(boll_z*180/(boll_x*300))*57.29578f);
							if(angle%5==0&&angle!=move){
							this.move=angle;
							GameObject music_=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/other_sound_joy_s"));
							MySoundManage.PlayAudioClip(music_.GetComponent<AudioSource>().clip,new Vector3(0,0,0),1.0f);
							Destroy (music_);
							}
							}
							else if(boll_x!=0||boll_z!=0){
							// For left-hand aims the offset is -90 rather than 90, because atan
							// only spans ±90°.
							this.jt.transform.localRotation=Quaternion.Euler(new Vector3(0,0,-90+Mathf.Atan(boll_z*180/(boll_x*300))*57.29578f));
							this.sights.transform.localRotation=this.jt.transform.localRotation;
							//声音
							var angle=(int)(Mathf.Atan(boll_z*180/(boll_x*300))*57.29578f);
							if(angle%5==0&&angle!=move){
							this.move=angle;
							GameObject music_=(GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/other_sound_joy_s"));
							MySoundManage.PlayAudioClip(music_.GetComponent<AudioSource>().clip,new Vector3(0,0,0),1.0f);
							Destroy (music_);
							}
						}
						}
					}
				}
			}

			// To make sure that we definitely receieve the position value as 0.0f when within the dead zone
			// we must do this post-position assignment processing
			float absoluteX = Mathf.Abs(position.x);
			float absoluteY = Mathf.Abs(position.y);
			
			if(absoluteX < deadZone.x)
				position.x = 0.0f;
			else if( normalize )
				position.x = Mathf.Sign(position.x) * (absoluteX - deadZone.x)/(1 - deadZone.x);
			if(absoluteY < deadZone.y)
				position.y = 0.0f;
			else if( normalize )
				position.y = Mathf.Sign(position.y) * (absoluteY - deadZone.y)/(1 - deadZone.y);
			}
		}
	
		// Some structures used to represent the touch pad and the GUI boundary
		class Boundary
		{
			public Vector2 min = Vector2.zero;
			public Vector2 max = Vector2.zero;
		}
		/// <summary>
		/// The next turn always goes to the MonsterFunction on fightcenter.
		/// </summary>
		public FightTurnIMP getNextTurn(){
			return GameObject.Find("fightcenter").GetComponent<MonsterFunction>();
		}
		public void Attackswitch ()
		{
			GameObject.Find("fightcenter").GetComponent<FightFunction>().changeFightTurnToNext(this);//回合管理
		}
		
		/// <summary>
		/// Looks up fightcenter's FightFunction once and caches it for later calls.
		/// </summary>
		public  FightFunction getFightFunction(){
			if(fightFunction==null&&GameObject.Find("fightcenter").gameObject!=null){
				fightFunction = GameObject.Find("fightcenter").GetComponent<FightFunction>();
			}
			return this.fightFunction;
		}
	}
}
