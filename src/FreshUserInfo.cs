/*
 * Sends a user-info refresh request on click. The logic key is fixed in Start, and the request
 * goes out on a background delegate only when LockWindow accepts that key.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class FreshUserInfo : SendServerEventProcess
    {
        public string sLogicName= string.Empty;

        public string sTokenUrl = string.Empty;

        public void Start()
        {
            base.Start();
            this.sLogicName = "userLogic|freshuserinfo";
        }

        public override void MyOnClick()
        {
            if (this.LockWindow(sLogicName))
            {
                SendServerDele sds = new SendServerDele(this.sendToServer);
                sds.BeginInvoke(null, null);
            }
        }

        public override IOData getIOData()
        {
            // Describes the request as a network logic call that carries the logic key and no
            // payload.
            return new IOData(50, sLogicName, null) { sourceType = IOSourcetype.sourceType_NET, dataType = IODataType.dataType_Logic };
        }
    }
}
