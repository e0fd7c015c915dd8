/*
 * Logs the player out and back to the qqenternew scene. A click resets the global status, the wait
 * handles and QQLoginButton's static flags. It takes the loading screen's logo from the current
 * session when one is cached, starts the scene change, and then clears the stored memory and
 * global data.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class ReLoginBtn : MyButtonBasicProcess
    {
        private string sChangeScence = "qqenternew";

        void Start()
        {
            base.Start();
        }
        public override void MyOnClick()
        {
            base.MyOnClick();
            LoadScenceName = sChangeScence;
            GlobalGame.Game_Status = GlobalGame.Game_Status_NOLogin;
            // isReLogin makes QQLoginButton.LoginDo skip the saved PlayerPrefs credentials and
            // pass null to the OAuth call.
            GlobalGame.isReLogin = true;
            // Each wait handle is reset to unsignalled before the next login begins.
            GlobalGame.isDownLoadConf.Reset();
            GlobalGame.FirstConnectLogicOver.Reset();
            GlobalGame.isDownLoadDB.Reset();
            GlobalGame.isStart.Reset();
            GlobalGame.isDownLoadRes.Reset();

            GlobalGame.isPrePareAllRes.Reset();
            GlobalGame.ReleaseLockWindow.Reset();
            GlobalGame.isLoadFirstScence.Reset();
            // Clearing these lets the next login start the resource download again.
            QQLoginButton.isStartDown = false;
            QQLoginButton.isDownAllRes = false;
            QQLoginButton.canDownRes = false;
            QQFriendManager.QQSprite = null;
            ScenceManager active = GameObject.Find("ScenceManager").GetComponent<ScenceManager>();
            // The two loading fractions sum to 1.0.
            active.fActiveAndDestroybit = 0.5f;
            active.fPrePareNextbit = 0.5f;
            UserSessionManager _UserSessionManager =(UserSessionManager)BeanManager.getManagerInstance(typeof(UserSessionManager));
           
            // The session is looked up in cached data only; without a cached session the scene
            // manager keeps its current logo and atlas.
            Bean sessionBean=_UserSessionManager.getBeanWithOutNet(GlobalGame.sUID);
            if (sessionBean!=null)
            {
                UserSession userSession = (UserSession)sessionBean;
                SmallSessionManager _SmallSessionManager =(SmallSessionManager)BeanManager.getManagerInstance(typeof(SmallSessionManager));
                SmallSessionBean smallSessionBean=(SmallSessionBean)_SmallSessionManager.getBeanWithOutNet(userSession.OpsSmallSessionID);
                active.sLogoName = smallSessionBean.OpsAtlas;
                // The atlas name is built from the big session ID, so ID 3 gives icon_3.
                active.sAltasName = "icon_"+smallSessionBean.OpsBigSessionID;
            }
            active.OpsLoadScenceName = LoadScenceName;
            // The scene change starts before the memory data and globals are cleared below.
            active.ChangeSence(this);

            //重新登陆的时候清楚掉之前登陆账号存在的信息
            UserMemoryManager.removeAllMemData();
            GlobalGame.ReSetData();
        }
    }
}
