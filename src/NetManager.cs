/*
 * Queues request packets, sends them through named sockets and hands each reply to the callback
 * registered for its request ID, with timer-driven reconnect and resend. MsgProcess is a lazily
 * created singleton whose constructor starts a background thread; every 200 ms that thread runs
 * ProcessMsg, which does any pending reconnect, flushes msgVector to the exeOutConnection socket,
 * then drains replies from every socket in NetManager. putMessage prefixes each payload with a
 * 2-byte little-endian ID and registers a sendServerData. That object's 30-second timer can
 * trigger a reconnect that requeues all pending packets. DataWriter, DataReader and FormatTransfer
 * encode and decode the little-endian wire format, and NetConf supplies the server address.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Text;
using System.Threading;



/// <summary>
/// Drives MsgProcess from its own thread. An exception from ProcessMsg is logged as a warning and
/// ends the loop, so processing stops for good.
/// </summary>
internal class MsgProcessThread
{
	private MsgProcess process;
	
	public MsgProcessThread (MsgProcess process)
	{
		this.process = process;
	}
 
	public void run ()
	{

		try {
			while (true) {
				process.ProcessMsg();
				Thread.Sleep(200);
			}
		} catch (Exception ex) {
			Debug.LogWarning(ex.ToString());
		}
	}
	

}


public class MsgProcess
{

		//请求发送队列

		private const int timeOutSed=30000;
		
		private static MsgProcess instance;

		/// <summary>
		/// Packets waiting to go to the socket. putMessage and reSetPackage fill it under its lock,
		/// and sendProcessMsg empties it.
		/// </summary>
		private List<DataWriter> msgVector ;

		/// <summary>
		/// Static counter shared by all callers of getMsgSUBID.
		/// </summary>
		private static short msgID;
		/// <summary>
		/// Requests still waiting for a reply, keyed by message ID. An entry leaves when its reply
		/// is handled, or when a reply with a different ID arrives after it (see
		/// processSocketResponse).
		/// </summary>
		private SortedDictionary<short,sendServerData> processResponse;
		public static Byte MSGPROCESS_STATUS_OK = 0;
		public static Byte MSGPROCESS_STATUS_TIMEOUT = 1;
		public static Byte MSGPROCESS_STATUS_NETERROR = 2;
	
		/// <summary>
		/// Callbacks get the reader positioned just after the 2-byte ID. The code here only ever
		/// passes MSGPROCESS_STATUS_OK.
		/// </summary>
		public delegate int ProcessResponse (DataReader response, Byte status);
	
		/// <summary>
		/// One pending request: its ID-prefixed packet, its ID, its callback and its own timeout
		/// timer, which starts as soon as the object is built.
		/// </summary>
		private class sendServerData
		{
				public DataWriter sendData;
				public short sendID;
				private ProcessResponse process;
				private System.Timers.Timer outTimer;
		
				public sendServerData (DataWriter sendData, short sendID, ProcessResponse process)
				{
						this.sendData = sendData;
						this.sendID = sendID;
						this.process = process;
						// System.Timers.Timer takes its interval in milliseconds and raises
						// Elapsed on a thread-pool thread. It keeps firing every interval until it
						// is stopped.
						outTimer =new System.Timers. Timer (timeOutSed);
						outTimer.Elapsed += new System.Timers.ElapsedEventHandler (timeOut);
						outTimer.Enabled = true;
				}

				public ProcessResponse Process {
						get {
								return process;
						}
				}

				public DataWriter SendData {
						get {
								return sendData;
						}
				}
				
				/// <summary>
				/// Replaces the running timer with a new one, so a resent packet gets a full
				/// timeout period again.
				/// </summary>
				public void resetTime(){
					if(outTimer!=null)
						closeTime();
				
						 outTimer =new System.Timers. Timer (timeOutSed);
						outTimer.Elapsed += new System.Timers.ElapsedEventHandler (timeOut);
						outTimer.Enabled = true;
				}
				/// <summary>
				/// Clearing the field lets repeat calls return at once.
				/// </summary>
				public void closeTime(){
						if(outTimer==null) return;
						outTimer.Stop();
						outTimer.Enabled=false;
						outTimer=null;
				}
		
				/// <summary>
				/// isDealTimeOut stops several timers that fire together from all reconnecting at
				/// once; the flag is checked and set under a lock.
				/// </summary>
				private static readonly object timeOutLock = new object();
				/// <summary>
				/// The first timer to claim isDealTimeOut runs the reconnect; others that fire in
				/// the meantime do nothing. The flag is cleared only after reConnection returns.
				/// </summary>
				private void timeOut (object sender, System.Timers.ElapsedEventArgs e)
				{
						//如果没有处理超时，设置为处理超时，重连
						bool deal = false;
						lock(timeOutLock){
								if(!MsgProcess.getInstance().isDealTimeOut){
										MsgProcess.getInstance().isDealTimeOut=true;
										deal = true;
								}
						}
						if(deal){
								Debug.LogWarning("timeOuttimeOuttimeOuttimeOuttimeOuttimeOut");
								//超时重连
								MsgProcess.getInstance().reConnection();
								// While UnitySocket.isNeedReConnect stays true, this timer keeps
								// running and can trigger another reconnect one interval later.
								if(!UnitySocket.isNeedReConnect) closeTime();
								MsgProcess.getInstance().isDealTimeOut=false;
						}
						
				}
			
		}
		
		
		private MsgProcess ()
		{
				msgVector = new List<DataWriter> ();
				processResponse = new SortedDictionary<short, sendServerData> ();
				// Creating the singleton also starts the processing thread, so the first
				// getInstance call begins the 200 ms loop.
				processThread = new MsgProcessThread (this);	
				t = new Thread (new ThreadStart (processThread.run));
				t.Start ();
		}
	
		public static MsgProcess getInstance ()
		{
				if (instance == null) {
						instance = new MsgProcess ();
				}
				return instance;
		}
		
	
		//多参数处理消息
		public short putMessage (Byte iMsg, ProcessResponse resp, int[] args, params string[] strParam)
		{
				// Layout is one command byte, then each int as 4 little-endian bytes, then each
				// string in writeS form. For example, iMsg 5 with args {7} gives 05 07 00 00 00;
				// the other overload then adds the ID in front. A null args or strParam just skips
				// that part.
				DataWriter dw = new DataWriter ();	
				dw.writeC (iMsg);
				
				if (args != null) {
						for (int i = 0; i < args.Length; i++) {
								dw.writeD (args [i]);
						}
				}
			
				if (strParam != null) {
						for (int i = 0; i < strParam.Length; i++) {
								dw.writeS (strParam [i]);
						}		
				}
				return putMessage (dw, resp);
		}
	
	/// <summary>
	/// Does nothing until setExeOutConnection has given a socket. It bumps the retry count and
	/// closes "mainsocket". If UnitySocket.isNeedReConnect still holds, it opens a new "mainsocket"
	/// at NetConf's address, makes it the send target and requeues every pending packet.
	/// </summary>
	public void reConnection(){
		if (exeOutConnection!=null) {
			
			UnitySocket.addReConnectTime();
			NetManager.getInstance().closeSocket("mainsocket");
			Debug.Log("UnitySocket.isNeedReConnect="+UnitySocket.isNeedReConnect);
			if(UnitySocket.isNeedReConnect){
				Debug.Log("startNewSocket=");
				setExeOutConnection(NetManager.getInstance().startNewSocket("mainsocket", NetConf.sIp, NetConf.iPort));
				//发现超时重传
					reSetPackage();
			}else{
			}
		}
	}	
	//2013-4-5 重连后socket发送包之前的总是发不过去
	public void reSetPackage()
	{
		lock(processResponse){
			if(processResponse.Keys!=null){
				sendServerData tempsendServerData=null;
				// Each pending request restarts its timer and re-adds its already-prefixed packet.
				// The same ID goes out again, so the reply still finds its entry and callback.
				foreach(short _id in processResponse.Keys)
				{
					tempsendServerData=processResponse[_id];
					tempsendServerData.resetTime();
					short id=tempsendServerData.sendID;
					DataWriter dw=tempsendServerData.sendData;
					lock(msgVector){
								msgVector.Add(dw);
							}
				}
			}
		}
	}
	
	//指定socket，发单msg消息
	public short putMessage (DataWriter _dw, ProcessResponse resp)
	{
			// IDs run from 0 to 32765 (see getMsgSUBID), so a request ID never equals the -1 that
			// marks server-pushed messages.
			short id = getMsgSUBID ();
			System.Byte[] con = _dw.getContent ();
			byte[] packet = new byte[con.Length + 2];
			// id is a short, so the 2-byte overload is used: for example id 258 (0x0102) becomes
			// 02 01, matching DataReader.readH on the reply.
			byte[] bytes = FormatTransfer.toLH (id);
			int index = 0;
			Array.Copy (bytes, 0, packet, index, bytes.Length);
			index += bytes.Length;
			Array.Copy (con, 0, packet, index, con.Length);
			// A new writer wraps the prefixed packet, and the caller's writer is left unchanged.
			_dw = new DataWriter (packet);
		
			//添加到队列
			lock (msgVector) {
					msgVector.Add (_dw);

					// While the flag is false, queuing a message sets it and attempts a reconnect.
					// The new request is registered in processResponse only after this, so a
					// reSetPackage run here does not queue it a second time.
					if (!UnitySocket.isNeedReConnect) {
					UnitySocket.isNeedReConnect = true;
						reConnection ();
					}
			}
			//注入消息回调函数
			lock(processResponse){
				// Dictionary.Add throws if the ID is still pending, which can happen after the
				// counter wraps while an old request with that ID waits.
				processResponse.Add (id, new sendServerData (_dw, id, resp));
			}
		
			return id;
	}
	
	
	//分序列处理消息
	public void ProcessMsg ()
	{
		
		// needReConnection is a public flag; it is cleared after a single attempt, whatever the
		// outcome.
		if(needReConnection)
		{
			reConnection();
			needReConnection=false;
		}
		//发送消息
		//消息的input对列拿出来	发送消息
		sendProcessMsg ();
		//获取消息，处理消息
		processSocketResponse ();
	}
	
	/// <summary>
	/// ID of the last reply that carried a request ID; -1 means there has been none yet.
	/// </summary>
	private short beforePackageID = -1;
	//获取消息，处理消息
	private void processSocketResponse ()
	{
		
		// Replies are drained from every open socket, not only the send target.
		List<DataReader> temp = NetManager.getInstance ().getSocketResponse ();
		for (int i = 0; i < temp.Count; i++) {
			// Any received reply resets the reconnect count.
			UnitySocket.clearReConnectTime();
			DataReader dr = temp [i];
			// The first two bytes of every reply are the request ID; the reader is left just past
			// them for the handler.
			short _id = dr.readH ();
			// When the reply ID changes, the previous ID's entry is dropped if it is still
			// pending. For replies 4, 4, 5, entry 4 goes at the first 4 if it has a callback;
			// otherwise it goes when 5 arrives.
			if (beforePackageID != -1 && beforePackageID != _id) {
				lock (processResponse) {
					 if (processResponse.ContainsKey (beforePackageID)) {
						processResponse [beforePackageID].closeTime ();
						processResponse.Remove (beforePackageID);
					 }
				}
			}
			// ID -1 marks a server-pushed message. It goes to MainExeResponse and leaves
			// beforePackageID unchanged.
			if (_id == -1) {
				if (MainExeResponse != null)
					MainExeResponse (dr, MSGPROCESS_STATUS_OK);
			} else {
				
				beforePackageID = _id;
				if (processResponse.ContainsKey (_id)) {
					sendServerData temp2 = null;
					lock (processResponse) {
					 	temp2 = processResponse [_id];
					}
					// If the callback is null, the entry stays pending and its timer keeps running
					// until a reply with another ID removes it.
					if (temp2.Process != null) {
						//一个包只有一个返回值
						lock (processResponse) {
							 // The entry is removed before the callback runs, so each request gets
							 // one callback. Later replies with the same ID fall to
							 // MainExeResponse.
							 processResponse.Remove (_id);
						}
						temp2.closeTime ();
						temp2.Process (dr, MSGPROCESS_STATUS_OK);
					}
				} else {
					// A reply ID that has no entry goes to the main handler; if no handler is set,
					// the reply is dropped.
					if (MainExeResponse != null)
						MainExeResponse (dr, MSGPROCESS_STATUS_OK);
					MonoBehaviour.print("not find _id _id="+_id);
				}
			}
		}
	}

	//消息发送
	private void sendProcessMsg ()
	{
		// Without a target socket, packets stay queued until one is set.
		if (exeOutConnection == null) {
				return;
		}
		if (msgVector.Count == 0) {
				return;
		}	
	

		lock (msgVector) {
				// Every queued packet is handed over in order, and the queue is cleared inside the
				// same lock, so nothing added meanwhile is lost.
				for (int i = 0; i < msgVector.Count; i++) {
						DataWriter temp = msgVector [i];
						exeOutConnection.addRequest (temp);
				}
				msgVector.Clear ();
		}
	}
	
	public static short getMsgSUBID ()
	{
		// Wraps to 0 once the counter reaches 32766: after 32765 is returned, the next call
		// returns 0. So 32766, 32767 and negative values are never issued.
		if (msgID >= 32766) {
			msgID = 0;
		}
		return msgID++;
	}

	/// <summary>
	/// Sets the socket used by sendProcessMsg; reConnection also does nothing until this is set.
	/// </summary>
	public void setExeOutConnection (UnitySocket exeOutConnection)
	{
		this.exeOutConnection = exeOutConnection;
	}

	/// <summary>
	/// Handler for server-pushed messages and for replies with no pending entry.
	/// </summary>
	public ProcessResponse MainExeResponse {
		get {
			return mainExeResponse;
		}
		set {
			mainExeResponse = value;
		}
	}
	
	

	
	private ProcessResponse mainExeResponse;
	private MsgProcessThread processThread;
	public Thread t;
	//重链标志
	public bool needReConnection = false;
	//超时处理锁
	public bool isDealTimeOut=false;

	

	private UnitySocket exeOutConnection;

}


 /// <summary>
 /// Reads values one after another from a byte array, starting at _off; each read advances _off
 /// past what it consumed.
 /// </summary>
 public class DataReader
{

	
	private byte[] _decrypt;
	private int _off = 0;

	public DataReader (byte[] decrypt)
	{
		setReadData (decrypt);
	}
	
	public int getSize ()
	{
		return _decrypt.Length;
	}
	
	public void setReadData (byte[] decrypt)
	{
		_decrypt = decrypt;
		_off = 0;
	}

	/// <summary>
	/// Reads a 4-byte length, then that many bytes. checkLength throws ArgumentOutOfRangeException
	/// if the length is negative or exceeds the bytes remaining.
	/// </summary>
	public byte[] readB ()
	{
		int len = readD ();
		checkLength (len);
		byte[] value = new byte[len];
		Array.Copy (_decrypt, _off, value, 0, len);
		_off += len;
		return value;
	}

	/*
     * read a int
     */
	public int readD ()
	{
				// Little-endian: 2A 00 00 00 reads as 42. Array.Copy throws if fewer than 4 bytes
				// remain.
				byte[] _value = new byte[4];
				Array.Copy(_decrypt, _off, _value, 0, _value.Length);
				_off += _value.Length;
				return FormatTransfer.lBytesToInt(_value);
	}

	/*
     * read 1 byte to int
     */
	public int readC ()
	{
		int _value = -1;
		try {
			// On a read past the end the result is -1. _off has already been incremented by then,
			// so the offset still moves by one.
			_value = _decrypt [_off++] & 0xff;
		} catch (System.Exception) {
			MonoBehaviour.print(" Error ReadC");
		}
		return _value;
	}

	/*
     * read 2 byte to int
     */
	public short readH ()
	{
		// Little-endian short: 02 01 reads as 258, and FF FF reads as -1.
		byte[] _value = new byte[2];
		Array.Copy(_decrypt, _off, _value, 0, _value.Length);
		_off += _value.Length;
		return FormatTransfer.lBytesToShort(_value);
	}

	/*
     * read a length-prefixed UTF-8 string followed by two terminator bytes
     */
	public string readS ()
	{
		string ret = null;
		// A length that fails checkLength leaves ret null, yet _off still moves by len + 2.
		int len = readD();
		try {
			checkLength(len);
			byte[] temp = new byte[len];
			Array.Copy(_decrypt, _off, temp, 0, len);
			ret = System.Text.Encoding.UTF8.GetString(temp);
		} catch (System.Exception e) {
				MonoBehaviour.print ("Data Reader readS is null!======================"+e.ToString());
		}
		// The extra 2 skips the two zero bytes that DataWriter.writeS appends after the text.
		_off += len + 2;
		return ret;
	}
	
	/// <summary>
	/// The new reader shares the same byte array and starts again at offset 0.
	/// </summary>
	public DataReader copyDataReader(){
		DataReader myDataReader=new DataReader(_decrypt);
		return myDataReader;
	}
	
	/// <summary>
	/// Throws if len is negative or longer than the bytes left after _off.
	/// </summary>
	private void checkLength(int len){
		if (len < 0 || len > _decrypt.Length - _off) {
			throw new ArgumentOutOfRangeException("len");
		}
	}
	
	public  int getoff(){
		return _off;
	}
	
	/// <summary>
	/// The offset is set as given, with no range check; the next read reports any problem.
	/// </summary>
	public  void setoff(int _off){
		this._off=_off;
	}
	
	
	
	
} 

