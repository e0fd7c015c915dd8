/*
 * Delete-friend button. A click takes the friend ID from ParaValue[0] and, if LockWindow accepts
 * the FriendLogic|delFriend key, sends the request asynchronously through sendToServer. dealIOData
 * logs an error for any result other than "success" and sets isNeedUpdate either way.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class FriendDelRequest : SendServerEventProcess 
    {
        private bool isNeedUpdate;
        public string key = string.Empty;
        private string sFriendID = string.Empty;

        public FriendDelRequest()
        {
        }

        //发送服务器请求的重载方法
        public override void MyOnClick()
        {
            // ParaValue must hold at least one value, or this index throws.
            sFriendID = ParaValue[0];
            this.key = "FriendLogic|delFriend";
            if (LockWindow(key))
            {
                SendServerDele dele = new SendServerDele(sendToServer);
                dele.BeginInvoke(null, null);
            }
        }

        //服务器传来数据的处理
        public override void dealIOData(ButtonPara buttonPara, IOData iodata)
        {
            ServerLogicReturn serverLogicReturn = (ServerLogicReturn)iodata.getO();
            if (serverLogicReturn.getsResult().Equals("success"))
            {
            }
            else
            {
                Debug.LogError("friend delete err ");
            }
            // Set after success and failure alike.
            isNeedUpdate = true;
        }

        //所有的发送sever请求都需要复写的方法
        public override IOData getIOData()
        {
            return new IOData(50, key, null)
            {
                sourceType = IOSourcetype.sourceType_NET,
                dataType = IODataType.dataType_Logic
            };
        }
    }
}
