/*
 * Routes IOData in both directions. EnqueueOprateQueue queues a request, merges the queue through
 * BasicHandler.DoMergeData, and forwards each item to CacheManager, which sends it at once.
 * Data-type requests are bracketed by two global wait handles. receiveData takes decoded replies.
 * It stores data replies in the bean manager named by the key's first comma-separated part, and
 * releases the window lock for logic replies.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
namespace AssemblyCSharp
{
public class IOManager
{
    public Queue oprateQueue = Queue.Synchronized(new Queue(10));
    protected IOManager()
    { }
    private static IOManager instance = null;
    public static IOManager getInstance()
    {
        if (instance == null)
        {
            instance = new IOManager();
        }
        return instance;
    }

    public void EnqueueOprateQueue(IOData iOData)
    {
        // An item with a null or empty key is dropped and never queued.
        if (StringDeal.isNull(iOData.getKey()))
            return;
            lock (oprateQueue)
            {
                oprateQueue.Enqueue(iOData);
            }
            // Only data-type items wait on isDataListDone before sending and signal IODone
            // afterwards; logic items skip both handles.
            if (iOData.dataType == IODataType.dataType_Data)
            {
                GlobalGame.isDataListDone.WaitOne();
            }
            senddata();
            if (iOData.dataType == IODataType.dataType_Data)
                GlobalGame.IODone.Set();
    }

    public IOData DequeueOprateQueue()
    {
        lock (oprateQueue)
        {
            IOData iOData = (IOData)oprateQueue.Dequeue();
            return iOData;
        }
    }

    public IOData PeekOprateQueue()
    {
        lock (oprateQueue)
        {
            IOData iOData = (IOData)oprateQueue.Peek();
            return iOData;
        }
    }

    public void senddata()
    {
        // The field is replaced by whatever queue DoMergeData returns, so later enqueues and locks
        // use that new object.
        oprateQueue = BasicHandler.DoMergeData(oprateQueue);
       
        while (oprateQueue.Count > 0)
        {
            IOData iOData = this.DequeueOprateQueue();
            CacheManager.getInstance().EnqueueSendData(iOData);
            // Each item is sent right after it is queued, so the CacheManager queue rarely holds
            // more than one entry.
            CacheManager.getInstance().Send2Net();
        }
    }

    public void receiveData(ArrayList iOData)
    {   
        if (iOData==null)
        {           
            return;
        }         
        for(int i=0;i<iOData.Count;i++){
            string skey = ((IOData)iOData[i]).getKey();
            // For example, a key "UserBeanManager,123" gives "UserBeanManager" as the name of the
            // manager that receives the payload.
            string[] keys = skey.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (((IOData)iOData[i]).dataType == IODataType.dataType_Data)
            {                       
                BeanManager.getManagerInstance(keys[0]).putBeanDbByFresh(((IOData)iOData[i]).getO());                    
            }
            else if (((IOData)iOData[i]).dataType == IODataType.dataType_Logic)
            {
                // A logic reply releases the window lock under its full key, together with the
                // IOData, so the waiting button can handle the result.
                LockWindowBean myBean = new LockWindowBean(((IOData)iOData[i]).getKey());
				((LockWindowManager)BeanManager.getManagerInstance("LockWindowManager")).removeLockEvent(myBean, ((IOData)iOData[i]));
            }
        }        
    }
}
}
