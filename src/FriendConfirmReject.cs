/*
 * Reject button on a pending friend-request row. A click reads the requester's ID from
 * ParaValue[0] and sends FriendLogic|rejectFriend asynchronously once LockWindow accepts the key.
 * dealIOData sets isNeedUpdate whatever the result, and the next Update clears it; a failure also
 * logs an error.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class FriendConfirmReject : SendServerEventProcess 
    {
        private bool isNeedUpdate;
        public string key = string.Empty;
        private string sFriendID = string.Empty;

        public FriendConfirmReject()
        {
        }

        // Update is called once per frame
        private void Update()
        {
            // The flag is cleared on the first frame after a reply arrives.
            if (isNeedUpdate)
            {
                isNeedUpdate = false;
            }
        }

        //发送服务器请求的重载方法
        public override void MyOnClick()
        {
            // ParaValue must hold at least one entry; the row builder fills it with the
            // requester's ID under sTUID.
            sFriendID = ParaValue[0];
            this.key = "FriendLogic|rejectFriend";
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
                Debug.LogError("confirm list request ");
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
