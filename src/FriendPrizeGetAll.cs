/*
 * A button that claims all help-fight gifts at once. When canClick allows it, a click locks the
 * window on getAllHelpFightGift and sends the request asynchronously. A successful reply sets
 * isNeedUpdate, and the next Update shows the "领取成功" message through the Capacity component on
 * ScenceMainCamera.
 */
using Ftware;
using TcpProto;
using System;
using UnityEngine;
namespace AssemblyCSharp
{
    public class FriendPrizeGetAll : SendServerEventProcess
    {

        public string key = string.Empty;
        public string sTips=string.Empty;
        /// <summary>
        /// When canClick is false, MyOnClick returns before any request is made.
        /// </summary>
        public bool canClick = true;


        bool isNeedUpdate = false;
        // Update is called once per frame
        void Update()
        {
            if (isNeedUpdate)
            {
				// The flag is cleared right after the message, so each successful reply shows it
				// once.
				UnityEngine.GameObject.Find ("ScenceMainCamera").GetComponent<Capacity> ().GetCapacityName ("prize", "领取成功");
                isNeedUpdate = false;
            }
        }

        public override void MyOnClick()
        {
            if (!canClick)
            {
                return;
            }

            key = "FriendLogic|getAllHelpFightGift";
            bool result = this.LockWindow(key);
            
            if (result)
            {
                SendServerDele sc = new SendServerDele(sendToServer);
                sc.BeginInvoke(null, null);
                
            } 
            
        }



        public override void dealIOData(ButtonPara buttonPara, IOData iodata)
        {
            ServerLogicReturn rb = (ServerLogicReturn)iodata.getO();
            if (rb.getsResult().Equals("success"))
            {
                isNeedUpdate = true;
            }
            else
            {
                // On failure only an error is logged, and isNeedUpdate stays false.
                Debug.LogError("friend delete err ");
            }
        }

        public override IOData getIOData()
        {
            IOData iodata = new IOData(50, key, null);
            iodata.sourceType = IOSourcetype.sourceType_NET;
            iodata.dataType = IODataType.dataType_Logic;


            return iodata;
        }
    }

}
