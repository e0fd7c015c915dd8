/*
 * Process-wide static state for the client: file paths filled by initAll from Unity's persistent
 * and streaming-asset folders, wait handles that let threads signal steps of start-up and screen
 * locking, the integer game status codes, version strings and per-session login data. initAll must
 * run before any path is read, since every path starts empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using DBBeanName;
using UnityEngine;



namespace AssemblyCSharp{

	public class GlobalGame {
		
		public static string persistentDataPath = "";
		public static string ResHead = "";
		public static string MystreamingAssetsPath = "";
		public static string ResTxtPath = "";
		public static string DBPath = "";

		public static Thread tDownLoad =null;
		/** 是否重新登录 */
		public static bool isReLogin = false;
		/** game是否已经启动 */
		public static bool isStartGame = false;
		/** game是否active */
		public static bool isActive = false;
		/** 检查配置表是否下载完成 */
		public static ManualResetEvent isDownLoadConf = new ManualResetEvent(false);
		/** 第一次firstconnect协议是否ok */
		public static ManualResetEvent FirstConnectLogicOver = new ManualResetEvent(false);
		/** 检查数据库是否下载完成 */
		public static ManualResetEvent isDownLoadDB = new ManualResetEvent(false);
		/** game开始初始化 */
		public static ManualResetEvent isStart = new ManualResetEvent(false);
		/** 第一个场景初始化 */
		public static ManualResetEvent isLoadFirstScence = new ManualResetEvent(false);
		/** 检查资源是否下载完成 */
		public static ManualResetEvent isDownLoadRes = new ManualResetEvent(false);
		
		public static ManualResetEvent isPrePareAllRes = new ManualResetEvent(false);
		/** IO线程是否开始处理数据 */
		public static AutoResetEvent isReadingData = new AutoResetEvent(true);



		/** 用户Info */
		public static UserBean UserBean;
		/** 用户uid */
		public static String sUID = "";		
 
		public static string sGameTitle = "进击世界杯";
		public static string sGameImageurl = "http://cdn.example:9001/10000/downloadapk/jjsjbgif.png";
		public static string sGameDownloadurl = "http://download.example/download.jsp";
		
		/// <summary>
		/// The environment variable, when set, overrides the built-in address for the resource
		/// server.
		/// </summary>
		public static readonly string ResServerUrl = System.Environment.GetEnvironmentVariable("GAME_RES_SERVER_URL") ?? "http://203.0.113.10:9001/download";
		
		/// <summary>
		/// Status codes rise with progress; LockWindowManager uses '&gt;' against Game_Status_Game
		/// to drop back from the IO and lock states.
		/// </summary>
		public static int Game_Status_NOLogin = -1;
		//db不完整
		public static int Game_Status_CreateDB = 0;
		//db完整
		public static int Game_Status_CreateDB_Done = 1;
		//登录中
		public static int Game_Status_Login = 2;
		//已进入游戏
		public static int Game_Status_Game = 3;
		//正在处理数据包
		public static int Game_Status_IOReading = 4;
		//进入锁屏状态
		public static int Game_Status_LockWindow = 5;
		
		/** iodata完成 */
		public static AutoResetEvent IODone = new AutoResetEvent(false);

		/** clientdata完成 */
		public static AutoResetEvent isDataListDone = new AutoResetEvent(false);

		/// <summary>
		/// Reset whenever a lock is added and set when LockWindowManager releases the last lock.
		/// </summary>
		public static ManualResetEvent ReleaseLockWindow = new ManualResetEvent(false);

		/** 游戏状态,-1 没有登录界面,1 db创建完成 */
		private static int game_Status = Game_Status_NOLogin;

		public static int Game_Status{
			get { return game_Status; }
			set { game_Status = value; }
		}
		/// <summary>
		/// Loads the user bean for sUID on first read and caches it until set to null, so a changed
		/// sUID needs the cache cleared first.
		/// </summary>
		public static UserBean MyUserBean{
			get
			{
				if ((UserBean)null == UserBean){
					UserBean = (UserBean)BeanManager.getManagerInstance("UserBeanManager").getBean(sUID);
				}
				return GlobalGame.UserBean; 
			}
			set{ GlobalGame.UserBean = value; }
		}

		public static void initAll() {
			persistentDataPath = Application.persistentDataPath;
			ResHead = "file:///" + Application.persistentDataPath;
			MystreamingAssetsPath = Application.streamingAssetsPath;
			DBPath = Application.persistentDataPath;
			ResTxtPath = Application.persistentDataPath;
		}


		public readonly static int PacketResVersion = 2;
		//客户端检查版本
		public readonly static string ClientVersion = "1.6.6";
		//db检查版本
		public readonly static string ClientDBVersion = "1.0.0";

		/// <summary>
		/// 音乐音量等级
		/// </summary>
		public static float BothStrenthTypeLow = 2;			 
		public static float BothStrenthTypeHight = 1;

		/// <summary>
		/// 用于赛车游戏体验场景优化
		/// </summary>
		public static Vector3 ViewCameraPosition = new Vector3(-4700, -285, 0);

		/** 过滤相同协议 */
		public static int Seq = 0;
		/** 是否显示断线提示框 */
		public static bool isShowDisconnectDialog = false;
		/** 是否出现网络波动，阻止用户发送信息和请求 */
		public static bool isShowNetWorse = false;

		public static String pay_token = "";
		public static String pfKey = "";
		public static String pf = "";
		public static Texture2D tex = null;

		public static Hashtable QQLoginTable = null;
		public static Hashtable PhoneInfoTable = null;
		public static Hashtable QQSpriteTable = null;
		public static object obj = new object();

		public static FriendFightBean fightfriend = null;
		public static List<Bean> cardMapvalues_OLD = null;

		
		
		/// <summary>
		/// Clears session data for a new login; paths, wait handles, Game_Status and tDownLoad keep
		/// their values.
		/// </summary>
		public static void ReSetData() {
			cardMapvalues_OLD = null;
			fightfriend = null;
			QQSpriteTable = null;
			obj = new object();
			QQLoginTable = null;
			tex = null;
			pay_token = "";
			pfKey = "";
			pf = "";
			isShowDisconnectDialog = false;
			isShowNetWorse = false;
			Seq = 0;
			// Goes through the property setter, which only nulls the cached bean, as the next line
			// also does.
			MyUserBean = null;
			UserBean = null;
			sUID = "";
			PhoneInfoTable = null;
		}
	}
}
