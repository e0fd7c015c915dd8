/*
 * Runs a fight scene as a Unity component. Start loads the player, the small and big session
 * records and the optional boom prop count from BeanManager and button parameters, sets music and
 * effects from ParaMap flags, and picks the ranked friend just above the player as the target of a
 * challenge bubble. Turns pass between FightTurnIMP objects, starting from the MyStick on "Joy",
 * and each full cycle back to it bumps the round counters that Update reads. Update acts as a
 * per-frame state machine over shared flags: it shows challenge bubbles, fires scene skills,
 * builds the defeat screen and drop rolls, handles revives, and when the monsters are gone either
 * starts the win sequence or moves to the next round. The win sequence is a chain of timed Invoke
 * calls that ends in win_anim_end, which rates the fight in stars.
 */
using AssemblyCSharp;
using AssemblyCSharp.prop;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

namespace AssemblyCSharp
{
    public class FightFunction : FunctionBasic
    {
        /// <summary>
        /// Zero-based index of the current round: isLastRound compares iRoundNow + 1 with
        /// OpiAllRound, and only isRound moves it forward. In endless sessions Start seeds it from
        /// the saved round.
        /// </summary>
        public int iRoundNow;

        public int iGetMoney;

        public int iGetCard;

        /// <summary>
        /// Full turn cycles this fight, raised each time the turn comes back to the start turn.
        /// </summary>
        public int iFightRound;

        /// <summary>
        /// Turn cycles in the current round, reset to 0 when the next round starts, and the base
        /// for sceneincident.
        /// </summary>
        public int scenenumgo;

        /// <summary>
        /// Turn cycles since the last challenge bubble, as iFightRound - 6 * cy_time. With cy_time
        /// 0 and iFightRound 6 it is 6, which is above 5, so a bubble plays and cy_time becomes 1.
        /// On the next cycle, iFightRound 7 gives 7 - 6 = 1.
        /// </summary>
        public int newiFightRound;

        /// <summary>
        /// Update compares it with the scene skill's OpiSkillRound and zeroes it when the threshold
        /// is passed.
        /// </summary>
        public int sceneincident;

        /// <summary>
        /// SkillSysBean named by the session's OpsSceneSkillID; null turns off every scene-skill
        /// check.
        /// </summary>
        private Bean sceneskillbean;

        /// <summary>
        /// Call-skill detail whose key is passed to SkillFight when the scene skill fires.
        /// </summary>
        private Bean scenecallskillbean;

        /// <summary>
        /// Scene-skill fires in the current round, reset to 0 on each new round.
        /// </summary>
        private int sceneskillnum;

        public UserBean userBean;

        public String sSmallSessionID = string.Empty;

        public SmallSessionBean smallSessionBean;

        public String sBigSessionID = string.Empty;

        public BigSessionBean bigSessionBean;

        public CardFunction cardFunction;

        public MonsterFunction monsterFunction;

        public PropFunction propFunction;

        private FightTurnIMP FightTurn;

        private FightTurnIMP StartTurn;

        public int star;

        public int bounds;

        /// <summary>
        /// Starts as the session's OpiMoney; on a win the monsters' money is added before it is
        /// copied to allmoney.
        /// </summary>
        public int myget_money;

        public int myget_exp;

        private int addmyexp;

        public int allmoney;

        /// <summary>
        /// Drop money from the LoopSessionDropBean read when the fight is lost in the "100101"
        /// session.
        /// </summary>
        public int loopallmoney;

        public int allexp;

        public int allscore;

        public int allstar;

        private bool StatisticalScore_isback;

        private int endscore;

        private int onescore;

        private int scgo;

        public GameObject getScore;

        public GameObject getHp;

        public GameObject getTime;

        private bool myget_isback;

        public String sFightFriendID;

        public GameObject my_allscore;

        public GameObject back_bg;

        public GameObject fight_winXff;

        public GameObject cy_obj;

        /// <summary>
        /// Allows the periodic challenge bubble in Update. QQf sets it, and it is cleared when
        /// nobody ranks above or when playcy(0) shows the passed state.
        /// </summary>
        private bool cy_time_isback;

        /// <summary>
        /// Friend entry ranked directly above the player, or null when nobody is above or the
        /// player is not in the list.
        /// </summary>
        private Bean upBean;

        /// <summary>
        /// Set by QQr and cleared once the player's round passes the friend's round, so that bubble
        /// plays at most once.
        /// </summary>
        private bool loopcy_isback;

        public int myDiamond;

        public bool mylife_isback;

        /// <summary>
        /// Holds MCallSkillDo.pointinfo while the defeat screen is up; the revive path puts it
        /// back.
        /// </summary>
        private Hashtable mypointinfo;

        /// <summary>
        /// Start sets it to 0, and the defeat screen compares it with 3 to choose the revive or
        /// no-revive button sprite.
        /// </summary>
        public int life_endNum;

        public GameObject field;

        public GameObject icon;

        /// <summary>
        /// In endless sessions, starts as the saved OpiRound. Each new round sets it to iRoundNow +
        /// 2, the one-based number of the round being entered.
        /// </summary>
        public int loopsmnum;

        /// <summary>
        /// True only in endless sessions; it makes Update show the round-gap bubble instead of the
        /// score-gap bubble.
        /// </summary>
        private bool cy_Round_isback;

        /// <summary>
        /// Round reached by the friend above, read from their ranking entry.
        /// </summary>
        public int obj_Cy_Round;

        public float fireRate = 0.5f;

        public float nextFire = 1.0f;

        private int upscore = 1000;

        public String yx_sound = string.Empty;

        public String bg_sound = string.Empty;

        public String sTeamName = string.Empty;

        public String sSessionType = string.Empty;

        public String fight_Coefficient = string.Empty;

        /// <summary>
        /// Counts the periodic bubbles shown so far. Start resets it to 0, overriding the
        /// initializer, and it is the multiplier in the newiFightRound formula.
        /// </summary>
        public int cy_time = 1;

        private bool lifessss_isback = true;

        public bool life_isback = true;

        /// <summary>
        /// Candidate cards for a star-matched drop; picks are drawn from it with replacement.
        /// </summary>
        public List<Bean> allloopdropcard = new List<Bean>();

        /// <summary>
        /// Cards rolled as drops on defeat, cleared again on revive.
        /// </summary>
        public List<Bean> loopdropcard = new List<Bean>();

        public PropUserBean propUserBean;

        /// <summary>
        /// Boom prop count shown on numobj every frame. It comes from the PropUserBean's OpiNums,
        /// and receiveGold adds one.
        /// </summary>
        public int fightbuttonboomnum;

