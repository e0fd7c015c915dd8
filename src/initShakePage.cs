/*
 * Drives a lottery page of eight buttons, Button-1 to Button-8, where a highlight steps around the
 * ring and stops on the prize index the server reports. initPage and fresh fill the labels with
 * the remaining chances and the current time window, and initPage also draws each button's prize
 * card. shakeDo checks the remaining counts, speeds the highlight up and sends the request on
 * another thread. dosthActive, also reached on disconnect, reads the prize index and calls
 * beginStop, whose repeating setSpeed slows the highlight until Update halts it on that index and
 * invokes end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class initShakePage : SendServerEventProcess
	{
		/// <summary>
		/// True from a shake request until end runs. Update plays the step sound only while it is
		/// set.
		/// </summary>
		public bool isBeginShake = false;
		/// <summary>
		/// The button number, 1 to 8, that the highlight must stop on. A value of 0 lets it stop on
		/// the next step once readyStop is set.
		/// </summary>
		public int iStopIndex = 0;
		public bool isBeginStop = false;
		public bool readyStop = false;
		public bool isStopped = false;
		/// <summary>
		/// Fired once by end and then cleared. dosthActive adds the shake button's handler before
		/// each stop.
		/// </summary>
		public endRoundDelegate MyendRoundDelegate;
		public int iRepeatTimes = 0;
		/// <summary>
		/// The currently lit button, 1 to 8. OnEnable re-reads it from whichever button is lit.
		/// </summary>
		private int activeIndex = 1;
		/// <summary>
		/// The number of frames Update waits between highlight steps. It is 5 while shaking fast
		/// and 100 at the idle pace, and setSpeed raises it to slow the ring down.
		/// </summary>
		public int iActiveMax = 100;
		private int iActiveSet = 0;
		/// <summary>
		/// pos and posvector are aligned by button number minus one. dosthbeforeexit uses posvector
		/// to put each button back.
		/// </summary>
		public List<GameObject> pos;
		public List<Vector3> posvector;
		private GameObject sound;
		public GameObject qqnorestshake;
		public GameObject qqnorestshakeall;
		public GameObject lockBackGround;
		public GameObject L_rest;
		private int iMaxRepeatTimes = -1;
		/// <summary>
		/// Blocks shakeDo from running again until a request is refused or the page is enabled
		/// again.
		/// </summary>
		public bool canshake = true;
		/// <summary>
		/// Copied from the page's buttonPara. When it is set, a page with no chances left draws
		/// each prize card instead of showing the card back.
		/// </summary>
		public string isreceive = string.Empty;
		private string sLogicName = "ShakeLogic|shake";
		public string errstr = string.Empty;

		public void Start ()
		{
			base.Start ();
			// A non-positive pace would make Update step every frame, so it falls back to 100.
			if (iActiveMax <= 0) {
				iActiveMax = 100;
			}
			if (buttonPara != null) {
				isreceive = "" + buttonPara.getPara ("isreceive");
			}
			initPage ();
		}
	
		public void beginStop (int iIndex, float iDesSpeedTime, float repeatRate, int iMaxRepeatTimes)
		{
			isBeginStop = true;
			iStopIndex = iIndex;
			this.iMaxRepeatTimes = iMaxRepeatTimes;
			// After iDesSpeedTime seconds, setSpeed repeats every repeatRate seconds until it
			// cancels itself.
			InvokeRepeating ("setSpeed", iDesSpeedTime, repeatRate);
		}
	
		public void setSpeed ()
		{
			iRepeatTimes++;
			iActiveMax = iActiveMax + 10;
			// Slowing stops once the pace reaches 50 or the call cap is hit. From the shaking pace
			// of 5 with a cap of 5, the calls give 15, 25, 35, 45 and 55, so the fifth call, 4
			// seconds after beginStop, sets readyStop. From the idle pace of 100, the first call
			// already stops.
			if (iActiveMax >= 50 || iRepeatTimes >= iMaxRepeatTimes) {
				readyStop = true;
				CancelInvoke ("setSpeed");
			}
		}
	
		public void OnEnable ()
		{
			reSetShakeBox ();
			BeanManager.RegistUpdateInfo ("AssemblyCSharp.ShakeBeanManager", new updateInfo (fresh));
			ProcessManager.AddNetDisConnectDele (new NetDisConnectDele (NetDisConnect));
			// Finds the first lit button, so cycling resumes from where it last stopped.
			for (int i = 1; i < 9; i++) {
				Transform buttonItem = this.gameObject.transform.FindChild ("Button-" + i);
				if (buttonItem.FindChild ("Background-light").gameObject.activeInHierarchy) {
					activeIndex = i;
					break;
				}
			}
			initPage ();
			transform.GetComponent<ShakePage> ().RegeditShake (new shakeDelegate (shakeDo));
			canshake = true;
		}
	
		public override string dosthbeforeenter ()
		{
			return string.Empty;
		}
	
		public override void dosthbeforeexit ()
		{
			base.dosthbeforeexit ();
			// Fresh delegates with the same target and method compare equal to the ones added in
			// OnEnable.
			ProcessManager.RemoveNetDisConnectDele (new NetDisConnectDele (NetDisConnect));
			BeanManager.RemoveUpdateInfo ("AssemblyCSharp.ShakeBeanManager", new updateInfo (fresh));
			GameObject buttonshake = gameObject;
			this.gameObject.transform.FindChild ("Sprite (db_bg)").gameObject.SetActive (false);
			// The eight buttons are restored only when pos holds at least eight entries.
			// reSetShakeBox empties pos, so pos must be refilled after the last reset for this to
			// run.
			if (pos != null && pos.Count >= 8) {
				for (int i = 1; i < 9; i++) {
					pos [i - 1].SetActive (true);
					buttonshake.transform.FindChild ("Button-" + i).gameObject.transform.localPosition = posvector [i - 1];
				}
				pos [iStopIndex - 1].transform.FindChild ("light").gameObject.SetActive (false);
			}
			transform.GetComponent<ShakePage> ().removeShake (new shakeDelegate (shakeDo));
		}
	
		public void shakeDo (ShakePage shakePage)
		{
			if (!canshake) {
				return;
			}
			canshake = false;
			int iLeftShakeTimes = 1;
			int iLeftShakeAllTimes = 0;
			// Without a ShakeBean, the defaults give one chance but zero shakes, so the request is
			// refused with qqnorestshakeall.
			Bean zeroShakeBean = BeanManager.getManagerInstance (typeof(ShakeBeanManager)).getBeanWithOutNet (GlobalGame.sUID);
			if (zeroShakeBean != null) {
				Bean configureBean = BeanManager.getManagerInstance (typeof(ConfigureManager)).getBeanWithOutNet ("basicconf");
				if (configureBean != null) {
					// Chances left today are the configured limit minus the shakes already used.
					// For example, limit 3 with 1 used leaves 2.
					iLeftShakeTimes = ((ConfigureBean)(configureBean)).OpiShakeTimeLimit - ((ShakeBean)(zeroShakeBean)).OpiShakeTime;
				}
				iLeftShakeAllTimes = ((ShakeBean)(zeroShakeBean)).OpiCanShakeTime;
			}
			if (iLeftShakeTimes <= 0) {
				// ActiveGameObject is swapped only for the setActiveObj call so the notice
				// appears, then the page's own list is restored. The shake is then re-registered
				// and re-armed for another try.
				GameObject[] goArray = ActiveGameObject;
				ActiveGameObject = new GameObject[]{ qqnorestshake };
				setActiveObj ();
				ActiveGameObject = goArray;
				transform.GetComponent<ShakePage> ().isShaking = false;
				transform.GetComponent<ShakePage> ().RegeditShake (new shakeDelegate (shakeDo));
				canshake = true;
				return;
			}
			if (iLeftShakeAllTimes <= 0) {
				GameObject[] goArray = ActiveGameObject;
				ActiveGameObject = new GameObject[]{ qqnorestshakeall };
				setActiveObj ();
				ActiveGameObject = goArray;
				transform.GetComponent<ShakePage> ().isShaking = false;
				transform.GetComponent<ShakePage> ().RegeditShake (new shakeDelegate (shakeDo));
				canshake = true;
				return;
			}
	
			if (lockBackGround != null) {
				lockBackGround.SetActive (true);
			}
			reSetShakeBox ();
			// A pace of 5 frames per step gives the fast spin while the request is out.
			iActiveMax = 5;
			isBeginShake = true;
			unLockWindow (sLogicName);
			SendServerDele ssd = new SendServerDele (sendToServer);
			// BeginInvoke runs sendToServer on a thread-pool thread, so shakeDo returns at once
			// and Update keeps spinning.
			ssd.BeginInvoke (null, null);
		}
	
		public void fresh (object bean)
		{
			// BeanManager calls this with the updated ShakeBean, as registered in OnEnable. It
			// repeats initPage's label logic without redrawing the buttons.
			if (bean != null) {
				ShakeBean shakeBean = (ShakeBean)bean;
				string resultInfo = string.Empty;
				// timesArray holds the four per-window used counts from OpsAddShakeTime, separated
				// by commas.
				string[] timesArray = new string[4];
				if (bean != null) {
					resultInfo = shakeBean.OpsAddShakeTime;
					timesArray = resultInfo.Split (new char[1]{ ',' });
				}
				DateTime curTime = System.DateTime.Now;
				int hour = curTime.Hour;
				int rest = 0;
				int desresttime = 0;
				int iLeftShakeTimes = 1;
				int iLeftShakeAllTimes = 0;
				// Filled from the configured per-window limits. Missing entries fall back to the
				// limit of 10.
				string[] limitTimesArray = null;
				Bean configureBean = BeanManager.getManagerInstance (typeof(ConfigureManager)).getBeanWithOutNet ("basicconf");
				if (configureBean != null) {
					limitTimesArray = ((ConfigureBean)(configureBean)).OpsAddShakeLimit.Split (new char[1]{ ',' });
					iLeftShakeTimes = ((ConfigureBean)(configureBean)).OpiShakeTimeLimit - shakeBean.OpiShakeTime;
				}
				iLeftShakeAllTimes = ((ShakeBean)(bean)).OpiCanShakeTime;
			
				// There are four windows. Hours 2 to 7 use index 0 and the 8:00 deadline, 8 to 13
				// use index 1 and 14:00, 14 to 19 use index 2 and 20:00, and all other hours use
				// index 3 and 2:00. At 10:00, with limits 5,5,5,5 and used counts 0,3,0,0, the
				// label shows 14:00 with 2 left.
				if (hour >= 2 && hour <= 7) {
					rest = 8;
					if (bean != null) {
						if (limitTimesArray != null && limitTimesArray.Length > 0) {
							desresttime = int.Parse (limitTimesArray [0]) - int.Parse (timesArray [0]);
						} else {
							desresttime = 10 - int.Parse (timesArray [0]);
						}
					}
				} else if (hour >= 8 && hour <= 13) {
					rest = 14;
					if (bean != null) {
						if (limitTimesArray != null && limitTimesArray.Length > 1) {
							desresttime = int.Parse (limitTimesArray [1]) - int.Parse (timesArray [1]);
						} else {
							desresttime = 10 - int.Parse (timesArray [1]);
						}
					}
				} else if (hour >= 14 && hour <= 19) {
					rest = 20;
					if (bean != null) {
						if (limitTimesArray != null && limitTimesArray.Length > 2) {
							desresttime = int.Parse (limitTimesArray [2]) - int.Parse (timesArray [2]);
						} else {
							desresttime = 10 - int.Parse (timesArray [2]);
						}
					}
				} else {
					rest = 2;
					if (bean != null) {
						if (limitTimesArray != null && limitTimesArray.Length > 3) {
							desresttime = int.Parse (limitTimesArray [3]) - int.Parse (timesArray [3]);
						} else {
							desresttime = 10 - int.Parse (timesArray [3]);
						}
					}
				}
				transform.FindChild ("Label-info-button").GetComponent<UILabel> ().text = "邀请好友获得摇奖机会," + rest + ":00前还剩";
				transform.FindChild ("Label-resthourtime").GetComponent<UILabel> ().text = "[ff0000]" + desresttime + "[-]";
				L_rest.SetActive (true);
				L_rest.GetComponent<UILabel> ().text = "今日还有[ff0000]" + iLeftShakeTimes + "[ffffff]次得奖机会,剩余摇奖次数[ff0000]" + iLeftShakeAllTimes + "[ffffff]次[-]";
			}
		}
	
		public void reSetShakeBox ()
		{
			// Returns every stop and pacing field to idle. isBeginShake and activeIndex are left
			// untouched, so the ring keeps its position.
			iActiveMax = 100;
			isBeginStop = false;
			readyStop = false;
			iMaxRepeatTimes = -1;
			iStopIndex = 0;
			iActiveSet = 0;
			iRepeatTimes = 0;
			isStopped = false;
	
			if (pos != null) {
				pos.Clear ();
			}
		}
	
		public void initPage ()
		{
			if (buttonPara != null) {
				isreceive = "" + buttonPara.getPara ("isreceive");
			}
			BoxUserBeanBasic boxBasic = BoxUserBeanBasic.getInstance ();
			BoxUserBeanManager bbManager = (BoxUserBeanManager)BeanManager.getManagerInstance (typeof(BoxUserBeanManager));
			DateTime curTime = System.DateTime.Now;
			int hour = curTime.Hour;
			int rest = 0;
			int desresttime = 0;
			int iLeftShakeTimes = 1;
			int iLeftShakeAllTimes = 0;
			string[] limitTimesArray = null;
			Bean zeroShakeBean = BeanManager.getManagerInstance (typeof(ShakeBeanManager)).getBeanWithOutNet (GlobalGame.sUID);
			// With no ShakeBean yet, the window label shows 10. The counters stay at one chance
			// and zero shakes, so the shake button stays visible.
			if (zeroShakeBean == null) {
				desresttime = 10;
			} else {
				Bean configureBean = BeanManager.getManagerInstance (typeof(ConfigureManager)).getBeanWithOutNet ("basicconf");
				if (configureBean != null) {
					limitTimesArray = ((ConfigureBean)(configureBean)).OpsAddShakeLimit.Split (new char[1]{ ',' });
					iLeftShakeTimes = ((ConfigureBean)(configureBean)).OpiShakeTimeLimit - ((ShakeBean)(zeroShakeBean)).OpiShakeTime;
				}
				iLeftShakeAllTimes = ((ShakeBean)(zeroShakeBean)).OpiCanShakeTime;
			}
			string resultInfo = string.Empty;
			string[] timesArray = new string[4];
			if (zeroShakeBean != null) {
				resultInfo = ((ShakeBean)(zeroShakeBean)).OpsAddShakeTime;
				timesArray = resultInfo.Split (new char[1]{ ',' });
			}
			if (hour >= 2 && hour <= 7) {
				rest = 8;
				if (zeroShakeBean != null) {
					if (limitTimesArray != null && limitTimesArray.Length > 0) {
						desresttime = int.Parse (limitTimesArray [0]) - int.Parse (timesArray [0]);
					} else {
						desresttime = 10 - int.Parse (timesArray [0]);
					}
				}
			} else if (hour >= 8 && hour <= 13) {
				rest = 14;
				if (zeroShakeBean != null) {
					if (limitTimesArray != null && limitTimesArray.Length > 1) {
						desresttime = int.Parse (limitTimesArray [1]) - int.Parse (timesArray [1]);
					} else {
						desresttime = 10 - int.Parse (timesArray [1]);
					}
				}
			} else if (hour >= 14 && hour <= 19) {
				rest = 20;
				if (zeroShakeBean != null) {
					if (limitTimesArray != null && limitTimesArray.Length > 2) {
						desresttime = int.Parse (limitTimesArray [2]) - int.Parse (timesArray [2]);
					} else {
						desresttime = 10 - int.Parse (timesArray [2]);
					}
				}
			} else {
				rest = 2;
				if (zeroShakeBean != null) {
					if (limitTimesArray != null && limitTimesArray.Length > 3) {
						desresttime = int.Parse (limitTimesArray [3]) - int.Parse (timesArray [3]);
					} else {
						desresttime = 10 - int.Parse (timesArray [3]);
					}
				}
			}
			transform.FindChild ("Label-info-button").GetComponent<UILabel> ().text = "邀请好友获得摇奖机会," + rest + ":00前还剩";
			transform.FindChild ("Label-resthourtime").GetComponent<UILabel> ().text = "[ff0000]" + desresttime + "[-]";
			L_rest.SetActive (true);
			L_rest.GetComponent<UILabel> ().text = "今日还有[ff0000]" + iLeftShakeTimes + "[ffffff]次得奖机会,剩余摇奖次数[ff0000]" + iLeftShakeAllTimes + "[ffffff]次[-]";
			if (iLeftShakeTimes <= 0) {
				transform.FindChild ("Button-shake").gameObject.SetActive (false);
			} else {
				transform.FindChild ("Button-shake").gameObject.SetActive (true);
			}
			for (int j = 1; j < 9; j++) {
				// Each button's prize comes from the BoxUserBean keyed by button number and sUID,
				// for example "3|" plus sUID for Button-3.
				BoxUserBean personBean = (BoxUserBean)bbManager.getBeanWithOutNet (j + "|" + GlobalGame.sUID);
				Transform TransformButton = this.gameObject.transform.FindChild ("Button-" + j);
				// With no chances left, every button shows its final state with no count, label or
				// light, and isStopped freezes the ring.
				if (iLeftShakeTimes <= 0) {
					if (!StringDeal.isNull (isreceive)) {
						TransformButton.gameObject.animation.Play ("shake_cardR");
						TransformButton.FindChild ("Background_back").gameObject.SetActive (false);
						TransformButton.GetComponent<AutoAddCardPrefab> ().back = boxBasic.getBouncePicLocName (personBean);
						TransformButton.GetComponent<AutoAddCardPrefab> ().wbk = boxBasic.getBouncePicybkName (personBean);
						TransformButton.GetComponent<AutoAddCardPrefab> ().drawCardObject ();
					} else {
						TransformButton.FindChild ("Background_back").gameObject.SetActive (true);
						Transform TransformImgPerson = TransformButton.FindChild ("playerimg(Clone)");
						if (TransformImgPerson != null) {
							TransformImgPerson.gameObject.SetActive (false);
						}
					}
					TransformButton.FindChild ("Background-light").gameObject.SetActive (false);
					TransformButton.FindChild ("num").gameObject.SetActive (false);
					TransformButton.FindChild ("Label").GetComponent<UILabel> ().text = string.Empty;
					ShakeObjInfo soi = TransformButton.GetComponent<ShakeObjInfo> ();
					if (soi != null) {
						soi.boxUserBean = personBean;
					}
					isStopped = true;
				} else {
					TransformButton.GetComponent<AutoAddCardPrefab> ().cardname = boxBasic.getBouncePicName (personBean);
					// The count badge appears only for prizes with more than one item.
					if (personBean.OpiNums > 1) {
						TransformButton.FindChild ("num").gameObject.SetActive (true);
						TransformButton.FindChild ("Label").GetComponent<UILabel> ().text = boxBasic.getBounceNumStr (personBean);
					} else {
						TransformButton.FindChild ("Label").GetComponent<UILabel> ().text = string.Empty;
						TransformButton.FindChild ("num").gameObject.SetActive (false);
					}
					ShakeObjInfo soi = TransformButton.GetComponent<ShakeObjInfo> ();
					if (soi != null) {
						soi.boxUserBean = personBean;
					}
					TransformButton.GetComponent<AutoAddCardPrefab> ().back = boxBasic.getBouncePicLocName (personBean);
					TransformButton.GetComponent<AutoAddCardPrefab> ().wbk = boxBasic.getBouncePicybkName (personBean);
					TransformButton.GetComponent<AutoAddCardPrefab> ().drawCardObject ();
				}
			}
		}
	
		void Update ()
		{
			base.Update ();
			if (isStopped) {
				return;
			}
			this.iActiveSet++;
			// The highlight steps once every iActiveMax + 1 frames, so at a pace of 5 it moves on
			// every 6th frame.
			if (this.iActiveSet > this.iActiveMax) {
				this.gameObject.transform.FindChild ("Button-" + activeIndex).FindChild ("Background-light").gameObject.SetActive (false);
				activeIndex = activeIndex + 1;
				// Wraps 8 back to 1: 9 % 9 is 0, which is mapped to 1, so buttons 1 to 8 are
				// cycled in turn.
				activeIndex = activeIndex % 9;
				if (activeIndex == 0) {
					activeIndex = 1;
				}
				this.gameObject.transform.FindChild ("Button-" + activeIndex).FindChild ("Background-light").gameObject.SetActive (true);
				if (isBeginShake) {
					gameObject.GetComponent<UiSoundEffect> ().playEffSound ("yyy_s");
				}
				iActiveSet = 0;
				if (readyStop) {
					// Once slowed, the ring keeps stepping until it lands on iStopIndex, and end
					// fires 0.5 seconds later.
					if (activeIndex == this.iStopIndex || this.iStopIndex == 0) {
						L_rest.SetActive (false);
						this.isStopped = true;
						base.Invoke ("end", 0.5f);
					}
				}
			}
		}
	
		public override IOData getIOData ()
		{
			IOData iodata = new IOData (50, sLogicName, null);
			iodata.sourceType = IOSourcetype.sourceType_NET;
			iodata.dataType = IODataType.dataType_Logic;
			return iodata;
		}
	
		public void NetDisConnect ()
		{
			// A dropped connection still runs the normal stop sequence, with errstr set.
			errstr = "网络异常";
			dosthActive ();
		}
	
		public override void dosthActive ()
		{		
			base.dosthActive ();
			// This local hides the field. The prize index defaults to 1 when no ShakeBean is
			// cached.
			int iStopIndex = 1;
			this.MyendRoundDelegate += new endRoundDelegate (transform.FindChild ("Button-shake").GetComponent<ShakeButton> ().endRoundDelegate);
			Bean zeroShakeBean = BeanManager.getManagerInstance (typeof(ShakeBeanManager)).getBeanWithOutNet (GlobalGame.sUID);
			if (zeroShakeBean != null) {
				iStopIndex = ((ShakeBean)(zeroShakeBean)).OpiBonuceID;
			}
			this.iStopIndex = iStopIndex;
			beginStop (iStopIndex, 2f, 0.5f, 5);
		}
	
		public override void dealIOData (ButtonPara buttonPara, IOData iodata)
		{
			IOData mindata = iodata; 
			ServerLogicReturn data = (ServerLogicReturn)mindata.getO ();
			// Only a non-success result writes errstr. A null result leaves it unchanged.
			if (data != null && !"success".Equals (data.getsResult ())) {
				errstr = "" + mindata.getbuttonPara ().getPara ("returnInfo");
			}
		}
	
		public void end ()
		{
			// The null check and the clearing make end fire the handler at most once per
			// dosthActive subscription.
			if (MyendRoundDelegate != null) {
				isBeginShake = false;
				MyendRoundDelegate ();
				MyendRoundDelegate = null;
			}
		}
	}
}
