/*
 * A per-row button that claims one friend's help-fight gift. FriendPrizeListShow fills its sTUID
 * parameter with the friend ID. A click locks the window on getHelpFightGift and sends the request
 * asynchronously, and dealIOData logs an error on any result other than "success".
 */
using Ftware;
using TcpProto;
using System;
using UnityEngine;
namespace AssemblyCSharp
{
    public class FriendPrizeToServer : SendServerEventProcess
    {

        public string key = string.Empty;


        bool isNeedUpdate = false;

        public override void MyOnClick()
        {
            key = "FriendLogic|getHelpFightGift";
            // If LockWindow refuses the key, the click sends nothing.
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
            }
            else
            {
                Debug.LogError("friend delete err ");
            }
            isNeedUpdate = true;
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