        /// <summary>
        /// Set together with fightbuttonboom_isback_M as opposite values: this one is true when
        /// booms are available.
        /// </summary>
        public bool fightbuttonboom_isback;

        public bool fightbuttonboom_isback_M;

        public GameObject fbb;

        public GameObject propOBJ;

        /// <summary>
        /// Button parameter "boomnum", used as the key into PropUserBeanManager.
        /// </summary>
        public String boomkey = String.Empty;

        public GameObject top_cjobj;

        /// <summary>
        /// True only in endless sessions; it allows the new-record banner.
        /// </summary>
        private bool top_cj_isabck;

        /// <summary>
        /// Armed at each new round and cleared once the banner plays, so the banner shows at most
        /// once per round.
        /// </summary>
        private bool top_againcj_isback;

        /// <summary>
        /// Player's best endless round (OpiMaxRound); passing it triggers the record banner.
        /// </summary>
        private int top_cj_num;

        public bool sb_isback;

        /// <summary>
        /// Friend's OpiScore; Update subtracts the player's bigallscore from it for the score-gap
        /// bubble.
        /// </summary>
        private int QQscor;

        public int playbuyboomnum;

        public int Diamond;

        /// <summary>
        /// Only receiveGold reads it: while it is set, the next gold update grants one boom.
        /// </summary>
        public bool jkboom_isback;

        public bool playmyboom_isback;

        public int boombuygold;

        private String QQname = string.Empty;

        public GameObject numobj;

        /// <summary>
        /// Adds iAdd to iGetMoney with no bounds check, so a negative iAdd lowers it.
        /// </summary>
        public void AddMoney(int iAdd)
        {
            iGetMoney += iAdd;
        }

        /// <summary>
        /// Update callback for UserBeanManager. When a boom purchase is pending it consumes the
        /// pending flag, adds one boom, refreshes Diamond from the user's OpiGold and starts the
        /// boom button animation. It then unregisters itself whether or not a purchase was pending,
        /// so each registration handles one update.
        /// </summary>
        public void receiveGold(object bean)
        {
            if (jkboom_isback)
            {
                playmyboom_isback = true;
                jkboom_isback = false;
                fightbuttonboomnum++;
                Diamond = (BeanManager.getManagerInstance("UserBeanManager").getBeanWithOutNet(GlobalGame.sUID) as UserBean).OpiGold;
                fightbuttonboom_isback_M = false;
                fightbuttonboom_isback = true;
                fightbuttonboom_istrue();
            }
            BeanManager.RemoveUpdateInfo("AssemblyCSharp.UserBeanManager", new updateInfo(receiveGold));
        }

        /// <summary>
        /// Unity calls this once before the first Update. Every later step depends on the beans and
        /// sibling components loaded here.
        /// </summary>
        private void Start()
        {
            userBean = (BeanManager.getManagerInstance("UserBeanManager").getBeanWithOutNet(GlobalGame.sUID) as UserBean);
            monsterFunction = gameObject.GetComponent<MonsterFunction>();
            cardFunction = gameObject.GetComponent<CardFunction>();
            propFunction = gameObject.GetComponent<PropFunction>();
            // Appending string.Empty turns the parameter into a string, and string concatenation
            // gives "" for a null value.
            sSmallSessionID = buttonPara.getPara("sSmallSessionID") + (string.Empty);
            smallSessionBean = (BeanManager.getManagerInstance("SmallSessionManager").getBeanWithOutNet(sSmallSessionID) as SmallSessionBean);
            // The big session is looked up through the small session's OpsBigSessionID, so
            // smallSessionBean must exist at this point.
            bigSessionBean = (BeanManager.getManagerInstance("BigSessionManager").getBeanWithOutNet(smallSessionBean.OpsBigSessionID) as BigSessionBean);
            // Endless sessions resume at the saved round: OpiRound 5 gives iRoundNow 4, which is
            // shown as round 5. A lookup failure is only logged, leaving the round fields at their
            // defaults.
            if (UserEndlessSessionBasic.getInstance().isEndLessSmallSession(sSmallSessionID))
            {
                try
                {
                    top_cj_isabck = true;
                    cy_Round_isback = true;
                    Bean temp = BeanManager.getManagerInstance(typeof(UserEndlessSessionManager)).getBeanWithOutNet(GlobalGame.sUID);
                    loopsmnum = (temp as UserEndlessSession).OpiRound;
                    top_cj_num = (temp as UserEndlessSession).OpiMaxRound;
                    iRoundNow = loopsmnum - 1;
                }
                catch (Exception ex)
                {
                    Debug.Log(ex.ToString());
                }
            }
            sSessionType = buttonPara.getPara("sSessionType") + (string.Empty);
            // The "bg" flag controls background music. "active" sessions get a different start
            // track than every other session type.
            if (!((bool)ParaMap.getPara("bg")))
            {
                GameObject.Find("ScenceMainCamera").GetComponent<AudioSource>().enabled = false;
            }
            else
            {
                GameObject.Find("ScenceMainCamera").GetComponent<AudioSource>().enabled = true;
                if (sSessionType.Equals("active"))
                {
                    // The prefab is created only to borrow its AudioClip and is destroyed straight
                    // after.
                    GameObject sound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/newsound/fight_sound_star_hd_s"));
                    GameObject.Find("ScenceMainCamera").GetComponent<AudioSource>().clip = sound.GetComponent<AudioSource>().clip;
                    Destroy(sound);
                    GameObject.Find("ScenceMainCamera").GetComponent<AudioSource>().Play();
                }
                else
                {
                    GameObject sound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/newsound/fight_sound_star_s"));
                    GameObject.Find("ScenceMainCamera").GetComponent<AudioSource>().clip = sound.GetComponent<AudioSource>().clip;
                    Destroy(sound);
                    GameObject.Find("ScenceMainCamera").GetComponent<AudioSource>().Play();
                }
            }
            // The "yx" flag turns effect sounds on or off, both on yd_Sound and in MyAudioSource.
            if (!((bool)ParaMap.getPara("yx")))
            {
                GameObject.Find("yd_Sound").GetComponent<AudioSource>().enabled = false;
                GameObject.Find("AudioSourceObj").GetComponent<MyAudioSource>().soundmanage_isback = false;
            }
            else
            {
                GameObject.Find("yd_Sound").GetComponent<AudioSource>().enabled = true;
                GameObject.Find("AudioSourceObj").GetComponent<MyAudioSource>().soundmanage_isback = true;
            }
            fight_Coefficient = smallSessionBean.OpsCoefficient;
            sBigSessionID = bigSessionBean.getKey();
            myget_money = smallSessionBean.OpiMoney;
            sTeamName = smallSessionBean.OpsName;
            myget_exp = smallSessionBean.OpiScore;
            // Endless sessions rank friends by round data and others by score data. A failure is
            // only logged, so no challenge target is set.
            try
            {
                if (UserEndlessSessionBasic.getInstance().isEndLessSmallSession(sSmallSessionID))
                {
                    QQr();
                }
                else
                {
                    QQf();
                }
            }
            catch (Exception ex)
            {
                Debug.LogWarning("~~~~~~~~~~~~~~~~" + ex);
            }
            myDiamond = (BeanManager.getManagerInstance("UserBeanManager").getBeanWithOutNet(GlobalGame.sUID) as UserBean).OpiGold;
            Diamond = myDiamond;
            // Players above level 1 skip the guide.
            if ((BeanManager.getManagerInstance("UserBeanManager").getBeanWithOutNet(GlobalGame.sUID) as UserBean).OpiLevel > 1)
            {
                GameObject.Find("fight_yd").GetComponent<ydManage>().yd_isback = false;
            }
            else
            {
                GameObject.Find("fight_yd").GetComponent<ydManage>().yd_isback = true;
            }
            // Either scene-skill bean may be null when the session names none.
            sceneskillbean = (BeanManager.getManagerInstance("SkillSysManager").getBeanWithOutNet(smallSessionBean.OpsSceneSkillID) as SkillSysBean);
            scenecallskillbean = (BeanManager.getManagerInstance("MonsterCallSkillDetailManager").getBeanWithOutNet(smallSessionBean.OpsSceneCallSkillID) as MonsterCallSkillDetialBean);
            getScore.GetComponent<fightscore>().fight_Coefficient = fight_Coefficient;
            getScore.GetComponent<fightscore>().smnum = sSmallSessionID;
            playmyboom_isback = false;
            sb_isback = true;
            cy_time = 0;
            life_isback = true;
            life_endNum = 0;
            mylife_isback = false;
            fightbuttonboom_isback = false;
            fightbuttonboom_isback_M = false;
            boomkey = buttonPara.getPara("boomnum") + (string.Empty);
            // The prop lookup happens only when "boomnum" is non-empty; otherwise
            // fightbuttonboomnum stays at its default of 0.
            if (!StringDeal.isNull(buttonPara.getPara("boomnum") + (string.Empty)))
            {
                Bean boomBean = BeanManager.getManagerInstance("PropUserBeanManager").getBeanWithOutNet(boomkey);
                if (boomBean != null)
                {
                    propUserBean = (boomBean as PropUserBean);
                    fightbuttonboomnum = propUserBean.OpiNums;
                }
            }
            Bean userSession = BeanManager.getManagerInstance("UserSessionManager").getBeanWithOutNet(GlobalGame.sUID);
            // OpsSmallSessionID is parsed as an integer, and int.Parse throws on non-numeric text.
            // Progress below 103 hides the boom button and the prop object.
            if (userSession != null && int.Parse((userSession as UserSession).OpsSmallSessionID) < 103)
            {
                fbb.SetActive(false);
                propOBJ.SetActive(false);
            }
            // Same boom-button arming that each new round repeats in Update.
            if (fightbuttonboomnum > 0)
            {
                fightbuttonboom_isback_M = false;
                fightbuttonboom_isback = true;
                fightbuttonboom_istrue();
            }
            else
            {
                fightbuttonboom_isback_M = true;
                fightbuttonboom_isback = false;
            }
        }

