/*
 * Drives a login button that identifies the player by device ID. Start stores that ID as the uid
 * in GlobalGame.QQLoginTable, and a click locks the window and sends the login request on a
 * background delegate. The server reply arrives in dealIOData, which may flag that registration is
 * needed or report an error. Otherwise it records the user, waits on the resource download handle,
 * calls DoLogin and marks the game as started. dosthActive then changes scene, moves the
 * registration object or toggles the configured objects, depending on which flags dealIOData set.
 */
using System;
using SQLite4Unity3d;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace AssemblyCSharp
{
    public class LoginButton : SendServerEventProcess
    {
        public GameObject[] registActive;
        public UILabel registTips;
        public bool movego = false;
        /// <summary>
        /// Static and shared by every instance. It is set true when login succeeds and cleared
        /// again on the next Update.
        /// </summary>
        public static bool canDownRes = false;
        private string sGameObjName = string.Empty;
        public string sLogicName = string.Empty;
        string uid = string.Empty;
        string sUserName = string.Empty;
        public void Start()
        {
            movego = false;
            
            // The device identifier read here is used as the uid in the login table.
            uid =SystemInfo.deviceUniqueIdentifier;
            // This replaces the whole global table, so any earlier keys such as a nickname or sid
            // are gone.
            Hashtable _QQLoginTable = new Hashtable();
            _QQLoginTable.Add("uid", uid);
            GlobalGame.QQLoginTable = _QQLoginTable;
            base.Start();
            sGameObjName = gameObject.name;
        }

        private void OnMouseDown()
        {

        }
        public override  void MyOnClick()
        {
            // Clicks are ignored while the status is still at database creation.
            if (GlobalGame.Game_Status == GlobalGame.Game_Status_CreateDB)
            {
                return;
            } 
            GameObject registInput = GameObject.Find("registInput");
            if (registInput != null)
            {
                // Takes the typed name from the Label child of the registInput object when that
                // object exists; otherwise sUserName keeps its last value.
                sUserName = registInput.transform.FindChild("Label").GetComponent<UILabel>().text;

            }
            // The request is sent only if the window lock for this logic name was taken.
            // BeginInvoke runs sendToServer off the calling thread with no callback, and its
            // result is not kept.
            bool isSucess = LockWindow(sLogicName);
            if (isSucess)
            {
                SendServerDele sendDele = new SendServerDele(sendToServer);
                sendDele.BeginInvoke(null, null);
            }
        }

        public void Update()
        {
            // Clearing here means canDownRes stays true for about one frame after a successful
            // login.
            if (canDownRes)
            {
                canDownRes = false;
            }
            base.Update();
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
                    // Appending string.Empty turns a null parameter into an empty string, so a
                    // missing isNeedRegedit counts as not "true".
                    string sUID = iodata.getbuttonPara().getPara("sUID") + string.Empty;
                    string sIsNeedRegedit =iodata.getbuttonPara().getPara("isNeedRegedit") + string.Empty;
                    if ("true".Equals(sIsNeedRegedit))
                    {
                        isshowregist = true;
                    }
                    else
                    {
                        setGlobalInfo(sUID);
                        canDownRes = true;
                        // This blocks the replying thread until GlobalGame.isDownLoadRes is
                        // signalled, so DoLogin only runs after that.
                        GlobalGame.isDownLoadRes.WaitOne();//下载轮询是手机客户端的每一帧，所以只能在checkConnection中加锁
                        // If DoLogin fails, the status stays at Login and the objects to toggle
                        // are cleared.
                        if (DoLogin())
                        {
                            AfterLogin(null);
                            isReturnOK = true;
                        }
                        else
                        {
                            ActiveGameObject = null;
                            UnActiveGameObject = null;
                            Debug.LogError("Error:login data load fail");
                        }
                    }
                }

                else
                {
                    // A failure that carries a returnInfo message shows it in registTips and takes
                    // the registration path; without one the failure is only logged.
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
                Debug.LogError("Error:login ServerLogicReturn is null");
            }


        }

        private void setGlobalInfo(string sUID)
        {
            GlobalGame.Game_Status = GlobalGame.Game_Status_Login;
            GlobalGame.sUID = sUID;

        }

        /// <summary>
        /// Hands LoginIMP and the name DosthBeforeLogin to T.excuteAllIMPMethod. Any exception is
        /// turned into false and otherwise discarded.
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
            // A reply only leads to a visible change once the status is Game; before that, the
            // inherited isDealSLRData flag is set instead.
            if (GlobalGame.Game_Status == GlobalGame.Game_Status_Game)
            {
                if (isReturnOK)
                {
                    ChangeSence();

                }
                else if (isshowregist)
                {
                    // registActive must hold at least one object here.
                    registActive[0].transform.position = Vector3.zero;
                }
                else
                {
                    setUnActiveObj();
                    setActiveObj();
                }

            }
            else
            {


                isDealSLRData = true;

            }
        }
        /// <summary>
        /// The signature fits an AsyncCallback, but dealIOData calls it directly with null.
        /// </summary>
        public void AfterLogin(IAsyncResult ar)
        {
            GlobalGame.Game_Status = GlobalGame.Game_Status_Game;//所有资源下载完成，可以进入游戏，设置进入游戏的标示

        }

      

    }
}
