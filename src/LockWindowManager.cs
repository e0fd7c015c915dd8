/*
 * Keeps active screen locks in a hashtable keyed by bean key: adding a lock replaces any with the
 * same key, sets the lock-window status, resets ReleaseLockWindow and, unless the no-window
 * variant is used, shows the main camera's lock window. removeLockEvent runs the stored bean's
 * delegate with the reply data, and when that bean is the last one sets ReleaseLockWindow and
 * lowers any status above Game_Status_Game back to it. removeBean only logs an error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace AssemblyCSharp{
	public class LockWindowManager : BeanManager {
		protected new Hashtable ih { get { return (Hashtable)base.ih; } }

		
		public LockWindowManager() {
			sConllectionName = "LockWindowManager,LockWindowsEvent";
			iConllectioninitNum = 4;
			collectiontype = typeof(Hashtable);
			initConllection();
		}

		public override void putBean(System.Object LockWindowBean) {
			addLockEvent((LockWindowBean)LockWindowBean);
		}

		public void addLockEvent(LockWindowBean bean) {
			if (ih.ContainsKey(bean.getKey())) {
				ih.Remove(bean.getKey());
			}
			GlobalGame.Game_Status = GlobalGame.Game_Status_LockWindow;
			GlobalGame.ReleaseLockWindow.Reset();
			ih.Add(bean.getKey(), bean);
			//打开锁屏界面
			GameObject t_GameObject = UnityEngine.Camera.main.GetComponent<ProcessManager>().lockWindow;
			if (t_GameObject!= null) {
				t_GameObject.SetActive(true);
			}
		}


        public void addLockEventWithoutWindow(LockWindowBean bean)
        {
            if (ih.ContainsKey(bean.getKey()))
            {
                ih.Remove(bean.getKey());
            }
            GlobalGame.Game_Status = GlobalGame.Game_Status_LockWindow;
            GlobalGame.ReleaseLockWindow.Reset();
            ih.Add(bean.getKey(), bean);
        }

		public Boolean isLocked() {
			if (ih.Count > 0) {
				return true;
			}
			return false;
		}

		public override void removeBean(string sKey) {
			Debug.LogError("Error: called the LockWindowManager's removeBean Function sKey="+sKey);
		}

		public void removeLockEvent(LockWindowBean LockWindowBean, IOData iOData) {
			if (ih.ContainsKey(LockWindowBean.getKey())) {
				LockWindowBean lwb=(LockWindowBean)ih[LockWindowBean.getKey()];
				if (lwb.getDelegate() != null) {
					lwb.getDelegate()(lwb.getButtonPara(), iOData);
				}
				// The count is taken before removal, so one remaining entry means the lock being
				// released is the last.
				if(ih.Count <= 1){
					GlobalGame.ReleaseLockWindow.Set();
					if (GlobalGame.Game_Status > GlobalGame.Game_Status_Game) {
						GlobalGame.Game_Status = GlobalGame.Game_Status_Game;
					}
				}
				ih.Remove(LockWindowBean.getKey());
			}
		}
	}
}
