/*
 * Keyed record of one screen lock: the delegate invoked when the lock is released, the button
 * parameters and an extra object passed along, and a network-lock flag held as a string, "0" by
 * default.
 */
using System;
using UnityEngine;


namespace AssemblyCSharp{
	public class LockWindowBean : Bean {
        private LockWindowDele lockDelegate = null;
		private ButtonPara buttonPara = null;
		private object obj = null;
		private String isLockNet = "0";

		public LockWindowBean(String sKey):base(sKey) {
		}

		public String OpisLockNet {
			get { return this.isLockNet; }
			set { this.isLockNet = value; }
		}

		/// <summary>
		/// Combines delegates, so every added handler runs on release; removing one not added
		/// leaves the rest.
		/// </summary>
		public void addDelegate(LockWindowDele lockDelegate) {
			if (this.lockDelegate == null) {
				this.lockDelegate = lockDelegate;
			} else {
				this.lockDelegate += lockDelegate;
			}
		}

		public LockWindowDele getDelegate() {
			return lockDelegate;
		}

		public void delDelegate(LockWindowDele lockDelegate) {
			if (this.lockDelegate != null) {
				this.lockDelegate -= lockDelegate;
			}
		}

		public void setButtonPara(ButtonPara buttonPara) {
			this.buttonPara = buttonPara;
		}

		public ButtonPara getButtonPara() {
			return buttonPara;
		}

		public object getObj() {
			return obj;
		}

		public void setObj(object o) {
			this.obj = o;
		}
	}
}
