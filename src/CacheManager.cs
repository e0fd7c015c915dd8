/*
 * Holds the two queues of network traffic and moves requests and replies through them.
 * IOManager.senddata puts each request on sendDataQueue and calls Send2Net at once. Send2Net
 * encodes each IOData through BasicHandler by its event ID and hands the bytes to MsgProcess along
 * with RecceiveDataHandler. When a reply arrives, RecceiveDataHandler wraps it in a CacheData,
 * decodes it into a list of IOData and passes that list to IOManager.receiveData. receiveDataQueue
 * is only drained by SendData, which replays locally queued replies down the same decode path.
 */
using System;
using System.Collections;
namespace AssemblyCSharp
{
/// <summary>
/// Pairs a reply reader with the status byte the network layer delivers with it;
/// RecceiveDataHandler builds one per reply, and locally queued test data uses the same shape.
/// </summary>
public class CacheData
{
    public DataReader response;
    public byte status;
    public CacheData(DataReader response, byte status)
    {
        this.response = response;
        this.status = status;
    }
}
public class CacheManager
{
    //发送给游戏服务器的数据队列
    public Queue sendDataQueue = Queue.Synchronized(new Queue(10));
    //从游戏服务器接收的数据队列
    public Queue receiveDataQueue = Queue.Synchronized(new Queue(10));
    protected CacheManager() { }
    private static CacheManager instance = null;
    /// <summary>
    /// Lazy singleton: the first call creates the instance and every later call returns that same
    /// object.
    /// </summary>
    public static CacheManager getInstance()
    {
        if (instance == null)
        {
            instance = new CacheManager();
        }
        return instance;
    }
    /***********************接收数据处理**************************/
    //向队列中发送数据
    public void EnqueueReceiveData(CacheData cacheData)
    {
        if (cacheData == null) return;
        lock (receiveDataQueue)
        {
            receiveDataQueue.Enqueue(cacheData);
        }
    }

    //从队列中取出数据处理
    public Object DequeueReceiveData()
    {
        lock (receiveDataQueue)
        {
            // Queue.Dequeue and Peek throw InvalidOperationException on an empty queue, so the
            // drain loops test Count before calling these.
            return (Object)receiveDataQueue.Dequeue();
        }
    }

    //查看数据处理
    public Object PeekReceiveData()
    {
        lock (receiveDataQueue)
        {
            return (Object)receiveDataQueue.Peek();
        }
    }
    /********************************************************/

    /***********************发送数据处理**************************/
    //向队列中发送数据
    public void EnqueueSendData(IOData IOData)
    {
        if (IOData == null) return;
        lock (sendDataQueue)
        {
            sendDataQueue.Enqueue(IOData);
        }
    }

    //从队列中取出数据处理
    public Object DequeueSendData()
    {
        lock (sendDataQueue)
        {
            return (Object)sendDataQueue.Dequeue();
        }
    }

    //查看数据处理
    public Object PeekSendData()
    {
        lock (sendDataQueue)
        {
            return (Object)sendDataQueue.Peek();
        }
    }
    /********************************************************/

    //发送数据给游戏服务器
    public void Send2Net()
    {
        // Runs on the caller's thread and returns only when the queue is empty; since
        // IOManager.senddata calls it after every single enqueue, it usually sends one item.
        while (sendDataQueue.Count > 0)
        {
            IOData IOData = (IOData)DequeueSendData();            
            if (IOData == null) continue;
            // A null writer means BasicHandler produced no encoding for this event ID; the item is
            // logged with its event ID and key and then dropped, not retried.
            DataWriter iw = Encode(IOData);
            if (iw != null)
                MsgProcess.getInstance().putMessage(iw, RecceiveDataHandler);
            else
            {
                UnityEngine.Debug.LogError("Error:iOData to dataWriter null,iOData.iEventID=" +IOData.getiEventID()+"iOData.key="+IOData.getKey());
            }
           
        }
    }
    //发送数据给游戏服务器执行线程
    public void Send2NetThread(object para)
    {
        // Never returns: it checks the queue, sleeps 200 ms when it is empty, and otherwise sends
        // one item per pass, so it must run on its own thread.
        while (true)
        {
            //如果没数据sleep一会
            if (sendDataQueue.Count <= 0)
            {
                System.Threading.Thread.Sleep(200);
                continue;
            }

            IOData IOData = (IOData)DequeueSendData();
            if (IOData == null) continue;
            DataWriter iw = Encode(IOData);
            if (iw != null)
                MsgProcess.getInstance().putMessage(Encode(IOData), RecceiveDataHandler);
            else
            {
                UnityEngine.Debug.LogError("Error:iOData to dataWriter null,iOData.iEventID=" + IOData.getiEventID() + "iOData.key=" + IOData.getKey());
            }
        }
    }

    /*通讯层解码*/
    public ArrayList Decode(CacheData o)
    {
        // The value read with readC is used as the event ID; the same reader, now past that value,
        // goes to DecodeNetData to build the result list.
        int ieventid = o.response.readC();
        return BasicHandler.DecodeNetData(o, ieventid);
    }

    /*通讯层编码*/
    public DataWriter Encode(IOData iOData)
    {
        int ieventid = iOData.getiEventID();
        return BasicHandler.EncodeNetData(iOData, ieventid);
    }

    /**接收包处理委托**/
    public int RecceiveDataHandler(DataReader response, byte status)
    {
        // Callback handed to MsgProcess for every sent message; it decodes the reply and pushes
        // the result straight into IOManager, and the 0 it returns is fixed.
        CacheData cacheData = new CacheData(response,status);
        IOManager.getInstance().receiveData(Decode(cacheData));
        return 0;
    }

    //本地数据测试使用
    public void SendData(System.Object para)
    {
        // Replays queued CacheData entries through Decode and IOManager.receiveData, just as if
        // they had come from the network.
        while (receiveDataQueue.Count > 0)
        {
            CacheData response = (CacheData)this.DequeueReceiveData();
            IOManager.getInstance().receiveData(Decode(response));           
        }
    }
}
}
