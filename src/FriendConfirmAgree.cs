/*
 * Accept button on a pending friend-request row. The row builder puts the requester's ID in
 * ParaValue[0], and a click sends FriendLogic|applyFriend asynchronously once LockWindow accepts
 * the key. A "success" result sets isNeedUpdate; any other result logs an error.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class FriendConfirmAgree : SendServerEventProcess 
    {
        private bool isNeedUpdate;
        public string key = string.Empty;
        private string sFriendID = string.Empty;

        public FriendConfirmAgree()
        {
        }

        public override void MyOnClick()
        {
            // ParaValue must hold at least one entry; FriendConfirmListShow fills it with the
            // row's opsFriendID under the key sTUID.
            sFriendID = ParaValue[0];
            this.key = "FriendLogic|applyFriend";
            if (LockWindow(key))
            {
                SendServerDele dele = new SendServerDele(sendToServer);
                dele.BeginInvoke(null, null);
            }
        }

        //服务器传来数据的处理
        public override void dealIOData(ButtonPara buttonPara, IOData iodata)
        {
            // The payload is cast to ServerLogicReturn, so the reply must carry that type.
            ServerLogicReturn serverLogicReturn = (ServerLogicReturn)iodata.getO();
            if (serverLogicReturn.getsResult().Equals("success"))
            {
                isNeedUpdate = true;
            }
            else
            {
                Debug.LogError("confirm list request ");
            }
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