/// <summary>
/// Builds a packet by appending little-endian values to a growing memory stream.
/// </summary>
public class DataWriter
{
	
	
	private System.IO.MemoryStream _bao;
	
	public DataWriter() : this((byte[])null)
	{
	
	}
	/** 
     * 从源数据初始化
     * @param data 源数据
     */
	public DataWriter(byte[] data)
	{
		_bao = new System.IO.MemoryStream();
		if (data != null)
			_bao.Write(data, 0, data.Length);
	}
	
	/// <summary>
	/// MemoryStream.ToArray returns a new array, so later writes do not change what was returned.
	/// </summary>
	public byte[] getContent()
	{
		return this.getBytes();
	}

	/** 
     * 返回字节数组
     * @return 字节数组
     */
	private byte[] getBytes()
	{
		return _bao.ToArray();
	}
	
	/// <summary>
	/// Four bytes, lowest first, matching DataReader.readD.
	/// </summary>
	public void writeD(int value)
	{
		byte[] _value = FormatTransfer.toLH(value);
		_bao.Write(_value, 0, _value.Length);
	}
	
	public void writeH(short value)
	{
		byte[] _value = FormatTransfer.toLH(value);
		_bao.Write(_value, 0, _value.Length);
	}
	
	/// <summary>
	/// Only the low 8 bits are kept: 300 is written as 44.
	/// </summary>
	public void writeC(int value)
	{
		_bao.WriteByte(System.Convert.ToByte((value & 0xFF)));
	}
	
