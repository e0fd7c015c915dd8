/*
 * Base class for on-page buttons that talk to the server. sendToServer asks the subclass for an
 * IOData, attaches this button's parameters and queues it on IOManager. LockWindow and
 * unLockWindow register a LockWindowBean whose callback is DealData. DealData passes the reply to
 * dealIOData and raises isDealSLRData, and the next Update clears the flag and calls dosthActive,
 * so follow-up work runs in the frame loop. Subclasses override getIOData, dealIOData and
 * dosthActive.
 */
using System.Collections.Generic;
using UnityEngine;
using DataBaseSystem;
namespace AssemblyCSharp
{
	public class SendServerEventProcess:MyButtonBasicProcess,IODataDealerIMP
	{ 
        public bool  isDealSLRData;
        public SendServerEventProcess()
        {
        }
        public  void Start()
        {
                    base.Start();
        }
        public  bool sendToServer()
		{
                    setKV();
                    IOData iOData = this.getIOData();
                    // If getIOData returns null nothing is sent, but the method still returns
                    // true.
                    if(iOData!=null)
                    {
                         iOData.setbuttonPara(this.buttonPara);
                         this.sendDo(iOData);
                    }
                    return true;
		}
        public  bool LockWindow(string sLockKey)
        {
            //判断是否请求过
            List<Bean> lockWindowRequest = BeanManager.getManagerInstance("LockWindowManager").getListFromCollection(null, OrderType.Asc, new string[] { "OpisLockNet" }, new string[] { "1" });
            // Only one networked lock request may be pending. Any bean with OpisLockNet "1" makes
            // this return false without registering a new one.
            if (lockWindowRequest.Count >= 1)
            {
                 return false;
             }
            LockWindowBean lockWindow = new LockWindowBean(sLockKey);
             lockWindow.addDelegate(new LockWindowDele(this.DealData));
             lockWindow.OpisLockNet = "1";
             this.setKV();
             lockWindow.setButtonPara(this.buttonPara);
             LockWindowManager lockWindowManager = (LockWindowManager)BeanManager.getManagerInstance("LockWindowManager");
             lockWindowManager.addLockEvent(lockWindow);
             return true;
        }
        public void unLockWindow(string sLockKey)
        {
             LockWindowBean lockWindow = new LockWindowBean(sLockKey);
             lockWindow.addDelegate(new LockWindowDele(this.DealData));
             // Unlike LockWindow, there is no pending check here, and the event is added without a
             // window.
             lockWindow.OpisLockNet = "0";
             this.setKV();
             lockWindow.setButtonPara(this.buttonPara);
             LockWindowManager lockWindowManager = (LockWindowManager)BeanManager.getManagerInstance("LockWindowManager");
             lockWindowManager.addLockEventWithoutWindow(lockWindow);
        }
        



        public void sendDo(IOData iOData)
        {
            IOManager.getInstance().EnqueueOprateQueue(iOData);
        }
        public virtual void DealData(ButtonPara buttonPara, IOData iOData)
        {
            if (iOData != null)
            {
                this.dealIOData(buttonPara, iOData);
                // Set after dealIOData finishes, so dosthActive sees the handled data.
                isDealSLRData = true;
            }
        }
        public void Update()
        {
            base.Update();
            if (isDealSLRData)
            {
                isDealSLRData = false;
                dosthActive();
            }
        }
        public virtual void dosthActive()
        {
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
