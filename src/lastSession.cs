/*
 * Chooses which pages to show after a fight, once at Start, from the result parameters and the
 * session state. It copies every parameter into the key/value arrays for the next step, then picks
 * one of the configured object sets and swaps visibility.
 */
using System;
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	public class lastSession : MyButtonBasicProcess
	{
		private string sSessionType = string.Empty;

		private string state = string.Empty;

		private string isLastSession = string.Empty;

		public GameObject[] lastSesObjects;

		public GameObject[] normalObjects;

		public GameObject[] endlessObjects;

		public GameObject[] activeObjects;

		public GameObject[] loseShowObjects;
		
		public GameObject match_page;
		
		public lastSession()
		{
		}
		
		private void Start()
		{
			base.Start();
			this.isLastSession = this.buttonPara.getPara("isLastSession") + string.Empty;
			this.sSessionType = this.buttonPara.getPara("sSessionType") + string.Empty;
			this.state = this.buttonPara.getPara("sState") + string.Empty;

			// The copy has one spare trailing slot, left null here.
			Hashtable paraTable = this.buttonPara.getParaTable();
			int _count = paraTable.Count;
			this.sParaKey = new string[_count+1];
			this.ParaValue = new string[_count+1];
			IEnumerator enumerator = ((IEnumerable)paraTable.Keys).GetEnumerator();
			int _index = 0;
			while (enumerator.MoveNext())
			{
				string sKey = enumerator.Current + string.Empty;
				string sValue = paraTable[sKey] + string.Empty;
				this.sParaKey[_index] = sKey;
				this.ParaValue[_index] = sValue;
				_index++;
			}

			string smallSessionID = this.buttonPara.getPara("sSmallSessionID") + string.Empty;
			SmallSessionBean smallSessionBean = (SmallSessionBean)BeanManager.getManagerInstance(typeof(SmallSessionManager)).getBeanWithOutNet(smallSessionID);
			string bigSessionID = smallSessionBean.OpsBigSessionID;
			// Default: if no branch below picks a set, only this object is activated.
			this.ActiveGameObject = new GameObject[]{base.gameObject};
			SessionScoreManager ssManager = (SessionScoreManager)BeanManager.getManagerInstance(typeof(SessionScoreManager));
			SessionScoreBean bean = ssManager.getBean(bigSessionID, smallSessionID);

			// The last small session on its first fight (OpiFightTimes 1), outside endless mode,
			// shows lastSesObjects with slot 5 set to the match page child for this big session.
			// The array needs at least six entries.
			if (isLastSession.Equals("yes") && bean!=null && bean.OpiFightTimes==1
				&& !UserEndlessSessionBasic.getInstance().isEndLessBigSession(bigSessionID))
			{
				this.lastSesObjects[5] = this.match_page.transform.FindChild("normalSmall"+bigSessionID).gameObject;
                this.ActiveGameObject = this.lastSesObjects;
			}
			else if (state.Equals("win") || UserEndlessSessionBasic.getInstance().isEndLessBigSession(bigSessionID))
			{
				// For a win or an endless big session, only a "normal" session type changes the
				// set; any other type keeps the default.
				if (sSessionType.Equals("normal"))
				{
					if (UserEndlessSessionBasic.getInstance().isEndLessBigSession(bigSessionID))
					{
						this.ActiveGameObject = this.endlessObjects;
					}
					else
					{
						normalObjects = new GameObject[] { this.match_page, match_page.transform.FindChild("normalSmall"+bigSessionID).gameObject };
						this.ActiveGameObject = this.normalObjects;
					}

				}
			}
			else
			{
				BigSessionBean bigSessionBean = (BigSessionBean)BeanManager.getManagerInstance(typeof(BigSessionManager))
					.getBeanWithOutNet(bigSessionID);
				if (bigSessionBean.OpsSessionType.Equals("active"))
				{
					this.ActiveGameObject = this.activeObjects;
				}
				else
				{
					// A loss in a session that is not "active" shows loseShowObjects with its last
					// entry replaced by this big session's child of match_page.
					loseShowObjects[loseShowObjects.Length-1] = match_page.transform.FindChild("normalSmall"+bigSessionID).gameObject;
					this.ActiveGameObject = this.loseShowObjects;
				}
			}
			
			this.setUnActiveObj();
			this.setActiveObj();
		}
	
	}
}