	/// <summary>
	/// Writes a 4-byte length, the UTF-8 bytes and then two zero bytes, matching readS. A null text
	/// writes nothing, not even a length.
	/// </summary>
	public void writeS(string text)
	{
		
		if (text != null) {
			byte[] _value = System.Text.Encoding.UTF8.GetBytes(text);
	
			writeD(_value.Length);
			_bao.Write(_value, 0, _value.Length);
			_bao.WriteByte(0);
			_bao.WriteByte(0);
		}
	}

	
	/// <summary>
	/// Writes a 4-byte length and then the bytes, the form readB expects.
	/// </summary>
	public void writeB(byte[] data)
	{
		if (data != null) {
			writeD (data.Length);
		}
		_bao.Write(data, 0, data.Length);
	}
	
	/// <summary>
	/// Writes eight bytes, lowest first, one shift of 8 bits at a time.
	/// </summary>
	public void writeL(long value)
	{
		_bao.WriteByte((byte) (value & 0xFF));
		_bao.WriteByte((byte) ((value >> 8) & 0xFF));
		_bao.WriteByte((byte) ((value >> 16) & 0xFF));
		_bao.WriteByte((byte) ((value >> 24) & 0xFF));
		_bao.WriteByte((byte) ((value >> 32) & 0xFF));
		_bao.WriteByte((byte) ((value >> 40) & 0xFF));
		_bao.WriteByte((byte) ((value >> 48) & 0xFF));
		_bao.WriteByte((byte) ((value >> 56) & 0xFF));
	}
	
}


