/*
 * Runs a TCP client that exchanges length-prefixed packets. Each outgoing DataWriter is written as
 * a header from FormatTransfer.toHH of its content length, then the content. Each incoming packet
 * is read as a 4-byte header decoded by FormatTransfer.hBytesToInt, then that many body bytes.
 * openConnection starts a SocketThread on its own thread, openSocketConnection connects with a
 * timeout and opens workStream, and after that addRequest/sendSocketPack send while
 * getSocketPack/getResponse receive. Sends wait on allDone for each asynchronous write, while
 * receives run as a chain of read callbacks sharing b, iDataLength, iReceivedLength and
 * bisReceive.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using AssemblyCSharp;
/// <summary>
/// 网络通讯类 出错部分不主动进行重新连接 
/// </summary>
public class UnitySocket
{

    /// <summary>
    /// addRequest drops a request once the queue already holds more than this, so the queue reaches
    /// at most 513 entries.
    /// </summary>
    private const short MAX_REQUEST_NUM = 512;
    /// <summary>
    /// Largest body read issued at once and the starting size of the body buffer; a 1300-byte body
    /// is read as 512, 512 and 276 bytes.
    /// </summary>
    private const short MAX_DATA_NUM = 512;

    private const byte HEAD_SIZE = 4; //文件头长
    /// <summary>
    /// Created by openSocketConnection and set to null on connect timeout or close.
    /// </summary>
    public TcpClient tcpClient;
    /// <summary>
    /// Written by connectCallback and read by openSocketConnection only after TimeoutObject is
    /// signaled.
    /// </summary>
    private bool IsConnectionSuccessful = false; //连接成功了true 没有成功外层false
    /// <summary>
    /// sendSocketRequest and getSocketPack return early while this is null.
    /// </summary>
    private NetworkStream workStream;
    public Thread t;
    private SocketThread st;


    /// <summary>
    /// Signaled only by connectCallback; openSocketConnection waits on it with the timeout.
    /// </summary>
    private ManualResetEvent TimeoutObject = new ManualResetEvent(false); //用于线程间通信的事件

    /// <summary>
    /// Shared by connect and send: connectCallback sets it, and sendSocketRequest resets it before
    /// each write and waits for the write callback to set it.
    /// </summary>
    private ManualResetEvent allDone = new ManualResetEvent(false); //用于线程间通信的事件

    public static readonly int MAX_RECONNECT_TIME = 2;
    /// <summary>
    /// Static, so the count is shared by every instance; reset only by clearReConnectTime.
    /// </summary>
    public static int iReConnectTimes = 0;
    public static bool isNeedReConnect = true;
    /// <summary>
    /// Connect timeout in milliseconds, 30 seconds.
    /// </summary>
    public static int timeoutMiliSecond = 30 * 1000;

    /// <summary>
    /// Set by setConnectionInfo before openSocketConnection, where IPAddress.Parse needs LocalIP to
    /// hold a valid address.
    /// </summary>
    private string LocalIP;
    private int LocalPort;

    /// <summary>
    /// Filled across one or more reads, starting at offset iReceivedLength, until all four header
    /// bytes are in.
    /// </summary>
    private byte[] buffSizeReceive = new byte[HEAD_SIZE]; //表示传来包接下来数据的长度

    private string connectionName;
    /// <summary>
    /// Outgoing requests in FIFO order: addRequest appends, sendSocketPack sends and removes from
    /// the front.
    /// </summary>
    private List<DataWriter> requestVector;
    /// <summary>
    /// Complete incoming packets in arrival order, appended by receivePackDataAsy and taken from
    /// the front by getResponse.
    /// </summary>
    private List<DataReader> responseVector;

    AsyncCallback ACBreceivePackHeadOK;
    AsyncCallback ACBconnectCallback;
    AsyncCallback ACBreceivePackDataAsy;
    AsyncCallback ACBsendPackHeadOK;
    AsyncCallback ACBsendPackOK;
    /***************************************************************************
    * Function Name  :构造函数
    * Description    : 构造函数
    * Input          : N/A
    * Output         : N/A
    * Return         : N/A
    * Date           : 2010/2/27
    ***************************************************************************/
    public UnitySocket(string connectionName)
    {
        this.connectionName = connectionName;
        requestVector = new List<DataWriter>();
        responseVector = new List<DataReader>();

        // Each delegate is built once here and reused by every Begin call.
        ACBreceivePackHeadOK = new AsyncCallback(this.receivePackHeadOK);
        ACBconnectCallback = new AsyncCallback(this.connectCallback);
        ACBreceivePackDataAsy = new AsyncCallback(this.receivePackDataAsy);
        ACBsendPackHeadOK = new AsyncCallback(this.sendPackHeadOK);
        ACBsendPackOK = new AsyncCallback(this.sendPackOK);
    }

    /***************************************************************************
    * Function Name  : 设置服务器IP地址和端口
    * Description    : 设置服务器IP地址和端口
    * Input          : string LocalIP， int LocalPort
    * Output         : N/A
    * Return         : N/A
    * Date           : 2010/2/27
    ***************************************************************************/
    public void setConnectionInfo(string LocalIP, int LocalPort)
    {
        this.LocalIP = LocalIP;
        this.LocalPort = LocalPort;
    }

    /// <summary>
    /// With MAX_RECONNECT_TIME of 2, the second call swaps the poor-network hint for the disconnect
    /// dialog, turns off isNeedReConnect and clears the LockWindowManager instance.
    /// </summary>
    public static void addReConnectTime()
    {
        iReConnectTimes++;

        GlobalGame.isShowNetWorse = true;

        if (iReConnectTimes >= MAX_RECONNECT_TIME)
        {
            GlobalGame.isShowNetWorse = false;
            GlobalGame.isShowDisconnectDialog = true;
            isNeedReConnect = false;

            BeanManager.getManagerInstance(typeof(LockWindowManager)).Clear();
        }
    }

    public static void clearReConnectTime()
    {
        iReConnectTimes = 0;
        GlobalGame.isShowDisconnectDialog = false;

    }

    /***************************************************************************
    * Function Name  : openConnection()
    * Description    : 连接服务器
    * Input          : N/A
    * Output         : N/A
    * Return         :
    * Date           : 2010/2/27
    ***************************************************************************/
    public void openConnection()
    {
        // Thread.Start returns at once, so run executes on the new thread without blocking the
        // caller.
        st = new SocketThread(this);
        t = new Thread(st.run);

        t.Start();
    }

    /***************************************************************************
    * Function Name  : openSocketConnection()
    * Description    : 连接服务器
    * Input          :
    * Output         :
    * Return         :
    * Date           : 2010/2/27
    ***************************************************************************/
    public void openSocketConnection()
    {
        tcpClient = new TcpClient();
        // Keep-alive is set before connecting so it applies to the new connection.
        tcpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
        IPAddress ipAddress = IPAddress.Parse(LocalIP);
        IPEndPoint ipEnd = new IPEndPoint(ipAddress, LocalPort);

        // Both events are cleared first so a signal left from an earlier connect or send cannot
        // end the waits early.
        allDone.Reset();
        TimeoutObject.Reset();

        tcpClient.BeginConnect(ipAddress, LocalPort, ACBconnectCallback, tcpClient);
        //超时等待控制
        if (TimeoutObject.WaitOne(timeoutMiliSecond, false))
        {
            // The callback signaled but EndConnect failed or Client was null, so the failure is
            // raised as an exception.
            if (IsConnectionSuccessful == false)
            {
                throw new Exception("IsConnectionSuccessful is false");
            }
        }
        else
        {
            // No callback within timeoutMiliSecond: the client is closed and dropped before the
            // timeout is thrown.
            tcpClient.Close();
            tcpClient = null;
            throw new TimeoutException("TimeOut Exception");
        }

        // connectCallback sets allDone in the same finally as TimeoutObject, so this wait returns
        // once the callback has run.
        allDone.WaitOne();

        if (tcpClient != null)
        {
            workStream = tcpClient.GetStream();
        }

        isNeedReConnect = true;
    }

    /***************************************************************************
    * Function Name  : 连接服务器
    * Description    : 连接服务器
    * Input          : IAAsyncResult ar
    * Output         : N/A
    * Return         : N/A
    * Date           : 2010/2/27
    ***************************************************************************/
    private void connectCallback(IAsyncResult ar)
    {
        // Starts false so any path that does not get past EndConnect reports failure.
        IsConnectionSuccessful = false;

        try
        {
            TcpClient tcpClient = (TcpClient)ar.AsyncState;
            if (tcpClient.Client != null)
            {
                tcpClient.EndConnect(ar);
                IsConnectionSuccessful = true;
            }
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
        }
        finally
        {
            // Signaled in finally so the waits in openSocketConnection end on success and failure
            // alike.
            TimeoutObject.Set();
            allDone.Set();
        }

    }

    /***************************************************************************
    * Function Name  : sendSocketPack()
    * Description    : 向服务器请求数据
    * Input          : N/A
    * Output         : N/A
    * Return         : N/A
    * Date           : 2010/2/27
    ***************************************************************************/
    public void sendSocketPack()
    {
        // Sends the oldest request on each pass until the queue is empty.
        while (requestVector.Count > 0)
        {
            lock (requestVector)
            {
                sendSocketRequest((DataWriter)requestVector[0]);
                // Removed only after the send call, so the request stays at the front while it is
                // written.
                requestVector.RemoveAt(0);
            }
        }
    }

    /***************************************************************************
    * Function Name  : 获得数据包
    * Description    : 获得数据包
    * Input          : N/A
    * Output         : N/A
    * Return         : N/A
    * Date           : 2010/2/27
    ***************************************************************************/

    bool bisReceive = false;

    public void getSocketPack()
    {

        if (workStream == null)
        {
            Debug.Log("workStream======null");
            return;
        }

        //判断是否正在收数据，同一时间只能收一个数据，即按照协议先后收包
        if (!bisReceive)
        {
            // The callbacks clear this when a packet completes or a read fails, so the caller must
            // call getSocketPack again to start the next packet.
            bisReceive = true;

            //问题 本代码只适合当前约定协议 所有用客户端和显服务器的顺序读取协议
            //入口   依次读取协议头大小为4～s个字节 文件体大小为根据协议头所读大小
            try
            {
                // Offset into buffSizeReceive, reused as the body offset once the header is done.
                iReceivedLength = 0;

                tcpClient.GetStream().BeginRead(buffSizeReceive, 0, buffSizeReceive.Length, ACBreceivePackHeadOK, tcpClient);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning(e.ToString());
            }
        }
    }


    // The bytes a read gave, or 0 when it failed (a closed stream), which ends the receive.
    private int endRead(IAsyncResult ar)
    {
        try
        {
            return workStream.EndRead(ar);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e.ToString());
            return 0;
        }
    }

    //header文件读取完成
    private void receivePackHeadOK(IAsyncResult ar) // ACBreceiveSizeOK 
    {

        TcpClient tcpClient = (TcpClient)ar.AsyncState;
        int total = endRead(ar);

        // Zero bytes means the stream closed or the read failed; the packet is abandoned.
        if (total <= 0)
        {
            //错误包
            UnityEngine.Debug.LogWarning("Error: The NetIo Error package length error");
            bisReceive = false;
            return;
        }

        //判断是否接收完成
        if (total + iReceivedLength < HEAD_SIZE)//设置该连接接收的大小值
        {
            // Example: if 3 bytes arrive first, iReceivedLength becomes 3 and the next read asks
            // for 1 byte at offset 3.
            iReceivedLength = iReceivedLength + total;//接收该和连接的大小值的数据

            workStream.BeginRead(buffSizeReceive, iReceivedLength, HEAD_SIZE - iReceivedLength, ACBreceivePackHeadOK, tcpClient);
        }
        else
        {
            /*读完包头*/
            iDataLength = FormatTransfer.hBytesToInt(buffSizeReceive);
            //空包
            if (iDataLength <= 0)
            {
                // A zero or negative length ends the receive with nothing queued.
                UnityEngine.Debug.LogWarning("Error: The NetIo Error package is null");
                bisReceive = false;
                return;
            }

            // The buffer starts at no more than MAX_DATA_NUM bytes and grows as reads proceed, so
            // a large declared length is not allocated up front.
            b = new byte[Math.Min(iDataLength, (int)MAX_DATA_NUM)];

            iReceivedLength = 0;

            int iStep = iDataLength;

            if (iStep > MAX_DATA_NUM)
            {
                iStep = MAX_DATA_NUM;
            }

            workStream.BeginRead(b, 0, iStep, ACBreceivePackDataAsy, iStep);
        }
    }
    /// <summary>
    /// Body buffer, header length and bytes received in the current phase, shared across the
    /// chained receive callbacks.
    /// </summary>
    byte[] b;
    int iDataLength;
    int iReceivedLength;

    //Body文件读取完成 
    private void receivePackDataAsy(IAsyncResult ar)  // ACBreceiveContentOK    
    {
        int total = endRead(ar);

        if (total <= 0)
        {
            UnityEngine.Debug.LogWarning("Error: The NetIo Error package length error");
            bisReceive = false;
            return;
        }

        //数据渠道
        if (total + iReceivedLength >= iDataLength)
        {
            // Here b holds exactly iDataLength bytes: it started at that length when at most 512,
            // otherwise the last ensureBufferCapacity call grew it to iReceivedLength plus the
            // last step, which is iDataLength.
            iReceivedLength = iReceivedLength + total;

            DataReader responseReader = new DataReader(b);

            if (responseReader != null)
            {
                lock (responseVector)
                {
                    responseVector.Add(responseReader);
                }
            }
            // Cleared so the next header allocates a new buffer rather than reusing the one given
            // to the DataReader.
            b = null;

            bisReceive = false;
        }
        else
        {
            iReceivedLength = iReceivedLength + total;

            int length = iDataLength - iReceivedLength;

            int iStep = length;

            if (iStep > MAX_DATA_NUM)
            {
                iStep = MAX_DATA_NUM;
            }

            ensureBufferCapacity(iReceivedLength + iStep);

            // Example with iDataLength 1300: after 512 bytes, the next read asks 512 at offset 512
            // into a buffer grown to 1024; after 1024, it asks 276 into a buffer grown to 1300.
            workStream.BeginRead(b, iReceivedLength, iStep, ACBreceivePackDataAsy, iStep);
        }
    }

    //按已收到的数据扩充包体缓冲区，最大为包头声明的长度
    private void ensureBufferCapacity(int required)
    {
        if (b.Length < required)
        {
            // Doubling keeps resizes few, and the cap keeps the final size at the packet length;
            // with 512 held and 1024 required, min(1300, max(1024, 1024)) = 1024. Array.Resize
            // keeps the bytes already received.
            int newSize = Math.Min(iDataLength, Math.Max(b.Length * 2, required));
            Array.Resize(ref b, newSize);
        }
    }

    /***************************************************************************
    * Function Name  : 发送消息给服务器
    * Description    : 发送消息给服务器
    * Input          : DataWriter request
    * Output         : N/A
    * Return         : N/A
    * Date           : 2010/2/27
    ***************************************************************************/
    private void sendSocketRequest(DataWriter request)
    {
        if (workStream == null)
            return;

        // This local b is the outgoing content, separate from the receive buffer field b.
        byte[] b = request.getContent();
        int dicBytesSize = request.getContent().Length;
        byte[] dicBytes = FormatTransfer.toHH(dicBytesSize);

        bool sendRight = true;

        // Cleared so the wait below ends only when sendPackHeadOK signals for this header.
        allDone.Reset();
        //发送数据包头
        try
        {
            workStream.BeginWrite(dicBytes, 0, dicBytes.Length, ACBsendPackHeadOK, this);
        }
        catch (SocketException e)
        {
            // Among socket errors only code 10057 marks the send as failed and requests a
            // reconnection after waiting NetConf.Wait_ReConnect_Second.
            if (e.ErrorCode == 10057)
            {
                sendRight = false;
                Thread.Sleep(NetConf.Wait_ReConnect_Second);
                MsgProcess.getInstance().needReConnection = true;


            }
            Debug.LogWarning("e.ErrorCode=" + e.ErrorCode);
        }
        catch (IOException e)
        {
            // An IOException is handled like code 10057: no body is sent and a reconnection is
            // requested.
            sendRight = false;
            Thread.Sleep(NetConf.Wait_ReConnect_Second);
            MsgProcess.getInstance().needReConnection = true;

            Debug.LogWarning("e.ErrorCode=" + e);

        }
        catch (Exception e)
        {
            sendRight = false;

            Debug.LogWarning("e.ErrorCode=" + e.ToString());

        }

        if (sendRight)
        {
            // The body write starts only after the header's callback has set allDone, so header
            // and body go out in order.
            allDone.WaitOne();

            allDone.Reset();

            //发送数据包
            workStream.BeginWrite(request.getContent(), 0, dicBytesSize, ACBsendPackOK, this);

            // Waits for sendPackOK, so the next queued request is not written before this one
            // finishes.
            allDone.WaitOne();
        }

    }


    /***************************************************************************
    * Function Name  : 发送消息给服务器
    * Description    : 发送消息给服务器
    * Input          : IAAsyncResult ar
    * Output         : N/A
    * Return         : N/A
    * Date           : 2010/9/27
    ***************************************************************************/
    private void sendPackHeadOK(IAsyncResult ar)
    {

        try
        {
            // Errors from EndWrite are only logged; allDone is still set in finally so the waiting
            // sender resumes.
            workStream.EndWrite(ar);
        }
        catch (Exception e)
        {
            Debug.LogWarning("e.ErrorCode=" + e.ToString());
        }
        finally
        {
            allDone.Set();
        }
    }

    /***************************************************************************
    * Function Name  : 发送消息给服务器
    * Description    : 发送消息给服务器
    * Input          : IAAsyncResult ar
    * Output         : N/A
    * Return         : N/A
    * Date           : 2010/9/27
    ***************************************************************************/
    private void sendPackOK(IAsyncResult ar)
    {
        // Ends the write as the header's does.
        sendPackHeadOK(ar);
    }

    /***************************************************************************
    * Function Name  : 添加请求
    * Description    : 添加发送请求.
    * Input          : DataWriter request
    * Output         : N/A
    * Return         : N/A
    * Date           : 2010/2/27
    ***************************************************************************/
    public void addRequest(DataWriter request)
    {
        // Checked before locking; the request is dropped without notice when the queue is over the
        // limit.
        if (requestVector.Count > MAX_REQUEST_NUM) //消息长度太长
        {
            return;
        }

        lock (requestVector)
        {
            requestVector.Add(request);
        }
    }

    /***************************************************************************
    * Function Name  : 取得响应
    * Description    : 返回响应.
    * Input          : N/A
    * Output         : N/A
    * Return         : N/A
    * Date           : 2010/2/27
    ***************************************************************************/
    public DataReader getResponse()
    {
        // Stays null when no packet is queued; otherwise the oldest packet is removed and
        // returned.
        DataReader returnContent = null;

        //队列里面还有消息
        if (responseVector.Count > 0)
        {
            lock (responseVector)
            {
                returnContent = (DataReader)responseVector[0];

                responseVector.RemoveAt(0);
            }
        }

        return returnContent;
    }

    /***************************************************************************
    * Function Name  : close
    * Description    : 关闭连接并释放资源
    * Input          : N/A
    * Output         : N/A
    * Return         :
    * Date           : 2010/2/27
    ***************************************************************************/

    public void close()
    {


        if (workStream != null)
        {
            workStream.Close();
        }

        if (tcpClient != null)
        {
            tcpClient.Close();
        }

        tcpClient = null;

        // t is set only by openConnection, so close expects that call to have been made.
        t.Abort();
        st = null;
    }

}
