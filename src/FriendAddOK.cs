/*
 * Confirm button for adding a friend. It prepares parameters and the page to show in the same way
 * as the decline button. On click, it sends a FriendLogic|addFriend request whose last parameter,
 * sTUID, carries GlobalGame.fightfriend.opsFriendID. dosthbeforeenter must run before MyOnClick,
 * because MyOnClick writes into the last slot of the arrays allocated there. The send runs through
 * a delegate's BeginInvoke; getIOData describes it as a network logic call, and dealIOData only
 * logs a result other than "success". Exit clears the YDBeanManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
    public class FriendAddOK : SendServerEventProcess
    {
        public GameObject[] lastSesObjects;
        private string sBigSessionID = string.Empty;
        private string sSessionType = string.Empty;
        public string key = string.Empty;

        public FriendAddOK()
        {
        }

        public override string dosthbeforeenter()
        {
            if (buttonPara != null)
            {
                sBigSessionID = buttonPara.getPara("sBigSessionID") + string.Empty;
                sSessionType = buttonPara.getPara("sSessionType") + string.Empty;
                Hashtable paraTable = buttonPara.getParaTable();
                int count = paraTable.Count;
                // Two slots past the button parameters, of which only the last is written, in
                // MyOnClick. For example, 2 parameters fill indices 0 and 1, index 2 stays null,
                // and index 3 receives sTUID.
                sParaKey = new string[count + 2];
                ParaValue = new string[count + 2];
                IEnumerator enumerator = paraTable.Keys.GetEnumerator();
                int iIndex = 0;
                while (enumerator.MoveNext())
                {
                    string sKey = enumerator.Current + string.Empty;
                    string sValue = paraTable[sKey] + string.Empty;
                    sParaKey[iIndex] = sKey;
                    ParaValue[iIndex] = sValue;
                    iIndex++;
                }
                // A copy of lastSesObjects, so the write below leaves the inspector array as it is.
                ActiveGameObject = (GameObject[])lastSesObjects.Clone();
                // Same start-page search as the decline button: the first child of YDobj named by
                // a stored bean's OpsYDStartpage replaces the last slot of the cloned array.
                if (ProcessManager.YDobj != null)
                {
                    if (BeanManager.getManagerInstance(typeof(YDBeanManager)).size() > 0)
                    {
                        YDBeanManager yDBeanManager = (YDBeanManager)BeanManager.getManagerInstance(typeof(YDBeanManager));
                        string sYDKey = string.Empty;
                        bool bFound = false;
                        IEnumerator keyEnumerator = yDBeanManager.keys().GetEnumerator();
                        while (keyEnumerator.MoveNext())
                        {
                            sYDKey = keyEnumerator.Current + string.Empty;
                            if (!StringDeal.isNull(sYDKey))
                            {
                                YDBean yDBean = (YDBean)yDBeanManager.getBeanWithOutNet(sYDKey);
                                string opsYDStartpage = yDBean.OpsYDStartpage;
                                Transform startPage = ProcessManager.YDobj.transform.FindChild(opsYDStartpage);
                                if (startPage != null)
                                {
                                    ActiveGameObject[ActiveGameObject.Length - 1] = startPage.gameObject;
                                    bFound = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Clears every YDBean so the next entry does not reuse start pages from this one.
        /// </summary>
        public override void dosthbeforeexit()
        {
            YDBeanManager yDBeanManager = (YDBeanManager)BeanManager.getManagerInstance(typeof(YDBeanManager));
            yDBeanManager.Clear();
        }

        /// <summary>
        /// Deactivates first and then activates, using the arrays prepared on entry.
        /// </summary>
        public override void dosthActive()
        {
            setUnActiveObj();
            setActiveObj();
        }

        //发送服务器请求的重载方法
        public override void MyOnClick()
        {
            // The key must be set before LockWindow and before the send, because getIOData builds
            // the request from this field.
            this.key = "FriendLogic|addFriend";
            // Nothing is sent unless LockWindow accepts the key.
            if (LockWindow(key))
            {
                string opsFriendID = GlobalGame.fightfriend.opsFriendID;
                // Overwrites the fixed last slot on each click, so repeated clicks never grow the
                // arrays; the friend ID is read at click time.
                sParaKey[sParaKey.Length - 1] = "sTUID";
                ParaValue[ParaValue.Length - 1] = opsFriendID;
                SendServerDele dele = new SendServerDele(sendToServer);
                // Runs sendToServer asynchronously with no callback, so the click returns without
                // waiting for the reply.
                dele.BeginInvoke(null, null);
            }
        }

        //服务器传来数据的处理
        public override void dealIOData(ButtonPara buttonPara, IOData iodata)
        {
            ServerLogicReturn serverLogicReturn = (ServerLogicReturn)iodata.getO();
            // Only a failed result has an effect here: a logged error.
            if (serverLogicReturn.getsResult().Equals("success"))
            {
            }
            else
            {
                Debug.LogError("friend add failed ");
            }
        }

        //所有的发送sever请求都需要复写的方法
        public override IOData getIOData()
        {
            // Each call builds a new IOData from the current key, marked as a network source and
            // logic data.
            return new IOData(50, key, null)
            {
                sourceType = IOSourcetype.sourceType_NET,
                dataType = IODataType.dataType_Logic
            };
        }
    }
}