/// <summary>
/// Converts ints and shorts to and from byte arrays in low-first (LH) or high-first (HH) order.
/// </summary>
class FormatTransfer
{
	public FormatTransfer ()
	{
	}

	/**
	* 将int转为低字节在前，高字节在后的byte数组
	*/
	public static byte[] toLH (int n)
	{
	
		// 258 becomes 02 01 00 00.
		byte[] b = new byte[4];
		b [0] = (byte)(n & 0xff);
		b [1] = (byte)(n >> 8 & 0xff);
		b [2] = (byte)(n >> 16 & 0xff);
		b [3] = (byte)(n >> 24 & 0xff);
		return b;
	}

	/** 
   * 将int转为高字节在前，低字节在后的byte数组
   */
	public static byte[] toHH (int n)
	{
		// 258 becomes 00 00 01 02.
		byte[] b = new byte[4];
		b [3] = (byte)(n & 0xff);
		b [2] = (byte)(n >> 8 & 0xff);
		b [1] = (byte)(n >> 16 & 0xff);
		b [0] = (byte)(n >> 24 & 0xff);
		return b;
	}

	/** 
   * 将short值转换为低字节在前高字节在后的byte数组(相当于c/c++在x86上的存储结构)
   *
   * @param n short 数
   * @return byte[] 数组
   */
	public static byte[] toLH (short n)
	{
		byte[] b = new byte[2];
		b [0] = (byte)(n & 0xff);
		b [1] = (byte)(n >> 8 & 0xff);
		return b;
	}