        /// <summary>
        /// Finds the player in QQFriendRoundManager's list sorted by OpiScore in descending order
        /// and targets the entry just above. For example, with [A 900, player 700, B 500] the
        /// player's index is 1, so upBean is A. Index 0 means either the player is first or the
        /// player was not found, and both are treated as having no one to chase.
        /// </summary>
        public void QQr()
        {
            loopcy_isback = true;
            Bean temp = BeanManager.getManagerInstance("QQFriendRoundManager").getBeanWithOutNet(GlobalGame.QQLoginTable["uid"] as String);
            List<Bean> list = BeanManager.getManagerInstance("QQFriendRoundManager").getListFromCollection("OpiScore", OrderType.Desc, null, null);
            int index = 0;
            if (temp != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (((QQFriendRoundBean)list[i]).opsFriendSub == ((QQFriendRoundBean)temp).opsFriendSub)
                    {
                        index = i;
                        break;
                    }
                }
            }
            if (index == 0)
            {
                loopcy_isback = false;
                getScore.GetComponent<fightscore>().cygo_isback = loopcy_isback;
                upBean = null;
            }
            else
            {
                upBean = list[index - 1];
            }
            if (upBean != null)
            {
                getScore.GetComponent<fightscore>().objscore = ((QQFriendRoundBean)upBean).OpiScore;
                obj_Cy_Round = ((QQFriendRoundBean)upBean).OpiRound;
                QQscor = ((QQFriendRoundBean)upBean).OpiScore;
                cy_obj.transform.FindChild("Panel").transform.FindChild("cy_name").gameObject.GetComponent<UILabel>().text = ((QQFriendRoundBean)upBean).opsName;
                QQname = ((QQFriendRoundBean)upBean).opsName;
                // LoadImage replaces the 50x50 placeholder with the image's own size.
                Texture2D texture2D = new Texture2D(50, 50);
                if (GlobalGame.QQSpriteTable.ContainsKey(upBean.getKey()))
                {
                    texture2D.LoadImage((byte[])GlobalGame.QQSpriteTable[upBean.getKey()]);
                    if (texture2D.width != 8 && texture2D.width != 0 && texture2D.height != 0)
                    {
                        Sprite sprite = Sprite.Create(texture2D, new Rect(0f, 0f, (float)texture2D.width, (float)texture2D.height), new Vector2(0.5f, 0.5f));
                        float scaleX = 50f;
                        float scaleY = 50f;
                        float scaleZ = 1f;
                        // Sprite.Create uses 100 pixels per unit by default, so a W-pixel image is
                        // W/100 units wide. Scaling by 50 * 100 / W always gives 50 units: a
                        // 200-pixel image gets scale 25.
                        cy_obj.transform.FindChild("myhead").localScale = new Vector3(scaleX * (100f / (float)texture2D.width), scaleY * (100f / (float)texture2D.height), scaleZ);
                        cy_obj.transform.FindChild("myhead").gameObject.GetComponent<SpriteRenderer>().sprite = sprite;
                    }
                }
            }
        }

