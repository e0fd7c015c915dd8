/*
 * Registers a new role. Start copies the uid, nickname and sid from GlobalGame.QQLoginTable into
 * the request parameters. A click locks the window and sends the RegeditLogic|Regedit request on a
 * background delegate. A success reply sets isSuccess, after which dosthActive sets the scene
 * manager's loading fractions, logo and target scene and starts the change.
 */
using System;
using UnityEngine;
using SQLite4Unity3d;

namespace AssemblyCSharp
{
    public class RegeditRole : SendServerEventProcess
    {

        private ScenceManager scenceManagerinstance;
        private ScenceManager scenceManager
        {
            get
            {
                // The ScenceManager is looked up by name on first use and cached, so an object
                // with that name must exist in the scene.
                if (scenceManagerinstance == null)
                {
                    scenceManagerinstance = GameObject.Find("ScenceManager").GetComponent<ScenceManager>();
                }
                return scenceManagerinstance;
            }
            set
            {
                scenceManagerinstance = value;
            }
        }

        public string sLogicName = string.Empty;
        public bool isSuccess = false;

        // Use this for initialization
        public void Start()
        {
            base.Start();
            // QQLoginTable must be set before Start, and ParaValue needs at least seven slots. A
            // missing key gives an empty string, because the Hashtable returns null and null plus
            // string.Empty is empty.
            ParaValue[1] = GlobalGame.QQLoginTable["uid"] + string.Empty;
            ParaValue[2] = GlobalGame.QQLoginTable["nickname"] + string.Empty;
            ParaValue[6] = GlobalGame.QQLoginTable["sid"] + string.Empty;
            // Overrides any value set in the inspector.
            sLogicName = "RegeditLogic|Regedit";
            scenceManager = GameObject.Find("ScenceManager").GetComponent<ScenceManager>();
        }
        public override void MyOnClick()
        {
            bool isSucess = LockWindow(sLogicName);
            if (isSucess)
            {
                SendServerDele sendDele = new SendServerDele(sendToServer);
                sendDele.BeginInvoke(null, null);
            }
        }

        public override IOData getIOData()
        {
            return new IOData(50, sLogicName, null)
            {
                sourceType = IOSourcetype.sourceType_NET,
                dataType = IODataType.dataType_Logic
            };
        }
        public override void dealIOData(ButtonPara buttonPara, IOData iodata)
        {

            IOData _iodata = (IOData)iodata;
            ServerLogicReturn returnInServer = (ServerLogicReturn)_iodata.getO();
            if (returnInServer != null)
            {
                if ("success".Equals(returnInServer.getsResult()))
                {
                    // isSuccess is never reset here, so once it is set, any later dosthActive call
                    // starts a scene change again.
                    isSuccess = true;
                }
            }
        }

        public override void dosthActive()
        {
            if (isSuccess)
            {
                // The three loading fractions sum to 1.0 (0.4 + 0.4 + 0.2).
                scenceManager.fActiveAndDestroybit = 0.4f;
                scenceManager.fPrePareNextbit = 0.4f;
                scenceManager.fStartbit = 0.2f;
                scenceManager.otherLogicOnEnterLoading = "regedit";
                scenceManager.sLogoName = "badge_spain01";
                scenceManager.sAltasName = "icon_1";
                scenceManager.OpsLoadScenceName = LoadScenceName;
                scenceManager.ChangeSence(this);
            }

        }
        public void setMyLoading()
        {
            // Starts the change with whatever settings the scene manager already has, without the
            // values dosthActive sets.
            scenceManager.ChangeSence(this);
        }

    }
}