	/** 
   * 将short值转换为高字节在前低字节在后的byte数组
   */
	public static byte[] toHH (short n)
	{
		byte[] b = new byte[2];
		b [1] = (byte)(n & 0xff);
		b [0] = (byte)(n >> 8 & 0xff);
		return b;
	}

	/**
	* 将高字节数组转换为int
	*/
	public static int hBytesToInt (byte[] b)
	{
		// Big-endian: the total is multiplied by 256 after each of the first three bytes, then the
		// last byte is added, so 00 00 01 02 gives 258.
		int s = 0;
		for (int i = 0; i < 3; i++) {
			if (b [i] >= 0) {
				s = s + b [i];
			} else {
				s = s + 256 + b [i];
			}
			s = s * 256;
		}
		if (b [3] >= 0) {
			s = s + b [3];
		} else {
			s = s + 256 + b [3];
		}
		return s;
	}

	/**
	* 将低字节数组转换为int
	*/
	public static int lBytesToInt (byte[] bt)
	{
		// Copying into sbyte makes bytes of 128 and above negative, and the +256 branch maps them
		// back to 0..255. Bytes are taken from b[3] down to b[0]. In the default unchecked
		// context, FF FF FF FF wraps around to -1.
		sbyte[] b = new sbyte[bt.Length];
				Buffer.BlockCopy(bt, 0, b, 0, bt.Length);
		int s = 0;
		for (int i = 0; i < 3; i++) {
			if (b [3 - i] >= 0) {
				s = s + b [3 - i];
			} else {
				s = s + 256 + b [3 - i];
			}
			s = s * 256;
		}
		if (b [0] >= 0) {
			s = s + b [0];
		} else {
			s = s + 256 + b [0];
		}
		return s;

	}