        /// <summary>
        /// Same target search as QQr, but over QQFriendManager and QQFriendBean entries, and it
        /// sets cy_time_isback instead of loopcy_isback.
        /// </summary>
        public void QQf()
        {
            cy_time_isback = true;
            Bean temp = BeanManager.getManagerInstance("QQFriendManager").getBeanWithOutNet(GlobalGame.QQLoginTable["uid"] as String);
            List<Bean> list = BeanManager.getManagerInstance("QQFriendManager").getListFromCollection("OpiScore", OrderType.Desc, null, null);
            int index = 0;
            if (temp != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (((QQFriendBean)list[i]).opsFriendSub == ((QQFriendBean)temp).opsFriendSub)
                    {
                        index = i;
                        break;
                    }
                }
            }
            if (index == 0)
            {
                cy_time_isback = false;
                getScore.GetComponent<fightscore>().cygo_isback = cy_time_isback;
                upBean = null;
            }
            else
            {
                upBean = list[index - 1];
            }
            if (upBean != null)
            {
                getScore.GetComponent<fightscore>().objscore = ((QQFriendBean)upBean).OpiScore;
                obj_Cy_Round = ((QQFriendBean)upBean).OpiRound;
                QQscor = ((QQFriendBean)upBean).OpiScore;
                cy_obj.transform.FindChild("Panel").transform.FindChild("cy_name").gameObject.GetComponent<UILabel>().text = ((QQFriendBean)upBean).opsName;
                QQname = ((QQFriendBean)upBean).opsName;
                Texture2D texture2D = new Texture2D(50, 50);
                if (GlobalGame.QQSpriteTable.ContainsKey(upBean.getKey()))
                {
                    texture2D.LoadImage((byte[])GlobalGame.QQSpriteTable[upBean.getKey()]);
                    if (texture2D.width != 8 && texture2D.width != 0 && texture2D.height != 0)
                    {
                        Sprite sprite = Sprite.Create(texture2D, new Rect(0f, 0f, (float)texture2D.width, (float)texture2D.height), new Vector2(0.5f, 0.5f));
                        float scaleX = 50f;
                        float scaleY = 50f;
                        float scaleZ = 1f;
                        cy_obj.transform.FindChild("myhead").localScale = new Vector3(scaleX * (100f / (float)texture2D.width), scaleY * (100f / (float)texture2D.height), scaleZ);
                        cy_obj.transform.FindChild("myhead").gameObject.GetComponent<SpriteRenderer>().sprite = sprite;
                    }
                }
            }
        }

        /// <summary>
        /// Lazy: the first call makes the start turn the current turn.
        /// </summary>
        public FightTurnIMP getFightTurn()
        {
            if (FightTurn == null)
            {
                FightTurn = getStartTurn();
            }
            return FightTurn;
        }

        /// <summary>
        /// Caches the MyStick on "Joy"; every turn cycle begins and ends there.
        /// </summary>
        public FightTurnIMP getStartTurn()
        {
            if (StartTurn == null)
            {
                StartTurn = GameObject.Find("Joy").GetComponent<MyStick>();
            }
            return StartTurn;
        }

        /// <summary>
        /// Moves the turn to whatever fightIMP names next. When that is the start turn again, one
        /// full cycle is done and the counters for bubbles and scene skills advance.
        /// </summary>
        public void changeFightTurnToNext(FightTurnIMP fightIMP)
        {
            FightTurn = fightIMP.getNextTurn();
            if (FightTurn == getStartTurn())
            {
                iFightRound++;
                scenenumgo++;
                newiFightRound = iFightRound - 6 * cy_time;
                // This is the scenenumgo turns minus the turns already used by earlier scene-skill
                // fires. For example, with OpiSkillRound 3, sceneskillnum 2 and scenenumgo 10, the
                // result is 4, which is above 3, so Update fires another skill. A session with no
                // scene skill has no count to keep.
                if (sceneskillbean != null)
                {
                    sceneincident = scenenumgo - (sceneskillbean as SkillSysBean).OpiSkillRound * sceneskillnum;
                }
            }
        }

        public void aa()
        {
        }

        public void unplaycy()
        {
            cy_obj.animation.Play("untop_cy");
        }

        /// <summary>
        /// Shows the challenge bubble with score as the gap. A gap of 0 switches to the "top_gx"
        /// sprite, hides the label and the number, and clears cy_time_isback, so no more periodic
        /// bubbles follow. A negative gap is shown as a negative number.
        /// </summary>
        public void playcy(int score)
        {
            if (score == 0)
            {
                cy_obj.GetComponent<tk2dSprite>().SetSprite("top_gx");
                (cy_obj.transform.FindChild("Panel").transform.FindChild("Label")).gameObject.SetActive(false);
                (cy_obj.transform.FindChild("cy_score")).renderer.enabled = false;
                cy_time_isback = false;
            }
            cy_obj.transform.FindChild("cy_score").GetComponent<tk2dTextMesh>().text = score.ToString();
            cy_obj.transform.FindChild("cy_score").GetComponent<tk2dTextMesh>().Commit();
            cy_obj.animation.Play("top_cy");
            // A single delayed call, so the bubble hides after 3 seconds.
            Invoke("unplaycy", 3f);
        }

        void FixedUpdate()
        {
        }

        public void setSkillCanDofalse()
        {
        }

        /// <summary>
        /// Pressing Escape with no "pop2" under "button" opens the pause popup. Naming the new
        /// object "pop2" makes later presses skip this block while it exists.
        /// </summary>
        void OnGUI()
        {
            if (Event.current != null && Event.current.keyCode == KeyCode.Escape && GameObject.Find("button").transform.FindChild("pop2") == null)
            {
                GameObject buttonRoot = GameObject.Find("button").gameObject;
                // Destroys every child of the button root, but only when the root itself carries
                // ontouch.
                for (int i = 0; i < buttonRoot.transform.childCount; i++)
                {
                    if (buttonRoot.GetComponent<ontouch>() != null)
                    {
                        Destroy(buttonRoot.transform.GetChild(i).gameObject);
                    }
                }
                GameObject pausePopup = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/pop2"));
                pausePopup.name = "pop2";
                pausePopup.transform.parent = GameObject.Find("button").transform;
                pausePopup.transform.localPosition = new Vector3(0f, 0f, -1f);
                pausePopup.transform.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// Runs every frame. The blocks below are independent and are checked in this order, except
        /// that the win branch returns before anything else in the frame.
        /// </summary>
        void Update()
        {
            numobj.GetComponent<tk2dTextMesh>().text = fightbuttonboomnum + (string.Empty);
            numobj.GetComponent<tk2dTextMesh>().Commit();
            // Endless target passed: the player's round index has gone beyond the friend's round,
            // so the "passed" bubble shows once.
            if (iRoundNow > obj_Cy_Round && loopcy_isback)
            {
                loopcy_isback = false;
                playcy(0);
            }
            // New endless record: the round number is written to the banner and its animation
            // plays once for this round.
            if (top_cj_isabck && iRoundNow > top_cj_num && top_againcj_isback)
            {
                top_againcj_isback = false;
                top_cjobj.transform.FindChild("cj_Label").GetComponent<tk2dTextMesh>().text = iRoundNow + (string.Empty);
                top_cjobj.transform.FindChild("cj_Label").GetComponent<tk2dTextMesh>().Commit();
                top_cjobj.animation.Play();
            }
            // Score-gap bubble for normal sessions, about every six turn cycles. For example, a
            // friend score of 1200 against a bigallscore of 900 shows 300.
            if (cy_time_isback && !cy_Round_isback && newiFightRound > 5)
            {
                newiFightRound = 0;
                cy_time++;
                int score = QQscor - getScore.GetComponent<fightscore>().bigallscore;
                playcy(score);
            }
            // Round-gap bubble for endless sessions, for example friend round 12 minus iRoundNow 9
            // shows 3.
            if (cy_time_isback && cy_Round_isback && newiFightRound > 5)
            {
                newiFightRound = 0;
                cy_time++;
                int roundGap = obj_Cy_Round - iRoundNow;
                playcy(roundGap);
            }
            // sceneincident is zeroed here, but changeFightTurnToNext recomputes it on the next
            // cycle, so only a fire, which raises sceneskillnum, pushes it back under the
            // threshold.
            if (sceneskillbean != null && sceneincident > (sceneskillbean as SkillSysBean).OpiSkillRound)
            {
                sceneincident = 0;
                // The skill fires only when the one-based round number lies in [OpsPara1,
                // OpsPara2] inclusive. With Para1 2, Para2 4 and iRoundNow 1, round 2 qualifies.
                if (int.Parse((sceneskillbean as SkillSysBean).OpsPara1) <= iRoundNow + 1 && iRoundNow + 1 <= int.Parse((sceneskillbean as SkillSysBean).OpsPara2))
                {
                    sceneskillnum++;
                    AsyncSkillFightOver afo = delegate
                    {
                        setSkillCanDofalse();
                    };
                    TempData<object> tempData = new TempData<object>(true);
                    StartCoroutine(SkillSysBasic.getInstance().SkillFight("m_call", this, "fire", (scenecallskillbean as MonsterCallSkillDetialBean).getKey(), (sceneskillbean as SkillSysBean).getKey(), "1", afo, tempData));
                }
            }
            // Defeat: runs when CardFunction reports the player's death. sb_isback is cleared here
            // and is only set true in Start, so this class builds the defeat screen at most once
            // per scene load.
            if (cardFunction.mydel_isback && sb_isback)
            {
                if (UserEndlessSessionBasic.getInstance().isEndLessSmallSession(sSmallSessionID))
                {
                    GameObject log = GameObject.Find("log");
                    GameObject time1 = GameObject.Find("time1");
                    GameObject time2 = GameObject.Find("time2");
                    log.transform.FindChild("top").renderer.enabled = true;
                    log.transform.FindChild("top").GetComponent<tk2dSprite>().SetSprite("10");
                    log.transform.FindChild("top").transform.localPosition = new Vector3(0f, 0f, 0f);
                    // One-digit and two-digit round numbers get different positions, and two
                    // digits are also shrunk to 0.7.
                    if (iRoundNow + 1 < 10)
                    {
                        time1.transform.localPosition = new Vector3(200f, -18f, -0.5f);
                    }
                    else
                    {
                        time1.transform.localPosition = new Vector3(180f, -18f, -0.5f);
                        time1.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
                        time2.transform.localPosition = new Vector3(215f, -18f, -0.5f);
                        time2.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
                    }
                }
                cardFunction.mydel_isback = false;
                sb_isback = false;
                back_bg.SetActive(true);
                getTime.GetComponent<FightTime>().TimeStop(false);
                GameObject.Find("ScenceMainCamera").GetComponent<AudioSource>().enabled = false;
                GameObject.Find("Joy").GetComponent<MyStick>().bollendover = false;
                GameObject endSound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/fightend_s"));
                MySoundManage.PlayAudioClip(endSound.GetComponent<AudioSource>().clip, new Vector3(0f, 0f, 0f), 1f);
                Destroy(endSound);
                // The instance names set here ("fight_end_anim", "button_fail") are what the
                // revive path looks up and destroys.
                GameObject failAnim = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/other_fight_fail"));
                failAnim.name = "fight_end_anim";
                failAnim.transform.parent = GameObject.Find("fight_win").transform;
                failAnim.transform.localPosition = new Vector3(0f, 0f, 280f);
                failAnim.GetComponent<tk2dSpriteAnimator>().Play();
                GameObject buttonFail = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/other_button"));
                buttonFail.name = "button_fail";
                buttonFail.transform.parent = GameObject.Find("button").transform;
                buttonFail.transform.localPosition = new Vector3(0f, 0f, 0.1f);
                // Fewer than 3 recorded ends shows the revive button; otherwise the disabled
                // variant.
                if (life_endNum < 3)
                {
                    buttonFail.transform.FindChild("button_other").GetComponent<tk2dSprite>().SetSprite("button_fh");
                }
                else
                {
                    buttonFail.transform.FindChild("button_other").GetComponent<tk2dSprite>().SetSprite("button_unfh");
                }
                buttonFail.transform.FindChild("button_other").gameObject.name = "button_life";
                buttonFail.transform.FindChild("button_qd").gameObject.name = "button_fail";
                // Moves pointinfo aside while the defeat screen is up; revive puts it back.
                mypointinfo = MCallSkillDo.pointinfo;
                MCallSkillDo.pointinfo = null;
                // Only the session keyed "100101" rolls loop drops. The drop record is keyed by
                // the monster session at iRoundNow + 1.
                if (smallSessionBean.getKey().Equals("100101"))
                {
                    Bean temp = BeanManager.getManagerInstance("LoopSessionDropManager").getBeanWithOutNet(monsterFunction.loopSmBean[iRoundNow + 1].getKey());
                    if (temp != null)
                    {
                        loopallmoney = (temp as LoopSessionDropBean).OpiDropMoney;
                        allexp = myget_exp;
                        // OpsSpecialID "0" builds a pool from every card whose OpiStar matches
                        // OpiCardStar and whose numeric OpsCardID is below 10000. OpiDrawCardNum
                        // picks are then drawn from it, and the same card can be drawn more than
                        // once.
                        if ((temp as LoopSessionDropBean).OpsSpecialID.Equals("0"))
                        {
                            List<Bean> list = (BeanManager.getManagerInstance("CardSysManager") as CardSysManager).getListFromCollection("OpsCardID", OrderType.Desc, null, null);
                            for (int i = 0; i < list.Count; i++)
                            {
                                if ((list[i] as CardSysBean).OpiStar == (temp as LoopSessionDropBean).OpiCardStar && int.Parse((list[i] as CardSysBean).OpsCardID) < 10000)
                                {
                                    allloopdropcard.Add(list[i]);
                                }
                            }
                            for (int j = 0; j < (temp as LoopSessionDropBean).OpiDrawCardNum; j++)
                            {
                                int index = Random.Range(0, allloopdropcard.Count);
                                loopdropcard.Add(allloopdropcard[index]);
                            }
                        }
                        else
                        {
                            // A special drop list: IDs, probabilities and counts are parallel
                            // '|'-separated lists in the CardDropLevelBean.
                            Bean dropLevelBean = BeanManager.getManagerInstance("CardDropLevelManager").getBeanWithOutNet((temp as LoopSessionDropBean).OpsSpecialID);
                            Bean dropCardBean = BeanManager.getManagerInstance("CardSysManager").getBean((dropLevelBean as CardDropLevelBean).OpiDropPropsID + string.Empty);
                            string[] propIDs = (dropLevelBean as CardDropLevelBean).OpiDropPropsID.Split(new char[]
					{
						'|'
					});
                            string[] probabilities = (dropLevelBean as CardDropLevelBean).OpsDropProbability.Split(new char[]
					{
						'|'
					});
                            string[] dropNums = (dropLevelBean as CardDropLevelBean).OpiDropNum.Split(new char[]
					{
						'|'
					});
                            Bean sessionScoreBean = (BeanManager.getManagerInstance("SessionScoreManager") as SessionScoreManager).getBean(smallSessionBean.OpsBigSessionID, sSmallSessionID);
                            // With no score record or zero fight times, every probability becomes
                            // "1", so every roll succeeds on a first clear.
                            if (sessionScoreBean == null || (sessionScoreBean as SessionScoreBean).OpiFightTimes == 0)
                            {
                                for (int k = 0; k < probabilities.Length; k++)
                                {
                                    probabilities[k] = "1";
                                }
                            }
                            // Roll values run from 0.001 to 0.999 because the integer Random.Range
                            // excludes 1000. With more IDs than probabilities, dropNums[0] draws
                            // each pick a random ID and keep it when the roll is at most
                            // probabilities[0]; for example, 0.25 against "0.3" is kept.
                            if (propIDs.Length > probabilities.Length)
                            {
                                for (int l = 0; l < int.Parse(dropNums[0]); l++)
                                {
                                    int propIndex = Random.Range(0, propIDs.Length);
                                    CardSysBean cardSysBean = (BeanManager.getManagerInstance("CardSysManager").getBean(propIDs[propIndex]) as CardSysBean);
                                    float roll = Random.Range(1, 1000) * 0.001f;
                                    if (roll <= float.Parse(probabilities[0]))
                                    {
                                        loopdropcard.Add(cardSysBean);
                                    }
                                }
                            }
                            else
                            {
                                // Otherwise each ID m gets dropNums[m] rolls against its own
                                // probabilities[m].
                                for (int m = 0; m < propIDs.Length; m++)
                                {
                                    CardSysBean cardSysBean = (BeanManager.getManagerInstance("CardSysManager").getBean(propIDs[m]) as CardSysBean);
                                    for (int n = 0; n < int.Parse(dropNums[m]); n++)
                                    {
                                        float roll = Random.Range(1, 1000) * 0.001f;
                                        if (roll <= float.Parse(probabilities[m]))
                                        {
                                            loopdropcard.Add(cardSysBean);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Outside the loop-drop session, the defeat rewards are the session exp and
                    // the money the monsters gave.
                    allexp = myget_exp;
                    allmoney = monsterFunction.money;
                }
            }
            // Revive: undoes the defeat screen. It restores pointinfo and music (when "bg"
            // allows), drops the rolled cards, destroys the objects the defeat block named,
            // resumes the timer and refills HP.
            if (mylife_isback)
            {
                if (UserEndlessSessionBasic.getInstance().isEndLessSmallSession(sSmallSessionID))
                {
                    GameObject log = GameObject.Find("log");
                    GameObject time1 = GameObject.Find("time1");
                    GameObject time2 = GameObject.Find("time2");
                    log.transform.FindChild("top").renderer.enabled = false;
                    log.transform.FindChild("top").transform.localPosition = Vector3.zero;
                    if (iRoundNow + 1 < 10)
                    {
                        time1.transform.localPosition = new Vector3(500f, -20f, -0.5f);
                    }
                    else
                    {
                        time1.transform.localPosition = new Vector3(500f, -20f, -0.5f);
                        time2.transform.localPosition = new Vector3(500f, -20f, -0.5f);
                    }
                }
                MCallSkillDo.pointinfo = mypointinfo;
                if ((bool)ParaMap.getPara("bg"))
                {
                    GameObject.Find("ScenceMainCamera").GetComponent<AudioSource>().enabled = true;
                }
                lifessss_isback = false;
                cardFunction.mydel_isback = false;
                loopdropcard.Clear();
                mylife_isback = false;
                back_bg.SetActive(false);
                getTime.GetComponent<FightTime>().TimeStop(true);
                GameObject.Find("Joy").GetComponent<MyStick>().bollendover = false;
                GameObject endAnim = GameObject.Find("fight_win").gameObject.transform.FindChild("fight_end_anim").gameObject;
                Destroy(endAnim);
                GameObject buttonFail = GameObject.Find("button").gameObject.transform.FindChild("button_fail").gameObject;
                Destroy(buttonFail);
                // HP is zeroed first, then setMyHP rebuilds it from oidiMyBlood.
                cardFunction.iMyBlood = 0f;
                cardFunction.setMyHP(1f, 1, (int)cardFunction.oidiMyBlood);
            }
            // Monsters are all gone. isLastRound is not only a test: in the first round index of a
            // normal session it also swaps the music to the end track.
            if (monsterFunction.isOver())
            {
                // Win: freezes input and the timer, plays the sounds, and starts the result chain
                // at star_anim after 1 s. allmoney is session money plus monster money, for
                // example 100 + 35 = 135. The return skips the next-round branch.
                if (isLastRound())
                {
                    back_bg.SetActive(true);
                    getTime.GetComponent<FightTime>().TimeStop(false);
                    GameObject.Find("Joy").GetComponent<MyStick>().bollendover = false;
                    fight_winXff.SetActive(true);
                    GameObject.Find("ScenceMainCamera").GetComponent<AudioSource>().enabled = false;
                    GameObject xxSound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/sound_xx"));
                    MySoundManage.PlayAudioClip(xxSound.GetComponent<AudioSource>().clip, new Vector3(0f, 0f, 0f), 1f);
                    Destroy(xxSound);
                    GameObject clapSound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/sound_clap_s"));
                    MySoundManage.PlayAudioClip(clapSound.GetComponent<AudioSource>().clip, new Vector3(0f, 0f, 0f), 1f);
                    Destroy(clapSound);
                    Invoke("star_anim", 1f);
                    MCallSkillDo.pointinfo = null;
                    myget_money = myget_money + monsterFunction.money;
                    allexp = myget_exp;
                    allmoney = myget_money;
                    monsterFunction.listMonsterObj.Clear();
                    return;
                }
                // Next round starts only once BollFighter reports bollzero_isback.
                if (GameObject.Find("Sphere").GetComponent<BollFighter>().bollzero_isback)
                {
                    top_againcj_isback = true;
                    if (fightbuttonboomnum > 0)
                    {
                        fightbuttonboom_isback_M = false;
                        fightbuttonboom_isback = true;
                        fightbuttonboom_istrue();
                    }
                    else
                    {
                        fightbuttonboom_isback_M = true;
                        fightbuttonboom_isback = false;
                        fightbuttonboom_istrue();
                    }
                    // Set before isRound(1), so iRoundNow + 2 equals the new iRoundNow + 1, the
                    // round being entered.
                    loopsmnum = iRoundNow + 2;
                    scenenumgo = 0;
                    sceneskillnum = 0;
                    monsterFunction.listMonsterObj.Clear();
                    GameObject.Find("Joy").GetComponent<MyStick>().drawmonsterover = false;
                    monsterFunction.diemonster = 0;
                    MCallSkillDo.pointinfo = null;
                    isRound(1);
                    GameObject boss = GameObject.Find("boss");
                    // Destroy is deferred to the end of the frame, so childCount stays stable
                    // while these loops destroy children. Only the first child of each boss slot
                    // is removed.
                    for (int i = 0; i < boss.transform.childCount; i++)
                    {
                        if ((boss.transform.GetChild(i)).gameObject.transform.childCount != 0)
                        {
                            GameObject slot = (boss.transform.GetChild(i)).gameObject;
                            Destroy((slot.transform.GetChild(0)).gameObject);
                        }
                    }
                    GameObject cardSkill = GameObject.Find("cardskill");
                    for (int j = 0; j < cardSkill.transform.childCount; j++)
                    {
                        GameObject skillEffect = (cardSkill.transform.GetChild(j)).gameObject;
                        Destroy(skillEffect);
                    }
                    GameObject mainCamera = GameObject.Find("ScenceMainCamera");
                    for (int k = 0; k < mainCamera.transform.childCount; k++)
                    {
                        if (mainCamera.transform.GetChild(k).name.Equals("DropObj"))
                        {
                            Destroy(mainCamera.transform.GetChild(k).gameObject);
                        }
                    }
                    // When the round-heal prop is active, weektime heals 2 s into the new round.
                    if (propFunction.RoundReplyUpIsBack())
                    {
                        Invoke("weektime", 2f);
                    }
                    // Receives the already-advanced round index.
                    monsterFunction.drawbefore(iRoundNow);
                }
            }
        }

        /// <summary>
        /// Plays the week-card animation and sets HP to oidiMyBlood scaled by GetRoundReplyUp, cut
        /// down to an integer; a product of 100.8 gives 100.
        /// </summary>
        public void weektime()
        {
            GameObject.Find("weekcard").animation.Play("prop_weekcard_go");
            cardFunction.setMyHP(1f, 1, (int)(cardFunction.oidiMyBlood * propFunction.GetRoundReplyUp()));
        }

        /// <summary>
        /// one_anim, two_anim and three_anim chain to each other at 1 s steps. The win path in
        /// Update skips them and invokes star_anim directly.
        /// </summary>
        public void one_anim()
        {
            firght_win_anim(1);
            Invoke("two_anim", 1f);
        }

        public void two_anim()
        {
            firght_win_anim(2);
            Invoke("three_anim", 1f);
        }

        public void three_anim()
        {
            firght_win_anim(3);
            Invoke("star_anim", 1f);
        }

        public void star_anim()
        {
            firght_win_anim(4);
        }

        /// <summary>
        /// Animates the boom button only while it is active in the hierarchy, so a button hidden by
        /// Start stays still.
        /// </summary>
        public void fightbuttonboom_istrue()
        {
            if (fbb.activeInHierarchy)
            {
                fbb.GetComponent<tk2dSpriteAnimator>().Play();
            }
        }

        /// <summary>
        /// When the button is inactive nothing happens, not even clearing fightbuttonboom_isback.
        /// </summary>
        public void fightbuttonboom_isfales()
        {
            if (fbb.activeInHierarchy)
            {
                fightbuttonboom_isback = false;
                fbb.GetComponent<tk2dSpriteAnimator>().Stop();
                fbb.GetComponent<tk2dSprite>().SetSprite("dark");
            }
        }

        /// <summary>
        /// Step 1 plays the score animation and steps 2 and 3 do nothing. Step 4 shows the final
        /// score from fightendscore, spawns the win animation and light, and calls win_anim_end 2 s
        /// later.
        /// </summary>
        public void firght_win_anim(int i)
        {
            switch (i)
            {
                case 1:
                    my_allscore.animation.Play("allscore");
                    return;
                case 2:
                    return;
                case 3:
                    return;
                case 4:
                    getScore.GetComponent<fightscore>().i = getScore.GetComponent<fightscore>().allscore;
                    my_allscore.SetActive(true);
                    bounds = getScore.GetComponent<fightscore>().fightendscore;
                    my_allscore.GetComponent<tk2dTextMesh>().text = bounds + (string.Empty);
                    my_allscore.GetComponent<tk2dTextMesh>().Commit();
                    GameObject endAnim = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/other_fight_win"));
                    endAnim.name = "fight_end_anim";
                    endAnim.transform.parent = GameObject.Find("fight_win").transform;
                    endAnim.transform.localPosition = new Vector3(0f, -1f, 200f);
                    endAnim.GetComponent<tk2dSpriteAnimator>().Play();
                    GameObject bigLight = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/skill_big_light"));
                    bigLight.name = "skill_big_light";
                    bigLight.transform.parent = GameObject.Find("fight_win").transform;
                    bigLight.transform.localPosition = new Vector3(0f, -3f, 240f);
                    Invoke("win_anim_end", 2f);
                    return;
                default:
                    return;
            }
        }

        public void star_anim_end(Animated animated)
        {
        }

        /// <summary>
        /// The time cast applies before the multiply. allscore 5000, nextFire 62.7 and blood 80.4
        /// give 5000 - 620 + 800 = 5180.
        /// </summary>
        public void one_anim_end(Animated animated)
        {
            onescore = getScore.GetComponent<fightscore>().allscore - (int)getTime.GetComponent<FightTime>().nextFire * 10 + (int)(cardFunction.iMyBlood) * 10;
            StatisticalScore_isback = true;
        }

        public void two_anim_end(Animated animated)
        {
        }

        public void three_anim_end(Animated animated)
        {
        }

        /// <summary>
        /// Stars come from the HP ratio (mysl) and the elapsed time (nextFire). At least 0.7 and at
        /// most 90 gives 3; at least 0.5 and at most 150 gives 2; below 0.5 and over 150 gives 1.
        /// For example, 0.6 with 100 fails the first test and passes the second, giving 2. Mixes
        /// such as 0.8 with 200 match no branch, so star keeps its value and no star animation
        /// plays, while the end buttons below are still created.
        /// </summary>
        public void win_anim_end()
        {
            if (getHp.GetComponent<Slider_manage>().mysl >= 0.7f && getTime.GetComponent<FightTime>().nextFire <= 90f)
            {
                star = 3;
                GameObject starAnim = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/other_three_star"));
                starAnim.name = "fight_star_anim";
                starAnim.transform.parent = GameObject.Find("fight_win").transform;
                starAnim.transform.localPosition = new Vector3(0f, 0f, -44f);
                starAnim.GetComponent<tk2dSpriteAnimator>().Play();
                GameObject starSound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/threestarsound_s"));
                MySoundManage.PlayAudioClip(starSound.GetComponent<AudioSource>().clip, new Vector3(0f, 0f, 0f), 1f);
                Destroy(starSound);
                GameObject.Find("fight_end_anim").animation.Play("trophyanim3");
            }
            else
            {
                if (getHp.GetComponent<Slider_manage>().mysl >= 0.5f && getTime.GetComponent<FightTime>().nextFire <= 150f)
                {
                    star = 2;
                    GameObject starAnim = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/other_two_star"));
                    starAnim.name = "fight_star_anim";
                    starAnim.transform.parent = GameObject.Find("fight_win").transform;
                    starAnim.transform.localPosition = new Vector3(0f, 0f, -44f);
                    starAnim.GetComponent<tk2dSpriteAnimator>().Play();
                    GameObject starSound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/twostarsound_s"));
                    MySoundManage.PlayAudioClip(starSound.GetComponent<AudioSource>().clip, new Vector3(0f, 0f, 0f), 1f);
                    Destroy(starSound);
                    GameObject.Find("fight_end_anim").animation.Play("trophyanim2");
                }
                else
                {
                    if (getHp.GetComponent<Slider_manage>().mysl < 0.5f && getTime.GetComponent<FightTime>().nextFire > 150f)
                    {
                        star = 1;
                        GameObject starAnim = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/other_one_star"));
                        starAnim.name = "fight_star_anim";
                        starAnim.transform.parent = GameObject.Find("fight_win").transform;
                        starAnim.transform.localPosition = new Vector3(0f, 0f, -44f);
                        starAnim.GetComponent<tk2dSpriteAnimator>().Play();
                        GameObject starSound = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/fightSound/onestarsound_s"));
                        MySoundManage.PlayAudioClip(starSound.GetComponent<AudioSource>().clip, new Vector3(0f, 0f, 0f), 1f);
                        Destroy(starSound);
                        GameObject.Find("fight_end_anim").animation.Play("trophyanim");
                    }
                }
            }
            // Reuses the defeat button prefab and name, with its children renamed to "button_xy"
            // and "button_win".
            GameObject endButtons = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/newfightanim/other_button"));
            endButtons.name = "button_fail";
            endButtons.transform.parent = GameObject.Find("button").transform;
            endButtons.transform.localPosition = new Vector3(0f, 0f, 0.1f);
            endButtons.transform.FindChild("button_other").GetComponent<tk2dSprite>().SetSprite("button_xy");
            endButtons.transform.FindChild("button_other").gameObject.name = "button_xy";
            endButtons.transform.FindChild("button_qd").gameObject.name = "button_win";
        }

        public void endfight_win(Animated animated)
        {
        }

        public void endfight_fail(Animated animated)
        {
        }

        private bool isFinishedRound()
        {
            if (GameObject.Find("boss").GetComponentsInChildren<FightMonster>() == null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the round just finished is the session's last one: OpiAllRound 3 means
        /// iRoundNow 2. While iRoundNow is 1 in a normal session with music on, each call also
        /// restarts the end track.
        /// </summary>
        public bool isLastRound()
        {
            if (iRoundNow == 1 && !UserEndlessSessionBasic.getInstance().isEndLessSmallSession(sSmallSessionID) && GameObject.Find("ScenceMainCamera").GetComponent<AudioSource>().enabled)
            {
                GameObject.Find("ScenceMainCamera").GetComponent<AudioSource>().Pause();
                GameObject endMusic = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/newsound/fight_sound_end_s"));
                GameObject.Find("ScenceMainCamera").GetComponent<AudioSource>().clip = endMusic.GetComponent<AudioSource>().clip;
                Destroy(endMusic);
                GameObject.Find("ScenceMainCamera").GetComponent<AudioSource>().Play();
            }
            if (iRoundNow + 1 == smallSessionBean.OpiAllRound)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Advances the round and mirrors it into fightscore.iround so the score display follows.
        /// </summary>
        public void isRound(int i)
        {
            iRoundNow += i;
            getScore.GetComponent<fightscore>().iround = iRoundNow;
        }

        /// <summary>
        /// Reference comparison with the current turn; the first call also sets the current turn to
        /// the start turn through getFightTurn.
        /// </summary>
        public bool isTurn(FightTurnIMP myself)
        {
            FightTurnIMP fightTurn = getFightTurn();
            if (myself == fightTurn)
            {
                return true;
            }
            return false;
        }

        private void DealResult()
        {
        }

        private void enterNextRound()
        {
        }

        private void endFight()
        {
        }
    }
}
