/*
 * Drives one slot of a prop shop, picked by the name of its parent object ("a" to "f"). On enable
 * it copies the player's owned props into propKeyTable, keyed by prop key, and notes a usable
 * "luck" prop. It also registers fresh to rebuild that table when the prop data changes, and calls
 * draw to fill the slot's labels. A click in OnClick checks the price against the cached user's
 * currency in puygo and, if it is affordable and the window lock is granted, sends the purchase
 * asynchronously. dealIOData only raises the finish flag on success, and Update then plays the
 * animation chosen by animID; Update also runs the countdown for slot "b".
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
namespace AssemblyCSharp
{
	public class BuyProp : SendServerEventProcess {
		public string sGoodsID=string.Empty;
		public string sIndex=string.Empty;
		
		/// <summary>
		/// Chooses the purchase animation in Update: 1 spawns the large anim under "a", and 2 to 6
		/// spawn a light effect on list-prop child "b" to "f". OnClick sets it before each
		/// purchase.
		/// </summary>
		public int animID=1;
		/// <summary>
		/// Maps prop key strings to the owned PropUserBean; only props that have a system
		/// definition are kept.
		/// </summary>
		private Hashtable propKeyTable=new Hashtable();

        /// <summary>
        /// Set by dealIOData on a successful purchase and cleared by Update once the animation is
        /// started, so each success plays one animation.
        /// </summary>
        private bool finish;
        public GameObject randomProp;
        public PropBean propbean;
        /// <summary>
        /// The owned luck prop with a positive count; when several qualify, the last one enumerated
        /// wins, and it is null when none does.
        /// </summary>
        private PropUserBean LuckPropUser;
        /// <summary>
        /// Reference point for the slot "b" countdown: nextFire is measured in seconds since this
        /// time.
        /// </summary>
        private float startTime;

        /// <summary>
        /// Countdown tick: Update refreshes the label once more than nextFire seconds have passed
        /// since startTime, then sets nextFire to fireRate seconds past the current elapsed time.
        /// </summary>
        public float fireRate = 0.5f;
        public float nextFire = 1f;

        /// <summary>
        /// Enables the countdown in Update; draw sets it only when the slot is "b" and prop "2" is
        /// owned.
        /// </summary>
        private bool ts_isback;
        private int sec;
        private int hour;
        private int minute;
        private bool minute_isback;
        /// <summary>
        /// Minutes and hours already elapsed, subtracted from the starting minute and hour when the
        /// label is written.
        /// </summary>
        private int minute_num;
        private bool hour_isback;
        private int hour_num;
        /// <summary>
        /// Elapsed second (truncated nextFire) at which the current minute began; the seconds shown
        /// are 60 minus the seconds since this mark.
        /// </summary>
        private int second;

        public GameObject weektime;
        public GameObject jrbutton;

        public GameObject buypropanim;
        /// <summary>
        /// Absolute gap between the prop's end time and now, computed in draw.
        /// </summary>
        private TimeSpan ts;

		public BuyProp()
		{
            
		}
        private static Dictionary<System.String, int> ic;
        private static Dictionary<System.String, int> ie;
        void Start()
        {
           
            startTime = Time.time;

        }

        private void OnEnable()
        {

            // Resets the carry flags so the first tick of a new countdown cannot roll a minute or
            // hour.
            minute_isback = false;
            hour_isback = false;
            ts_isback = false;

             PropUserBeanManager  M_propUserBeanManager=(PropUserBeanManager)BeanManager.getManagerInstance(typeof(PropUserBeanManager));
             PropSysBeanManager M_propSysBeanManager=(PropSysBeanManager)BeanManager.getManagerInstance(typeof(PropSysBeanManager));



             ICollection iB = M_propUserBeanManager.values();
             for (IEnumerator ieB = iB.GetEnumerator(); ieB.MoveNext(); )
             {
                 PropUserBean propUserBean = (PropUserBean)ieB.Current;
                 Bean propSysBean = M_propSysBeanManager.getBeanWithOutNet(propUserBean.OpPropKey);
                 if (propSysBean == null)
                 {
                     continue;
                 }
                 // Hashtable.Add throws on a key already present, so the table must be empty here;
                 // dosthbeforeexit and fresh clear it.
                 this.propKeyTable.Add(propUserBean.OpPropKey, propUserBean);
                 if ("luck".Equals(((PropSysBean)propSysBean).OpsType))
                 {
                     if (propUserBean.OpiNums > 0)
                     {

                         this.LuckPropUser = propUserBean;
                     }
                 }
             }

             // From now on fresh rebuilds the table whenever the prop user data updates;
             // dosthbeforeexit removes the registration.
             BeanManager.RegistUpdateInfo("AssemblyCSharp.PropUserBeanManager", new updateInfo(fresh));


             if (jrbutton != null)
             {
                 // The Hashtable indexer returns null for a missing key, hence the null check in
                 // place of ContainsKey.
                 PropUserBean mpropUserBean = (PropUserBean)propKeyTable["6"];
                 if (mpropUserBean != null)
                 {
                     jrbutton.GetComponent<qiehuan>().boomnum=mpropUserBean.getKey();
                 }


             }
             draw();
		 }

        /// <summary>
        /// Leaving the window drops the cached props and the update registration so the next
        /// OnEnable starts from an empty table.
        /// </summary>
        public override void dosthbeforeexit()
        {
            base.dosthbeforeexit();
            LuckPropUser = null;
            propKeyTable.Clear();
            BeanManager.RemoveUpdateInfo("AssemblyCSharp.PropUserBeanManager", new updateInfo(fresh));
        }

        /// <summary>
        /// Same scan as OnEnable, but it clears the table and luck prop first and does not touch
        /// jrbutton before draw.
        /// </summary>
        public void fresh(System.Object bean)
        {
            LuckPropUser = null;
            propKeyTable.Clear();
            PropUserBeanManager M_propUserBeanManager = (PropUserBeanManager)BeanManager.getManagerInstance(typeof(PropUserBeanManager));
            PropSysBeanManager M_propSysBeanManager = (PropSysBeanManager)BeanManager.getManagerInstance(typeof(PropSysBeanManager));


            ICollection iB = M_propUserBeanManager.values();
            for (IEnumerator ieB = iB.GetEnumerator(); ieB.MoveNext(); )
            {
                PropUserBean propUserBean = (PropUserBean)ieB.Current;
                Bean propSysBean = M_propSysBeanManager.getBeanWithOutNet(propUserBean.OpPropKey);
                if (propSysBean == null)
                {
                    continue;
                }
                this.propKeyTable.Add(propUserBean.OpPropKey, propUserBean);
                if ("luck".Equals(((PropSysBean)propSysBean).OpsType))
                {
                    if (propUserBean.OpiNums > 0)
                    {

                        this.LuckPropUser = propUserBean;
                    }
                }
            }


            draw();
        }
        /// <summary>
        /// Runs one second after draw for slot "a". It shows randomProp with the luck prop's
        /// description and passes its alter parameter to the qiehuan component on jrbutton, so
        /// jrbutton must be set whenever randomProp is.
        /// </summary>
        public void randomluky()
        {
            if (LuckPropUser != null && LuckPropUser.OpiNums>0)
            {
                PropSysBean prop = (PropSysBean)BeanManager.getManagerInstance("PropSysBeanManager").getBeanWithOutNet(LuckPropUser.OpPropKey);
                if (randomProp != null)
                {
                    randomProp.SetActive(true);
                    randomProp.transform.FindChild("Label").GetComponent<UILabel>().text = prop.Opsdetail + "";
                    randomProp.animation.Play();
                    jrbutton.GetComponent<qiehuan>().randomluky = prop.OpsAlterPara;
                }

            }

          
        }
        /// <summary>
        /// Fills the slot's labels from propKeyTable; slot "b" reads prop "2" up to slot "f"
        /// reading "6", and a slot whose prop isn't owned is left unchanged.
        /// </summary>
        public void draw()
        {
            switch (gameObject.transform.parent.name)
            {
                case "a":
                    Invoke("randomluky", 1f);
                    
                    break;
                case "b":
                    if (propKeyTable.ContainsKey("2"))
                    {
                        weektime.SetActive(true);
                        PropUserBean mpropUserBean = (PropUserBean)propKeyTable["2"];
                        System.DateTime create_time;
                        System.DateTime time_now = System.DateTime.Now;
                        create_time = Convert.ToDateTime(mpropUserBean.OpsEndTime);

                        TimeSpan TimeOfBegin = new TimeSpan(create_time.Ticks);
                        TimeSpan TimeOfNow = new TimeSpan(time_now.Ticks);
                         // Duration makes the gap positive, so an end time already past shows the
                         // time since it.
                         ts = TimeOfBegin.Subtract(TimeOfNow).Duration();


                        // Days are folded into hours: a gap of 1 day 2 h 5 min 7 s shows as
                        // 26:5:7.
                        gameObject.transform.parent.FindChild("l_time").GetComponent<UILabel>().text = "[FFFF00]剩余 " + ((ts.Hours + ts.Days * 24) + ":" + ts.Minutes + ":" + ts.Seconds);

                        
                       
                        // Seeds the Update countdown; it starts its seconds at 60 rather than at
                        // ts.Seconds.
                        sec = 60;
                        minute = ts.Minutes;
                        hour = ts.Hours + ts.Days * 24;
                        ts_isback = true;
                    }
                    break;
                case "c":
                    if (propKeyTable.ContainsKey("3"))
                    {
                        PropUserBean mpropUserBean = (PropUserBean)propKeyTable["3"];
                        gameObject.transform.parent.FindChild("l_num").GetComponent<UILabel>().text = mpropUserBean.OpiNums + "";
                    }
                    break;
                case "d":
                    if (propKeyTable.ContainsKey("4"))
                    {
                        PropUserBean mpropUserBean = (PropUserBean)propKeyTable["4"];
                        gameObject.transform.parent.FindChild("l_num").GetComponent<UILabel>().text = mpropUserBean.OpiNums + "";
                    }
                    break;
                case "e":
                    if (propKeyTable.ContainsKey("5"))
                    {
                        PropUserBean mpropUserBean = (PropUserBean)propKeyTable["5"];
                        gameObject.transform.parent.FindChild("l_num").GetComponent<UILabel>().text = mpropUserBean.OpiNums + "";
                    }
                    break;
                case "f":
                    if (propKeyTable.ContainsKey("6"))
                    {
                        PropUserBean mpropUserBean = (PropUserBean)propKeyTable["6"];
                        gameObject.transform.parent.FindChild("l_num").GetComponent<UILabel>().text = mpropUserBean.OpiNums + "";
                        jrbutton.GetComponent<qiehuan>().boomnum = mpropUserBean.getKey();
                    }
                    break;
            }
        }


        public int gethour(int s)
        {
            return s;
        }
        /// <summary>
        /// Passes the displayed minute through while tracking roll-over: once the value has been
        /// above 1, reaching 1 resets minute_num, sets minute to 59 and counts one more elapsed
        /// hour, so a display of 3:1 is followed by 2:59.
        /// </summary>
        public int getminute(int s)
        {
            if (s == 1 && hour_isback)
            {
                hour_isback = false;
                minute_num = 0;
                minute = 59;
                hour_num++;
            }
            else if (s > 1)
            {
                hour_isback = true;
            }
            return s;
        }
        /// <summary>
        /// Same roll-over for seconds: once the value has been above 1, reaching 1 adds one elapsed
        /// minute, which the next refresh subtracts.
        /// </summary>
        public int getSecond(int s)
        {
            if (s == 1 && minute_isback)
            {
                minute_isback = false;
                minute_num++;
            }
            else if (s > 1)
            {
                minute_isback = true;
            }
           
          
            return s;
        }

        /// <summary>
        /// Invoked 0.8 s after the animID 1 animation is spawned; only that instance is held in the
        /// field, because everAnim uses a local.
        /// </summary>
        public void del()
        {
            if (buypropanim != null)
            {
                Destroy(buypropanim);
            }
        }

        void Update()
        {
            // With fireRate 0.5 the label refreshes about twice per second.
            if (ts_isback && Time.time - startTime > nextFire)
            {
                nextFire = Time.time + fireRate - startTime;
                // After more than 59 s since the mark, the mark moves to the current second and
                // this tick writes nothing; for example, second 0 and nextFire 60.2 set second to
                // 60.
                if (((int)nextFire - second) > 59)
                {
                    second=(int)nextFire;
                    
                }
                else
                {

                    // Argument order matters: gethour is evaluated before getminute can bump
                    // hour_num, and getminute before getSecond bumps minute_num, so carries show
                    // on the next refresh. Example: second 0 and nextFire 30.5 give seconds 60 -
                    // 30 = 30.
                    gameObject.transform.parent.FindChild("l_time").GetComponent<UILabel>().text = "[FFFF00]剩余 " + gethour(((hour - hour_num))) + ":" + (getminute(((minute - minute_num)))) + ":" + (getSecond((sec - (((int)nextFire) - second))));
                }
            }

            // The post-purchase UI work runs here, not in dealIOData.
            if (finish)
            {
                if (animID == 1)
                {
                    gameObject.GetComponent<UiSoundEffect>().soundgo("energydown_s", 0);

                    buypropanim = (GameObject)(Instantiate(ResOldBeanBasic.getAsset("ui_res/ui/buypropanim")));
                    buypropanim.name = "buypropanim";
                    // Requires a scene object named "a" with an Anchor child; the prefab is scaled
                    // by 88 under it.
                    buypropanim.transform.parent=GameObject.Find("a").transform.FindChild("Anchor").transform;
                    buypropanim.transform.localScale=new Vector3(88,88,0);
                    Invoke("del", 0.8f);
                }
                else
                {
                    // Values other than 1 to 6 play nothing but still clear finish.
                    switch (animID)
                    {
                        case 2:
                           everAnim("b");
                            break;
                        case 3:
                            everAnim("c");
                            break;
                        case 4:
                            everAnim("d");
                            break;
                        case 5:
                            everAnim("e");
                            break;
                        case 6:
                            everAnim("f");
                            break;
                    }
                }
                finish = false;

            }
        }

        /// <summary>
        /// Spawns the light effect under list-prop's child s and moves it to (-255, 0, -2) with an
        /// empty completion callback; the local shadows the buypropanim field, so del never
        /// destroys it.
        /// </summary>
        public void everAnim(string s)
        {
            GameObject buypropanim = (GameObject)(Instantiate(ResOldBeanBasic.getAsset("ui_res/ui/buypropanimlight")));
            buypropanim.name = "buypropanim";
            buypropanim.transform.parent = GameObject.Find("list-prop").transform.FindChild(s).transform;
            buypropanim.transform.localScale = Vector3.one;
            buypropanim.GetComponent<Animated>().CrashPlay(new Vector3(-255, 0,-2f), new AnimatedCallBack(animover));
        }
        public void animover(Animated animated)
        {

        }
        /// <summary>
        /// Checks the price howmouch against gold + money, and callers pass the unused currency as
        /// 0. zz selects the shortfall handling: 0 shows a Capacity message, and 1 sets the
        /// buymoney parameter to the missing amount before switching objects. Example: a price of
        /// 150 with 100 gold passes "50".
        /// </summary>
        public void puygo(int howmouch, int gold,int money,string key,int zz)
        {
           
            if (howmouch > gold + money)
            {
               
                //发金币不足提示
                if(zz==0)
                {
                    GameObject.Find("ScenceMainCamera").GetComponent<Capacity>().GetCapacityName("BuyProp", "金币不足");
                }
               
                if (zz == 1)
                {
                    //钱不足
                    sParaKey = new string[] { "buymoney" };
                    ParaValue = new string[] { ((howmouch - (gold + money)) + "") };
                    setUnActiveObj();
                    setActiveObj();
                }
                
            }
            else
            {
                // The prop key travels in buttonPara, and the request is sent only when LockWindow
                // returns true for the same action name used in getIOData.
                buttonPara = new ButtonPara();
                buttonPara.setPara("PropKey", key);
                bool isLocked = LockWindow("PropLogic|BuyProp");
                if (isLocked)
                {
                    SendServerDele sendDele = new SendServerDele(this.sendToServer);
                    // sendToServer runs through the delegate's BeginInvoke, so OnClick returns
                    // without waiting for it.
                    sendDele.BeginInvoke(null, null);
                }
            }
        }
        /// <summary>
        /// Refreshes the gold label, then reads the cached user bean for the current uid. Slots a,
        /// c, d and e are paid in money with zz 0, and b and f in gold with zz 1; each slot letter
        /// fixes animID and the prop key.
        /// </summary>
        void OnClick()
        {
            GameObject.Find("Label_gold").GetComponent<InitUserBeanInfo>().OnEnable();
            UserBean M_user_cache = (UserBean)(BeanManager.getManagerInstance("UserBeanManager").getBeanWithOutNet(GlobalGame.sUID));
            switch (gameObject.transform.parent.name)
            {
                case "a":
                    animID = 1;
                    puygo(10000, 0, M_user_cache.OpiMoney, "1", 0);
                    break;
                case "b":
                    animID = 2;
                    puygo(150, M_user_cache.OpiGold, 0, "2", 1);
                    break;
                case "c":
                    animID = 3;
                    puygo(20000, 0, M_user_cache.OpiMoney, "3", 0);
                    break;
                case "d":
                    animID = 4;
                    puygo(10000, 0, M_user_cache.OpiMoney, "4", 0);
                    break;
                case "e":
                    animID = 5;
                    puygo(20000, 0, M_user_cache.OpiMoney, "5", 0);
                    break;
                case "f":
                    animID = 6;
                    puygo(10, M_user_cache.OpiGold, 0, "6", 1);
                    break;

            }
        }
		
		/// <summary>
		/// Only a "success" result sets finish; any other result is ignored, so no animation plays.
		/// </summary>
		public override void  dealIOData (ButtonPara buttonPara, IOData iodata)
		{
			ServerLogicReturn serverlogicreturn = (ServerLogicReturn)iodata.getO();
			if (serverlogicreturn.getsResult().Equals("success")) 
			{

                finish = true;
				
			}else{

			}
		}
		
		/// <summary>
		/// Describes the purchase request: its action name matches the LockWindow key in puygo, and
		/// it is read from the network as logic data.
		/// </summary>
		public override IOData getIOData ()
		{
			return new IOData(0000050, "PropLogic|BuyProp", null ){
				sourceType = IOSourcetype.sourceType_NET,
				dataType = IODataType.dataType_Logic
			};
		}
    }
}
