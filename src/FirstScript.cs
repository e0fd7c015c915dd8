/*
 * Drives client start-up. Start sets up paths, the scene manager and the local database, and when
 * a saved database version and file both exist lets the next Update start Readyrun on a background
 * thread. That thread fetches the resource lists and calls DoGameInvoke, which runs start-up
 * hooks, opens the main socket and sends the first-connect request. The reply reaches dealIOData,
 * which may fetch a newer database and raises GameInvokeOver so Update runs invokeMyGame on the
 * main thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;



namespace AssemblyCSharp{


	public class FirstScript : SendServerEventProcess {		

		/// <summary>
		/// Update starts Readyrun only while this is false and sets it true first, so one thread is
		/// started per reset.
		/// </summary>
		public static bool isBeginReadyData = true;
		public static bool isDownSuccess = true;
		public static bool canDownRes = false;
		/// <summary>
		/// 更新进度
		/// </summary>
		public LoadingResSlider loadingResSlider;
		
		/// <summary>
		/// 更新新版本
		/// </summary>
		public GameObject downloadnewclient;
		
		public bool canLogin = false;

		public static bool isDoneReadyData;

		public Thread tReady;
		
		private void Start(){
			isBeginReadyData = true;
			//全局变量初始化
			GlobalGame.initAll();
			base.Start();
			//场景管理器初始化
			GameObject tGO = GameObject.Find("ScenceManager");
			if(tGO == null){
				GameObject tScenceManager = (GameObject)Instantiate(Resources.Load("ScenceManager"));
				tScenceManager.GetComponent<ScenceManager>().loadingResSlider = loadingResSlider;
				tScenceManager.name = "ScenceManager";	
			}

			DBconfig.init();

			object[] obj = new object[2];
			//获取登录信息
			Tencent.TencentInit();	
			Tencent.PhoneInfo();		
			// The saved version is kept only if the database file exists too; otherwise the client
			// version is assumed, the bundled database is released and isBeginReadyData is left
			// true here.
			if (PlayerPrefs.HasKey("sDBVersion"))
			{
				PlayerPrefsDBVersion = PlayerPrefs.GetString("sDBVersion");
				if (!File.Exists(GlobalGame.DBPath + "/" + DBconfig.DBName))
				{
					PlayerPrefsDBVersion = GlobalGame.ClientDBVersion;
					StartCoroutine(DownLoadDB.ReleaseDB());
				}
				else
				{
					isBeginReadyData = false;
				}
			}
			else
			{
				PlayerPrefsDBVersion = GlobalGame.ClientDBVersion;
				StartCoroutine(DownLoadDB.ReleaseDB());
			}
		}

		/// <summary>
		/// Runs on a background thread; an exception is logged and shows the disconnect dialog, as a
		/// failed download does.
		/// </summary>
		public void Readyrun() {
			try
			{
				DownLoadConf();
			}catch (Exception e){
				GlobalGame.isShowDisconnectDialog = true;
				Debug.LogError(e.ToString());
			}
		}
		
		public void DownLoadConf() {
			// The old resource list is fetched only when absent; the new list is always deleted
			// and fetched again.
			if (!File.Exists(GlobalGame.ResTxtPath + "/"+ResOldBeanManager.ResTxtName)) {
				isDownSuccess |= DownLoadtxt.GetRes();
			}
			if (!GlobalGame.isShowDisconnectDialog) {
				if (File.Exists(GlobalGame.ResTxtPath + "/"+ResOldBeanManager.NewResTxtName)) {
					File.Delete(GlobalGame.ResTxtPath + "/"+ResOldBeanManager.NewResTxtName);
				}
				isDownSuccess |= DownLoadtxt.GetNewRes();
			}
			if (!GlobalGame.isShowDisconnectDialog) {
				isDoneReadyData = true;
				DoGameInvoke();
			}
		}
		
		public bool GameInvokeOver = false;


		public void Update() {
			//do sth when invoke GameStart
			base.Update();
			// Clearing the flag before invokeMyGame makes each raise run once, and it takes
			// priority over starting the load thread.
			if (GameInvokeOver) {
				GameInvokeOver = false;
				invokeMyGame();
				
			} else if (!isBeginReadyData) {
				isBeginReadyData = true;
				this.tReady = new Thread(this.Readyrun);
				tReady.Start();
			}
		}

		private ArrayList preLoad = new ArrayList();


		private	int iLoadCount = 0;
		/// <summary>
		/// Loads each resource of the first scene in its own coroutine, passing the list index to
		/// setMyLoading; an empty list finishes at once.
		/// </summary>
		public void PrePareFirstScence() {
			preLoad = ScenceManager.getScenceResList("qqenternew", false);
			if (preLoad.Count > 0) {
				for (int i = 0; i < preLoad.Count; i++) {
					StartCoroutine (ResOldBeanBasic.getInstance ().getRes ((ResOldBean)preLoad [i], new setMyObj (setMyLoading), i));
				}	
			}else {
				perPareNextOver();
			}
			
			Resources.UnloadUnusedAssets();
		}
		/// <summary>
		/// With three resources the third callback sees iLoadCount 2, equal to Count - 1, and calls
		/// perPareNextOver, which sets isLoadFirstScence.
		/// </summary>
		public void setMyLoading(UnityEngine.Object o, System.Object i) {
			ResOldBean bean = (ResOldBean)preLoad[int.Parse(i+"")];
			if (iLoadCount == preLoad.Count - 1) {
				perPareNextOver();
			}
			iLoadCount++;
		}
		
		public void perPareNextOver() {
			iLoadCount = 0;
			this.preLoad.Clear();
			GlobalGame.isLoadFirstScence.Set();
		}

		/// <summary>
		/// Runs on the tReady thread; the socket and its response handler are set before
		/// FirstConnectLogic sends the first request.
		/// </summary>
		public void DoGameInvoke() {
			StartGame();

			ResOldBeanManager tConfigureManager = (ResOldBeanManager)BeanManager.getManagerInstance("ResOldBeanManager");
			tConfigureManager.dosthOnStartGame();  
			BasicHandler.initAllHandler();
			MsgProcess.getInstance().setExeOutConnection(NetManager.getInstance().startNewSocket("mainsocket", NetConf.sIp, NetConf.iPort));
			MsgProcess.getInstance().MainExeResponse = new MsgProcess.ProcessResponse(CacheManager.getInstance().RecceiveDataHandler);
			FirstConnectLogic();
		}

		public void receivePhoneInfo(string phoneinfo){
			 
			// Turns a=1&b=2 into two pairs for ButtonPara and PhoneInfoTable; parts without '='
			// are skipped, text after a second '=' is dropped, and a repeated key makes
			// Hashtable.Add throw.
			String[] ss = phoneinfo.Split(new char[] { '&'}); 
			if(GlobalGame.PhoneInfoTable == null)
				GlobalGame.PhoneInfoTable = new Hashtable();
			if (buttonPara == null) {
				buttonPara = new ButtonPara();
			}
			for ( int i = 0;i<ss.Length;i++) {
				
				String sss = ss[i];
				if(sss.IndexOf("=")>=0){
					String[] con = sss.Split(new char[] { '='});
					buttonPara.setPara(con[0].Trim(),con[1].Trim());
					GlobalGame.PhoneInfoTable.Add(con[0].Trim(),con[1].Trim());
				}
				
				
			}
		}
				
		public void FirstConnectLogic() {
            this.sLogicName = "FirstConnectLogic|FirstConnect";
            unLockWindow(this.sLogicName);
            SendServerDele dele = new SendServerDele(this.sendToServer);
            dele.BeginInvoke(null, null);
		}

		/// <summary>
		/// Runs from Update, so PlayerPrefs is written on Unity's main thread; the download thread
		/// is created only while tDownLoad is null.
		/// </summary>
		public void invokeMyGame() {
			if (!GlobalGame.isShowDisconnectDialog) {
				PlayerPrefs.SetString("sDBVersion", this.sNewDBVersion);
				PlayerPrefs.Save();
				if(GlobalGame.tDownLoad == null){
					GlobalGame.tDownLoad = new Thread(new ThreadStart(QQDLThread.run));
					if(GlobalGame.tDownLoad == null){
						Debug.Log("Thread is null");
					}else{
						GlobalGame.tDownLoad.Start ();
					}
					
				}
				
				GlobalGame.Game_Status = GlobalGame.Game_Status_CreateDB_Done;
			}
		}

		public override IOData getIOData() {
			IOData tIOData = new IOData(50, this.sLogicName, null);
			tIOData.sourceType = IOSourcetype.sourceType_NET;
			tIOData.dataType = IODataType.dataType_Logic;			
			return tIOData;
		}

		public override void dosthActive() {
			base.dosthActive();
			gameObject.transform.FindChild("enter-Panel").gameObject.SetActive(true);

			gameObject.transform.FindChild("Loading").gameObject.SetActive(true);

			// Any mismatch with the configured client version shows the update panel, stops the
			// slider and blocks login.
			String clientVersion = ((ConfigureBean)((ConfigureManager)BeanManager.getManagerInstance("ConfigureManager")).getBeanWithOutNet("basicconf")).OpsClientVersion;

		
			if(!GlobalGame.ClientVersion.Equals(clientVersion)){
				var myLabel = downloadnewclient.transform.FindChild("Label").GetComponent<UILabel>();
				myLabel.text = ((ConfigureBean)((ConfigureManager)BeanManager.getManagerInstance("ConfigureManager")).getBeanWithOutNet("basicconf")).OptestVersionTip;

				downloadnewclient.SetActive(true);
				loadingResSlider.isStop = true;
				canLogin=false;
			}
			else{
				canLogin=true;
			}
		}
	
		public string key = "";
		public string sLogicName = "";

		public string sNewDBVersion = "";
		public string PlayerPrefsDBVersion = "";
		
		/// <summary>
		/// On a success reply the server's database version is stored and downloaded only when
		/// non-empty and different from the local one. GameInvokeOver is raised even for a failed
		/// or null reply.
		/// </summary>
		public override void dealIOData(ButtonPara buttonPara, IOData iodata) {
			IOData tIOData = (IOData)iodata;
			ServerLogicReturn serverLogicReturn = (ServerLogicReturn)tIOData.getO();
			if ((serverLogicReturn != null) && ("success".Equals(serverLogicReturn.getsResult()))) {
				GlobalGame.Game_Status = GlobalGame.Game_Status_CreateDB;
				ConfigureManager tConfigureManager = (ConfigureManager)BeanManager.getManagerInstance("ConfigureManager");
				ConfigureBean tConfig = (ConfigureBean)tConfigureManager.getBeanWithOutNet("basicconf");
				sNewDBVersion = tConfig.OpsDBVersion;
				if (!StringDeal.isNull(this.sNewDBVersion) && (!this.sNewDBVersion.Equals(this.PlayerPrefsDBVersion))){
					DownLoadDB.GetDB();
				}
			}
			this.GameInvokeOver = true;
		}

		/// <summary>
		/// Calls dosthOnStartGame on each StartGameIMP implementation through T; isStart is set
		/// even if that throws, so waiters are released either way.
		/// </summary>
		public static void StartGame() {
			try {
				Type tType = typeof(StartGameIMP);
				T.excuteAllIMPMethod(tType, "dosthOnStartGame", null, null, null);
			}
			catch (Exception e) {
				Debug.LogException(e);
			}
			GlobalGame.isStart.Set();			
		}

		/// <summary>
		/// Runs the table statements from FirstCreateManager in order, closes the connection in
		/// finally, and sets CreateDB_Done even after a logged exception.
		/// </summary>
		public void CreateDB() {
			List<DBparameter> tList = null;
			DBManager2 tDBManager = null;
			try {
				tList = new List<DBparameter>(10);
				
				FirstCreateManager tConfigureManager = (FirstCreateManager)BeanManager.getManagerInstance("FirstCreateManager");
				tConfigureManager.CreateTable(tList);
				tDBManager = new DBManager2();
				if (tList.Count > 0) {
					foreach(DBparameter tDBparameter in tList) {
						tDBManager.DoSql(tDBparameter);
					}
				}
				
			}catch (Exception e) {		
				Debug.Log(e.ToString());
			}finally {
				if (tDBManager != null) {
					tDBManager.CloseSqlConnection();
				}
			}
			GlobalGame.Game_Status = GlobalGame.Game_Status_CreateDB_Done;
		}
	}
}