	/** 高字节数组到short的转换 */
	public static short hBytesToShort (byte[] b)
	{
		int s = 0;
		if (b [0] >= 0) {
			s = s + b [0];
		} else {
			s = s + 256 + b [0];
		}
		s *= 256;
		if (b [1] >= 0) {
			s = s + b [1];
		} else {
			s = s + 256 + b [1];
		}
		// The cast wraps: FF FF sums to 65535 and becomes -1.
		short result = (short)s;
		return result;
	}

	/** 低字节数组到short的转换 */
	public static short lBytesToShort (byte[] b)
	{
		// b[1] is the high byte and b[0] the low byte, so 02 01 gives 258; FF FF gives -1 after
		// the cast, the push-message ID.
		int s = 0;
		if (b [1] >= 0) {
			s = s + b [1];
		} else {
			s = s + 256 + b [1];
		}
		s *= 256;
		if (b [0] >= 0) {
			s = s + b [0];
		} else {
			s = s + 256 + b [0];
		}
		short result = (short)s;
		return result;
	}
}
public class NetConf
{
		public NetConf ()
		{
		}
		
	/// <summary>
	/// The address comes from environment variable GAME_SERVER_IP when it is set, otherwise from
	/// the default.
	/// </summary>
	public static string sIp = System.Environment.GetEnvironmentVariable("GAME_SERVER_IP") ?? "203.0.113.10";
	/// <summary>
	/// If GAME_SERVER_PORT is set to something that is not a number, int.Parse throws during type
	/// initialization, and NetConf then cannot be used.
	/// </summary>
	public static int iPort = int.Parse(System.Environment.GetEnvironmentVariable("GAME_SERVER_PORT") ?? "7001");
	public static int Wait_ReConnect_Second = 3000;

}


