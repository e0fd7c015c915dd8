/*
 * Logs into one server area. On click it shows the configured loading objects, reopens the main
 * socket to the area's address and sends the logic request asynchronously. dealIOData handles the
 * reply: a registration case only finishes the slider, and a login case records the UID, runs
 * DoLogin, sets the game status and queues the next scene on the ScenceManager. When a
 * LoadingSlider is present it advances by 0.5, then 0.3, then 0.2 through setMyLoading. SliderOver
 * then shows role selection if no user bean exists, or starts the scene change. Every failure path
 * clears ActiveGameObject and UnActiveGameObject.
 */
namespace AssemblyCSharp
{
    using System;
    using System.Net.Sockets;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class Areabutton : SendServerEventProcess
    {
        public static bool canDownRes = false;
        public GameObject enterpanel;
        /// <summary>
        /// True only when the first active object is named "Loding" and carries a LoadingSlider;
        /// every slider update is guarded by this flag.
        /// </summary>
        private bool isHasLoading;
        public bool isRegedit;
        private bool isReturnOK;
        /// <summary>
        /// Set when a failed reply carries returnInfo text, which is then shown in registTips.
        /// </summary>
        private bool isshowregist;
        private LoadingSlider loadingSlider;
        public bool movego;
        public GameObject[] registActive;
        public UILabel registTips;
        public GameObject Rolesel;
        private ScenceManager scenceManagerinstance;
        /// <summary>
        /// Key into AreaBeanManager, filled in by AreaListPage or InitLastLoginPanel before the
        /// button is clicked.
        /// </summary>
        public string sAreaKey = string.Empty;
        public string sLogicName = string.Empty;
        public GameObject startanima;

        public override void dealIOData(ButtonPara buttonPara, IOData iodata)
        {
            IOData data = iodata;
            // The reply object is cast to ServerLogicReturn; when it is null, an error is logged
            // and the login goes no further.
            ServerLogicReturn logicReturn = (ServerLogicReturn) data.getO();
            if (logicReturn != null)
            {
                if ("success".Equals(logicReturn.getsResult()))
                {
                    // A missing parameter that comes back null becomes an empty string through the
                    // concatenation, so only the exact string "true" takes the registration
                    // branch.
                    string sUID = data.getbuttonPara().getPara("sUID") + string.Empty;
                    string sNeedRegedit = data.getbuttonPara().getPara("isNeedRegedit") + string.Empty;
                    if ("true".Equals(sNeedRegedit))
                    {
                        if (this.isHasLoading)
                        {
                            // Registration case: the slider jumps straight to 1, and no scene is
                            // queued.
                            this.loadingSlider.OpiProcess = 1f;
                        }
                        this.isReturnOK = true;
                    }
                    else
                    {
                        if (this.isHasLoading)
                        {
                            this.loadingSlider.OpiProcess += 0.5f;
                        }
                        // Runs before DoLogin, so the status is Login and the UID is set while the
                        // LoginIMP loaders run.
                        this.setGlobalInfo(sUID);
                        if (!this.DoLogin())
                        {
                            // A loader failure stops here, before AfterLogin, so the status stays
                            // at Login and no scene is queued.
                            this.ActiveGameObject = null;
                            this.UnActiveGameObject = null;
                            Debug.LogError("Error:login data load fail");
                            return;
                        }
                        if (this.isHasLoading)
                        {
                            this.loadingSlider.OpiProcess += 0.3f;
                        }
                        // Passed null because AfterLogin ignores its IAsyncResult and only sets
                        // the status to Game.
                        this.AfterLogin(null);
                        this.scenceManagerinstance.OpsLoadScenceName = this.LoadScenceName;
                        this.isReturnOK = true;
                        // setMyLoading adds the last 0.2 of progress once the ScenceManager
                        // invokes this preset.
                        this.scenceManagerinstance.PresetMyLoading = new PerPareNextOver(this.setMyLoading);
                        this.scenceManagerinstance.isNeedStartPrePare = true;
                    }
                }
                else
                {
                    string tips = data.getbuttonPara().getPara("returnInfo") + string.Empty;
                    // Empty returnInfo is treated as an execution error and only logged; non-empty
                    // text goes to the player through registTips.
                    if (StringDeal.isNull(tips))
                    {
                        this.ActiveGameObject = null;
                        this.UnActiveGameObject = null;
                        Debug.LogError("Error:login excute fail");
                    }
                    else
                    {
                        this.isshowregist = true;
                        this.registTips.text = tips;
                        this.ActiveGameObject = null;
                        this.UnActiveGameObject = null;
                    }
                }
            }
            else
            {
                this.ActiveGameObject = null;
                this.UnActiveGameObject = null;
                Debug.LogError("Error:login ServerLogicReturn is null");
            }
        }

        /// <summary>
        /// Runs DosthBeforeLogin on every LoginIMP implementer, for example to load card tables.
        /// Any exception returns false, and the login then stops.
        /// </summary>
        private bool DoLogin()
        {
            try
            {
                Type t = typeof(LoginIMP);
                T.excuteAllIMPMethod(t, "DosthBeforeLogin", null, null, null);
            }
            catch (Exception exception)
            {
                exception.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Request 50 carries sLogicName and is marked as a network logic call.
        /// </summary>
        public override IOData getIOData() =>
            new IOData(50, this.sLogicName, null) 
            { 
                sourceType = IOSourcetype.sourceType_NET, 
                dataType = IODataType.dataType_Logic 
            };

        public override void MyOnClick()
        {
            // The loading slider is looked up between hiding and showing the configured objects.
            this.setUnActiveObj();
            // Only the first active object is checked, and only by the exact name "Loding".
            if ((this.ActiveGameObject != null) && ((this.ActiveGameObject.Length > 0) && this.ActiveGameObject[0].gameObject.name.Equals("Loding")))
            {
                this.loadingSlider = this.ActiveGameObject[0].GetComponent<LoadingSlider>();
                if (this.loadingSlider != null)
                {
                    this.isHasLoading = true;
                    this.loadingSlider.OpsLabel = "正在加载游戏资源";
                    // SliderOver becomes the slider's finish callback, so the scene change waits
                    // until the bar completes.
                    this.loadingSlider.setSliderOver(new SliderOver(this.SliderOver));
                }
            }
            this.setActiveObj();
            // Read from the local collection without a network call; an unknown key only logs, and
            // nothing is sent.
            Bean bean = BeanManager.getManagerInstance(typeof(AreaBeanManager)).getBeanWithOutNet(this.sAreaKey);
            if (bean != null)
            {
                AreaBean areaBean = (AreaBean) bean;
                // The area's address is written into the global NetConf before "mainsocket" is
                // closed and reopened, so later connections made from NetConf also reach this
                // area.
                NetConf.sIp = areaBean.opsServerLinkIP;
                NetConf.iPort = areaBean.opiLinkPort;
                NetManager.getInstance().closeSocket("mainsocket");
                MsgProcess.getInstance().setExeOutConnection(NetManager.getInstance().startNewSocket("mainsocket", NetConf.sIp, NetConf.iPort));
                // Responses arriving on the new connection are routed to the cache manager's
                // receive handler.
                MsgProcess.getInstance().MainExeResponse = new MsgProcess.ProcessResponse(CacheManager.getInstance().RecceiveDataHandler);
                this.unLockWindow(this.sLogicName);
                SendServerDele dele = new SendServerDele(this.sendToServer);
                // BeginInvoke runs sendToServer asynchronously, so MyOnClick returns before the
                // request goes out.
                dele.BeginInvoke(null, null);
            }
            else
            {
                Debug.Log("areaBean is null , sAreaKey = " + this.sAreaKey);
            }
        }

        public void AfterLogin(IAsyncResult ar)
        {
            GlobalGame.Game_Status = GlobalGame.Game_Status_Game;
        }

        public void setMyLoading()
        {
            if (this.isHasLoading)
            {
                this.loadingSlider.OpiProcess += 0.2f;
            }
        }

        private void setGlobalInfo(string sUID)
        {
            GlobalGame.Game_Status = GlobalGame.Game_Status_Login;
            GlobalGame.sUID = sUID;
        }

        public void SliderOver()
        {
            // An empty UserBeanManager leads to role selection; otherwise the scene resources are
            // reset and the scene named by LoadScenceName is loaded.
            int iUserCount = BeanManager.getManagerInstance(typeof(UserBeanManager)).size();
            if (iUserCount <= 0)
            {
                if (this.loadingSlider != null)
                {
                    this.loadingSlider.gameObject.SetActive(false);
                }
                if (this.startanima != null)
                {
                    this.Rolesel.SetActive(true);
                    this.enterpanel.SetActive(false);
                }
            }
            else
            {
                this.scenceManager.ReSetMyScenceRes();
                this.scenceManager.loginChangeSenceOrder(this, this.LoadScenceName);
            }
        }

        public void Start()
        {
            this.movego = false;
            base.Start();
            this.scenceManager = GameObject.Find("ScenceManager").GetComponent<ScenceManager>();
        }

        /// <summary>
        /// Finds "ScenceManager" by name when no instance is cached. dealIOData reads the backing
        /// field directly, so it relies on Start or this getter having filled it.
        /// </summary>
        private ScenceManager scenceManager
        {
            get
            {
                if (this.scenceManagerinstance == null)
                {
                    this.scenceManagerinstance = GameObject.Find("ScenceManager").GetComponent<ScenceManager>();
                }
                return this.scenceManagerinstance;
            }
            set => 
                this.scenceManagerinstance = value;
        }
    }
}
