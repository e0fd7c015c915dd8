using System;
using System.Collections;
using System.Reflection;
using System.Threading;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// A named countdown in seconds that calls a method by name when it runs out; the energy timer
	/// "timer_sprite|uid" is one. A timer runs once: the callback re-arms it if it wants another
	/// round, as SprireTimerCall does while energy is below the cap.
	/// </summary>
	public class TimerControl
	{
		/// <summary>
		/// The running timers by key; a timer leaves it when it runs out or is closed.
		/// </summary>
		private static Hashtable timerTable = new Hashtable(4);

		private string sKey = string.Empty;

		/// <summary>
		/// Seconds of a full round, kept for the callback to re-arm with.
		/// </summary>
		private int iDefaultTime;

		/// <summary>
		/// Seconds this round started with; it may be shorter than a full round.
		/// </summary>
		private int iInilTime;

		private int iLeftTime;

		/// <summary>
		/// The method to call, "Class.method" with the class in AssemblyCSharp; it takes the timer.
		/// </summary>
		private string sCallBack = string.Empty;

		private object[] callBackParm;

		/// <summary>
		/// Set to stop the timer at its next tick without a callback; the timer also sets it itself
		/// when it has run out.
		/// </summary>
		private bool isNeedClose;

		/// <summary>
		/// Ticks once a second. The timers are started from server pushes on the network thread
		/// and have no GameObject, so they run on a thread timer rather than on engine frames; the
		/// callback runs on that thread too, which SprireTimerCall allows since it only queues a
		/// request.
		/// </summary>
		private System.Threading.Timer timer;

		private DateTime endTime;

		private readonly object timerLock = new object();

		public int OpiDefaultTime
		{
			get
			{
				return this.iDefaultTime;
			}
			set
			{
				this.iDefaultTime = value;
			}
		}

		public int OpiInilTime
		{
			get
			{
				return this.iInilTime;
			}
			set
			{
				this.iInilTime = value;
			}
		}

		/// <summary>
		/// Seconds until the callback, counted down each second while running.
		/// </summary>
		public int OpiLeftTime
		{
			get
			{
				return this.iLeftTime;
			}
			set
			{
				this.iLeftTime = value;
			}
		}

		public string OpCallBack
		{
			get
			{
				return this.sCallBack;
			}
			set
			{
				this.sCallBack = value;
			}
		}

		/// <summary>
		/// Not passed to the callback; the callback reads it from the TimerControl it gets.
		/// </summary>
		public object[] OpCallBackParm
		{
			get
			{
				return this.callBackParm;
			}
			set
			{
				this.callBackParm = value;
			}
		}

		public bool OpNeedClose
		{
			get
			{
				return this.isNeedClose;
			}
			set
			{
				this.isNeedClose = value;
			}
		}

		public TimerControl()
		{
		}

		public void setKey(string skey)
		{
			this.sKey = skey;
		}

		public string getKey()
		{
			return this.sKey;
		}

		/// <summary>
		/// Registers the timer under sKey, which also becomes its key. A timer already running
		/// under that key is closed and replaced, so a fresh push from the server wins. False only
		/// for an empty key or no timer.
		/// </summary>
		public static bool addTimerControl(string sKey, TimerControl timerControl)
		{
			if (StringDeal.isNull(sKey) || timerControl == null)
			{
				return false;
			}
			TimerControl oldTimer = null;
			lock (TimerControl.timerTable)
			{
				oldTimer = (TimerControl)TimerControl.timerTable[sKey];
				TimerControl.timerTable[sKey] = timerControl;
			}
			if (oldTimer != null && oldTimer != timerControl)
			{
				oldTimer.close();
			}
			timerControl.setKey(sKey);
			return true;
		}

		/// <summary>
		/// Starts counting down from OpiLeftTime, or from OpiInilTime when no time is left. A
		/// timer already counting starts over.
		/// </summary>
		public static void startTimer(TimerControl timerControl)
		{
			if (timerControl == null)
			{
				return;
			}
			lock (timerControl.timerLock)
			{
				if (timerControl.timer != null)
				{
					timerControl.timer.Dispose();
				}
				int iSeconds = timerControl.iLeftTime > 0 ? timerControl.iLeftTime : timerControl.iInilTime;
				timerControl.iLeftTime = iSeconds > 0 ? iSeconds : 0;
				timerControl.endTime = DateTime.UtcNow.AddSeconds(timerControl.iLeftTime);
				timerControl.timer = new System.Threading.Timer(new TimerCallback(timerControl.tick), null, 1000, 1000);
			}
		}

		/// <summary>
		/// Seconds left on the running timer of that key; 0 when none runs.
		/// </summary>
		public static int getTimerLeftTime(string sKey)
		{
			if (StringDeal.isNull(sKey))
			{
				return 0;
			}
			TimerControl timerControl = null;
			lock (TimerControl.timerTable)
			{
				timerControl = (TimerControl)TimerControl.timerTable[sKey];
			}
			if (timerControl == null)
			{
				return 0;
			}
			return timerControl.OpiLeftTime;
		}

		/// <summary>
		/// Once a second: the time left is worked out from the end time, so late ticks don't add
		/// up. At 0 the timer stops, leaves the table and calls back.
		/// </summary>
		private void tick(object state)
		{
			bool isTimeOut = false;
			lock (this.timerLock)
			{
				if (this.timer == null)
				{
					return;
				}
				if (!this.isNeedClose)
				{
					int iLeft = (int)Math.Round((this.endTime - DateTime.UtcNow).TotalSeconds);
					this.iLeftTime = iLeft > 0 ? iLeft : 0;
					if (this.iLeftTime > 0)
					{
						return;
					}
					isTimeOut = true;
				}
				this.isNeedClose = true;
				this.timer.Dispose();
				this.timer = null;
			}
			removeFromTable();
			if (isTimeOut)
			{
				callBack();
			}
		}

		/// <summary>
		/// Stops at once without a callback.
		/// </summary>
		private void close()
		{
			lock (this.timerLock)
			{
				this.isNeedClose = true;
				if (this.timer != null)
				{
					this.timer.Dispose();
					this.timer = null;
				}
			}
			removeFromTable();
		}

		/// <summary>
		/// Only this timer's own entry is removed, not a newer timer that took its key.
		/// </summary>
		private void removeFromTable()
		{
			lock (TimerControl.timerTable)
			{
				if (TimerControl.timerTable[this.sKey] == this)
				{
					TimerControl.timerTable.Remove(this.sKey);
				}
			}
		}

		/// <summary>
		/// Creates the callback's class and calls the method with this timer. Errors are logged,
		/// not thrown, so the timer thread survives.
		/// </summary>
		private void callBack()
		{
			try
			{
				MethodInfo method = null;
				object target = findCallBack(out method);
				if (method == null)
				{
					Debug.LogWarning("TimerControl " + this.sKey + ": no callback method " + this.sCallBack);
					return;
				}
				method.Invoke(target, new object[] { this });
			}
			catch (Exception e)
			{
				Debug.LogWarning("TimerControl " + this.sKey + ": callback " + this.sCallBack + " failed: " + e);
			}
		}

		private object findCallBack(out MethodInfo method)
		{
			method = null;
			int iSplit = this.sCallBack.LastIndexOf('.');
			if (iSplit < 0)
			{
				return null;
			}
			object target = T.getInstance("AssemblyCSharp." + this.sCallBack.Substring(0, iSplit), null);
			if (target != null)
			{
				method = target.GetType().GetMethod(this.sCallBack.Substring(iSplit + 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new Type[] { typeof(TimerControl) }, null);
			}
			return target;
		}

	}
}