/// <summary>
/// Singleton holding open sockets by name; opening, closing and reading responses lock the table,
/// since the network thread and the timer threads both use it.
/// </summary>
public class NetManager
{
		
		
		private NetManager ()
	{
			allOpenSocket = new SortedDictionary<string, UnitySocket> ();
	}
	private static NetManager instance = null;
    private static object lockobj = new object();
	public static NetManager getInstance ()
	{
		// Creation happens inside the lock, so concurrent first calls build only one instance.
		lock (lockobj) {
		 if(instance==null)	
		 {		
				instance = new NetManager ();
				
		 }
		}
		return instance;
	}

		
		/// <summary>
		/// If the name is already registered, the existing socket is returned and the given url and
		/// port are ignored. Otherwise a new socket is created, opened and registered under the
		/// name.
		/// </summary>
		public UnitySocket startNewSocket (string socketName, string url, int pront)
		{
				UnitySocket tempSocketConnection;
				lock (allOpenSocket) {
				if (!allOpenSocket.ContainsKey (socketName)) {
						tempSocketConnection = new UnitySocket (socketName);
						tempSocketConnection.setConnectionInfo (url, pront);
						tempSocketConnection.openConnection ();
						allOpenSocket.Add (socketName, tempSocketConnection);
				} else {
						tempSocketConnection = allOpenSocket [socketName];
				}
				}
				return tempSocketConnection;	
		}

		
		/// <summary>
		/// Returns null when no socket has that name.
		/// </summary>
		public UnitySocket getSocket (string socketName)
		{
				if (!allOpenSocket.ContainsKey (socketName)) {
						return null;
				}
				return allOpenSocket [socketName];
			
		}
		
		/// <summary>
		/// Closes the socket and removes it from the table. Returns false when the name is unknown.
		/// </summary>
		public bool closeSocket (string socketName)
		{
				lock (allOpenSocket) {
				if (allOpenSocket.ContainsKey (socketName)) {
						allOpenSocket [socketName].close ();
						allOpenSocket.Remove (socketName);
						return true;
				}
				}
				return false;
		}
		
		/// <summary>
		/// Closes every socket, then clears the table; the return value is how many were closed.
		/// </summary>
		public int closeAllSocket ()
		{
				int closeNum = 0;
				if (allOpenSocket.Count != 0) {
						for (int i = 0; i < allOpenSocket.Count; i++) {
								UnitySocket temp = allOpenSocket.ElementAt (i).Value;
								temp.close ();
								closeNum++;
						}
						allOpenSocket.Clear ();
				}
				return closeNum;
		}
		
	
		/// <summary>
		/// An unknown name only prints a message, and MsgProcess keeps its previous target.
		/// </summary>
		public void setExeOutConnection(string socketName){
				if (allOpenSocket.ContainsKey (socketName)) {
						MsgProcess.getInstance ().setExeOutConnection(allOpenSocket[socketName]);
				} else {
						MonoBehaviour.print("not find socketChanl ............"+socketName);
				}
		}
		
		public  List<DataReader> getSocketResponse ()
		{
				List<DataReader> result = new List<DataReader> ();
				lock (allOpenSocket) {
				if (allOpenSocket.Count != 0) {
						for (int i = 0; i < allOpenSocket.Count; i++) {
								UnitySocket temp = allOpenSocket.ElementAt (i).Value;
								// Drains each socket until getResponse returns null. Sockets are
								// visited in sorted name order.
								while (true) {
										DataReader dr = temp.getResponse ();
										if (dr != null) {
												result.Add (dr);
										} else {
												break;
										}
								}
						}
				}
				}
				return result;
		}
		
		//	 SOKECT定向
		
		public List<DataReader> getSocketResponse (string socketName)
		{
				// Same draining for one named socket; an unknown name gives an empty list.
				List<DataReader> result = new List<DataReader> ();
				if (allOpenSocket.ContainsKey (socketName)) {
						UnitySocket temp = allOpenSocket [socketName];
						while (true) {
								DataReader dr = temp.getResponse ();
								if (dr != null) {
										result.Add (dr);
								} else {
										break;
								}
						}		
				}
				return result;
		}
		
		
		
		private SortedDictionary<string,UnitySocket> allOpenSocket;
		private List<UnitySocket> openSocketChannel;
	
}

/// <summary>
/// Opens the connection once, then every 200 ms sends and then reads packets. Any exception is
/// logged as an error and Abort is called on socket.t.
/// </summary>
internal class SocketThread
{
	private UnitySocket socket;
	
	public SocketThread (UnitySocket socket)
	{
		this.socket = socket;
	}
 
	public void run ()
	{

		try {
			socket.openSocketConnection ();
			while (true) {
				socket.sendSocketPack ();
				socket.getSocketPack ();
				Thread.Sleep(200);
			}
		} catch (Exception ex) {
			Debug.LogError(ex.ToString());
			socket.t.Abort();
		}
	}

}
