/*
 * Uses the same send-and-callback flow as SendServerEventProcess but is not tied to a scene
 * object. Button parameters are passed in by the caller, and no Update step follows DealData.
 */
using UnityEngine;


using DataBaseSystem;
namespace AssemblyCSharp
{
    public class SendServerNotOnPageProcess : IODataDealerIMP
    {

        public SendServerNotOnPageProcess()
        {
        }
        public bool sendToServer(object[] obj)
        {

            IOData iOData = this.getIOData();
            if (iOData != null)
            {
                // obj must have at least one element, and the first must be a ButtonPara;
                // otherwise the index or the cast fails.
                iOData.setbuttonPara((ButtonPara)obj[0]);
                this.sendDo(iOData);
            }
            return true;
        }
       
        public void LockWindow(string sLockKey,ButtonPara buttonPara)
        {
            // There is no pending-lock check, and OpisLockNet is not set here.
            LockWindowBean lockWindow = new LockWindowBean(sLockKey);
            lockWindow.addDelegate(new LockWindowDele(this.DealData));
            lockWindow.setButtonPara(buttonPara);
            LockWindowManager lockWindowManager = (LockWindowManager)BeanManager.getManagerInstance("LockWindowManager");
            lockWindowManager.addLockEvent(lockWindow);
        }

        public void sendDo(IOData iOData)
        {
            IOManager.getInstance().EnqueueOprateQueue(iOData);
        }
        public virtual void DealData(ButtonPara buttonPara, IOData iOData)
        {
            if (iOData != null)
            {
                // The reply is handled right inside the callback; nothing is deferred to a later
                // frame.
                this.dealIOData(buttonPara, iOData);
            }
        }
        public virtual IOData getIOData()
        {
            return null;
        }
        public virtual void dealIOData(ButtonPara buttonPara, IOData iodata)
        {

        }



    }
}
