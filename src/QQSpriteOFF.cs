/*
 * When clicked, sends a "setOpen" request with sOpen set to "1", and hides the configured objects
 * once the server answers with success. The request runs through a delegate's BeginInvoke on a
 * pool thread. dealIOData only raises the isoff flag; Update, which Unity runs on the main thread,
 * consumes the flag and calls setUnActiveObj.
 */
using System;
using System.IO.Compression;

namespace AssemblyCSharp
{
    public class QQSpriteOFF: SendServerEventProcess
    {
        public bool isoff = false;
        public string key = string.Empty;

        public override void MyOnClick()
        {
            // The key names the server logic and method and is also what LockWindow is given; when
            // LockWindow returns false, nothing is sent.
            key = "FriendCoopOpenLogic|setOpen";
            if (buttonPara == null)
            {
                buttonPara = new ButtonPara();
            }
            buttonPara.setPara("sOpen", "1");


            if (LockWindow(key))
            {
                SendServerDele sedele = new SendServerDele(sendToServer);
                sedele.BeginInvoke(null, null);
            }
        }







        public override void dealIOData(ButtonPara buttonPara, IOData iodata)
        {
            /////解析数据///
            ServerLogicReturn slr = (ServerLogicReturn)iodata.getO();
            // Any result other than "success" leaves isoff false, so the objects stay visible.
            if (slr.getsResult().Equals("success"))
            {
                isoff = true;
            }
            else
            {

            }
        }

        public void Update()
        {
            if (isoff)
            {
                // The flag is cleared first, so the objects are hidden once per successful reply.
                isoff = false;
                setUnActiveObj();
            }
        }

        public override IOData getIOData()
        {
            // Builds the request under the same key, marked as a network logic call.
            return new IOData(50, key, null)
            {
                sourceType = IOSourcetype.sourceType_NET,
                dataType = IODataType.dataType_Logic
            };
        }
    }

    
}
