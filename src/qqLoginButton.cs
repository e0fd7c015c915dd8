/*
 * Runs the automatic login and its follow-up. Once the status passes database creation and the
 * grandparent's FirstScript allows login, Update calls LoginDo once; after that, a click retries
 * only while no login is running and none has succeeded. LoginDo either builds test credentials
 * and sends the request at once, or calls Tencent.TencentOAuth, passing saved credentials when
 * they exist. A key=value string then goes into setuid or messgae, which fill
 * GlobalGame.QQLoginTable, and messgae also saves the credentials to PlayerPrefs and sends the
 * request. dealIOData and dosthActive then start the resource download and push the shared
 * LoadingResSlider target forward.
 */
using System;
using SQLite4Unity3d;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace AssemblyCSharp
{

    public class QQLoginButton : SendServerEventProcess
    {
        /** 网页路径 */
        public GameObject browser = null;

        /** 完成注册的显示部分*/
        public GameObject[] registActive;
        public UILabel registTips;
        public bool movego = false;
        /// <summary>
        /// canDownRes, isStartDown and isDownAllRes are static, so they outlast this object;
        /// ReLoginBtn resets all three.
        /// </summary>
        public static bool canDownRes = false;
        public static bool isStartDown;
        public static bool isDownAllRes;
        public bool isRegedit;
        public GameObject startanima;
        public GameObject lastloginarea;
        public GameObject downloadnewclient;
        public bool isUseUniqueIdentifier;
        //自动登陆所需字端
        public LoadingResSlider loadingResSlider;

        /// <summary>
        /// Set when Update triggers the first login and never cleared here, so the automatic login
        /// runs only once per instance.
        /// </summary>
        private bool isAutoLogin;
        public FirstScript firstScript;
        public bool isLogining;
        public bool isLoginSuccess;
        public GameObject DownResTips;

        private string sGameObjName = string.Empty;
        public string sLogicName = string.Empty;
        //QQ账号登陆获得信息------------- 
        // 玩家Openid，根据用户的QQ账号生成的唯一标识，不能更改
        string uid = string.Empty;
        string sUserName = string.Empty;
        //调用OpenApi API所需的登录流程中返回的票据
        string sSessionKey = string.Empty;
        //session的过期时间
        string expires_in = string.Empty;
        string pay_token = string.Empty;
        string pf = string.Empty;
        string pfKey = string.Empty;
        public void Start()
        {
            movego = false;
            // Needs a FirstScript on the grandparent transform, because Update reads its canLogin.
            firstScript = transform.parent.parent.GetComponent<FirstScript>();
            base.Start();
            sGameObjName = gameObject.name;
            // Forces the OAuth path at start, whatever the inspector value was.
            isUseUniqueIdentifier = false;
        }

        private void OnMouseDown()
        {
        }
        public override void MyOnClick()
        {
            // Retry guard: a click only works after the automatic attempt has started, and only
            // when that attempt has ended without success.
            if (isAutoLogin && !isLogining && !isLoginSuccess)
            {
                isLogining = true;
                LoginDo();
            }
        }
        public void LoginDo()
        {
            DownResTips.SetActive(false);
 
            // Test path with no OAuth: the device identifier becomes the uid and the sid is fixed.
            // The nickname gets a random suffix from 0 to 999, because the int overload excludes
            // the maximum.
            if (isUseUniqueIdentifier)
            {
                uid = SystemInfo.deviceUniqueIdentifier;
                sSessionKey = "test";
                Hashtable _QQLoginTable = new Hashtable();
                _QQLoginTable.Add("uid", uid);
                _QQLoginTable.Add("sid", sSessionKey);
                _QQLoginTable.Add("nickname", "test"+UnityEngine.Random.RandomRange(0,1000));
                GlobalGame.QQLoginTable = _QQLoginTable;
                sUserName = _QQLoginTable["nickname"] + string.Empty;
                unLockWindow(sLogicName);

                SendServerDele sendDele = new SendServerDele(sendToServer);
                sendDele.BeginInvoke(null, null);
                setUnActiveObj();
                setActiveObj();
            }
            else
            {
                string sNeedLoginData = string.Empty;
                // Saved credentials are reused only while isReLogin is false. After it is set,
                // null is passed and no saved values are handed on.
                if (!GlobalGame.isReLogin && PlayerPrefs.HasKey("uid"))
                {
                    uid = PlayerPrefs.GetString("uid");

                    sSessionKey = PlayerPrefs.GetString("sSessionKey");
                    expires_in = PlayerPrefs.GetString("expires_in");

                    pay_token = PlayerPrefs.GetString("pay_token");
                    pfKey = PlayerPrefs.GetString("pfKey");
                    pf = PlayerPrefs.GetString("pf");
                    sNeedLoginData = "uid=" + uid + "&amp;sSessionKey=" + sSessionKey
                            + "&amp;expires_in=" + expires_in + "&amp;pay_token=" + pay_token
                            + "&amp;pfKey=" + pfKey + "&amp;pf=" + pf;

                }
                else
                {
                    sNeedLoginData = null;
                }

                // The OAuth call receives a two-slot array: null first, then the saved login
                // string or null.
                object[] tccc = { null, sNeedLoginData };
                Tencent.TencentInit();
                Tencent.TencentOAuth(tccc);
            }

        }
        public void Update()
        {
            base.Update();
            if (isAutoLogin)
            {
                return;
            }
            // Game_Status is compared numerically, so any status beyond Game_Status_CreateDB
            // passes.
            if (GlobalGame.Game_Status > GlobalGame.Game_Status_CreateDB && firstScript.canLogin)
            {
                isLogining = true;
                isAutoLogin = true;
                LoginDo();
            }
        }
        public void setuid(string sidinfo)
        {
            // An empty result only shows the browser object, when one is assigned.
            if (StringDeal.isNull(sidinfo))
            {
                if (browser != null)
                {
                    browser.SetActive(true);

                }
            }
            else
            {
                // Parses pairs separated by '&' into the shared table, so "uid=42&sid=ab" sets uid
                // to "42" and sid to "ab". Pieces without '=' are skipped, later duplicates
                // overwrite earlier ones, and keys and values are trimmed. Only the text between
                // the first and second '=' is kept as the value.
                string[] _infoArray = sidinfo.Split('&');
                if (GlobalGame.QQLoginTable == null)
                {
                    // Existing entries are kept and overwritten key by key, not cleared.
                    GlobalGame.QQLoginTable = new Hashtable();
                }
                for (int i = 0; i < _infoArray.Length; i++)
                {
                    string _singerKey = _infoArray[i];
                    if (_singerKey.IndexOf("=") >= 0)
                    {
                        string[] _keyValue = _singerKey.Split('=');
                        GlobalGame.QQLoginTable[_keyValue[0].Trim()] = _keyValue[1].Trim();
                    }
                }

                uid = GlobalGame.QQLoginTable["uid"]+string.Empty;
                sSessionKey = GlobalGame.QQLoginTable["sid"] + string.Empty;
            }
        }
        /// <summary>
        /// Uses the same parsing as setuid, then completes the login: it stores the credentials,
        /// copies the payment fields and phone info, and sends the request.
        /// </summary>
        public void messgae(string sidinfo)
        {

            string[] _infoArray = sidinfo.Split('&');
            if (GlobalGame.QQLoginTable == null)
            {
                GlobalGame.QQLoginTable = new Hashtable();
            }

            for (int i = 0; i < _infoArray.Length; i++)
            {
                string _singerKey = _infoArray[i];
                if (_singerKey.IndexOf("=") >= 0)
                {
                    string[] _keyValue = _singerKey.Split('=');
                    GlobalGame.QQLoginTable[_keyValue[0].Trim()] = _keyValue[1].Trim();
                }
            }
            uid = GlobalGame.QQLoginTable["uid"] + string.Empty;
            sSessionKey = GlobalGame.QQLoginTable["sid"] + string.Empty;
            expires_in = GlobalGame.QQLoginTable["expires_in"] + string.Empty;
            // Without a uid the attempt ends here and both flags are cleared, so a click can
            // retry.
            if (StringDeal.isNull(uid))
            {
                isLogining = false;
                isLoginSuccess = false;
                return;
            }
            if (!StringDeal.isNull(uid))
            {
                // Saved so a later LoginDo with isReLogin false can pass them to the OAuth call.
                // Setting isReLogin stops LoginDo from reusing them while it stays true.
                PlayerPrefs.SetString("uid", uid);
                PlayerPrefs.SetString("sSessionKey", sSessionKey);
                PlayerPrefs.SetString("expires_in", expires_in);

                PlayerPrefs.SetString("pay_token", GlobalGame.QQLoginTable["pay_token"]+string.Empty);
                PlayerPrefs.SetString("pfKey", GlobalGame.QQLoginTable["pfKey"] + string.Empty);
                PlayerPrefs.SetString("pf", GlobalGame.QQLoginTable["pf"] + string.Empty);

                GlobalGame.isReLogin = true;
            }
            
            GlobalGame.pay_token = GlobalGame.QQLoginTable["pay_token"] + string.Empty;
            GlobalGame.pfKey = GlobalGame.QQLoginTable["pfKey"] + string.Empty;
            GlobalGame.pf = GlobalGame.QQLoginTable["pf"] + string.Empty;


            // buttonPara is inherited; it is created here if absent so the phone info entries can
            // be added to it.
            if (buttonPara==null)
            {
                buttonPara=new ButtonPara();
            }
            if (GlobalGame.PhoneInfoTable != null)
            {
                foreach (object key in GlobalGame.PhoneInfoTable.Keys)
                {
                    string sKey = key + string.Empty;
                    string sKeyValue = (GlobalGame.PhoneInfoTable[sKey] + string.Empty);
                    // Every phone info entry becomes a request parameter under its own key, and
                    // each is logged.
                    buttonPara.setPara(sKey, sKeyValue);
                    Debug.LogWarning("key" + sKey + "keyvalue" + sKeyValue);
                }

            }

            sUserName = GlobalGame.QQLoginTable["nickname"] + string.Empty;

            // The request goes out on a background delegate, and the configured objects are
            // toggled straight away without waiting for the reply.
            unLockWindow(sLogicName);

            SendServerDele sendDele = new SendServerDele(sendToServer);
            sendDele.BeginInvoke(null, null);
            setUnActiveObj();
            setActiveObj();
        }
        public override IOData getIOData()
        {
            return new IOData(50, sLogicName, null)
            {
                sourceType = IOSourcetype.sourceType_NET,
                dataType = IODataType.dataType_Logic
            };
        }

        bool isReturnOK = false;
        private bool isshowregist = false;
        public override void dealIOData(ButtonPara buttonPara, IOData iodata)
        {
            IOData _iodata = (IOData)iodata;
            ServerLogicReturn returnInServer = (ServerLogicReturn)_iodata.getO();
            if (returnInServer != null)
            {
                if ("success".Equals(returnInServer.getsResult()))
                {
                    string sUID = iodata.getbuttonPara().getPara("sUID") + string.Empty;
                    string sIsNeedRegedit =iodata.getbuttonPara().getPara("isNeedRegedit") + string.Empty;
                    // A reply asking for registration sets isshowregist and leaves isLogining
                    // true, so clicks stay blocked.
                    if ("true".Equals(sIsNeedRegedit))
                    {
                        isshowregist = true;
                    }
                    else
                    {
                        isLogining = false;
                        isLoginSuccess = true;
                        // Success adds 0.06 to the slider target. dosthActive adds 0.14 and
                        // setALLResLoading another 0.14, making 0.34 in all from this class.
                        loadingResSlider.OpiProcess += 0.06f;
                        isReturnOK = true;


                    }
                }

                else
                {
                    // Clearing isLogining on failure reopens the click retry.
                    isLogining = false;
                    string sResult = iodata.getbuttonPara().getPara("returnInfo") + string.Empty;
                    if (StringDeal.isNull(sResult))
                    {
                        ActiveGameObject = null;
                        UnActiveGameObject = null;
                        Debug.LogError("Error:login excute fail");
                    }
                    else
                    {

                        isshowregist = true;
                        registTips.text = sResult;
                        ActiveGameObject = null;
                        UnActiveGameObject = null;
                    }
                }
            }

            else
            {
                ActiveGameObject = null;
                UnActiveGameObject = null;
                isLogining = false;
                Debug.LogError("Error:login ServerLogicReturn is null");
            }


        }

        /// <summary>
        /// Sets the status to Login and stores the server user ID globally.
        /// </summary>
        private void setGlobalInfo(string sUID)
        {
            GlobalGame.Game_Status = GlobalGame.Game_Status_Login;
            GlobalGame.sUID = sUID;

        }

        /// <summary>
        /// Hands LoginIMP and the name DosthBeforeLogin to T.excuteAllIMPMethod, and turns any
        /// exception into false.
        /// </summary>
        private bool DoLogin()
        {
            try
            {
                Type t = typeof(LoginIMP);
                T.excuteAllIMPMethod(t, "DosthBeforeLogin", null, null, null);
            }
            catch (Exception e)
            {
                e.ToString();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same body as DoLogin.
        /// </summary>
        private bool DoLoginTEST()
        {
            try
            {
                Type t = typeof(LoginIMP);
                T.excuteAllIMPMethod(t, "DosthBeforeLogin", null, null, null);
            }
            catch (Exception e)
            {
                e.ToString();
                return false;
            }
            return true;
        }


        /// <summary>
        /// Needs a ScenceManager object in the scene. setALLResLoading is passed as the callback
        /// for when all scenes are prepared.
        /// </summary>
        public void loadAllRes()
        {
            ScenceManager scenceManager = GameObject.Find("ScenceManager").GetComponent<ScenceManager>();

            scenceManager.PrePareAllScence(new PerPareNextOver(setALLResLoading));
        }
        public void setALLResLoading()
        {
            // Signals GlobalGame.isPrePareAllRes, then raises the slider target by 0.14 if a
            // slider is assigned.
            GlobalGame.isPrePareAllRes.Set();
            if(loadingResSlider!=null)
            {
                loadingResSlider.OpiProcess += 0.14f;
            }
        }

        /// <summary>
        /// Waits one frame, then toggles the configured objects.
        /// </summary>
        private IEnumerator AfterLoginTEST()
        {
            yield return null;
            setUnActiveObj();
            setActiveObj();
        }




        public override void dosthActive()
        {
            if (isReturnOK)
            {
                // The static isStartDown flag decides whether a DownRes coroutine is started with
                // the slider.
                if (!isStartDown)
                {
                    StartCoroutine(ResBeanBasic.getInstance().DownRes(loadingResSlider));
                }

                // Chooses what the slider reveals once its shown progress reaches 100%:
                // lastloginarea when there are no notices, the gonggao object otherwise. Both are
                // found under ScenceMainCamera/Anchor.
                int iNotice=BeanManager.getManagerInstance("NoticeManager").size();
                if(iNotice<=0)
                {
                    loadingResSlider.active = GameObject.Find("ScenceMainCamera").transform.FindChild("Anchor").FindChild("lastloginarea").gameObject;
                }
                else
                {
                    loadingResSlider.active = GameObject.Find("ScenceMainCamera").transform.FindChild("Anchor").FindChild("gonggao").gameObject;
                }
               

                loadingResSlider.OpiProcess += 0.14f;
            }
           
            else if (isshowregist)
            {
                registActive[0].transform.position = Vector3.zero;
                // Copies the uid into the first parameter of the QQLoginButton on the btn-qd
                // object.
                GameObject.Find("btn-qd").GetComponent<QQLoginButton>().ParaValue[0] = uid;
            }
            else
            {

                setUnActiveObj();
                setActiveObj();
            }

        }
        /// <summary>
        /// Fits an AsyncCallback signature and only sets the status to Game.
        /// </summary>
        public void AfterLogin(IAsyncResult ar)
        {
            GlobalGame.Game_Status = GlobalGame.Game_Status_Game;//所有资源下载完成，可以进入游戏，设置进入游戏的标示

        }

      

    }
}
