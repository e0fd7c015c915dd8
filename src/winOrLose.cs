/*
 * Picks the result pages once at Start from the fight state, the big session's type and its
 * endless mode. It copies every button parameter into the key/value arrays, adding an
 * OpenNewSession flag when a win passes the player's saved progress.
 */
using System;
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	public class winOrLose : MyButtonBasicProcess
	{
		public GameObject[] winObject;

		public GameObject[] winObjectsnormal;

		public GameObject[] winObjectsActive;

		public GameObject[] winObjectEndless;

		public GameObject[] normalObjects;

		public GameObject[] activeObjects;

		private string state = string.Empty;
		
		private string sSessionType = string.Empty;
		
		public GameObject match_page;
		
		public winOrLose()
		{
		}
		
		private void Start()
		{
			base.Start();
			string smallSessionID = this.buttonPara.getPara("sSmallSessionID") + string.Empty;
			SmallSessionBean smallSessionBean = (SmallSessionBean)BeanManager.getManagerInstance(typeof(SmallSessionManager)).getBeanWithOutNet(smallSessionID);
			string bigSessionID = smallSessionBean.OpsBigSessionID;
			this.state = this.buttonPara.getPara("sState") + string.Empty;
			this.sSessionType = ((BigSessionBean)((BigSessionBean)BeanManager.getManagerInstance(typeof(BigSessionManager))
					.getBeanWithOutNet(bigSessionID))).OpsSessionType;
			
			// In endless big sessions, the loop reward values are stored under getMoney and
			// allCardID before the copy below, so the copied parameters carry them under the names
			// used for normal rewards.
			if (UserEndlessSessionBasic.getInstance().isEndLessBigSession(bigSessionID)) 
			{
				string loopmoney = this.buttonPara.getPara("loopmoney") + string.Empty;
	            string loopcard = this.buttonPara.getPara("loopcard") + string.Empty;
	            this.buttonPara.setPara("getMoney", loopmoney);
	            this.buttonPara.setPara("allCardID", loopcard);
			}
			
			Hashtable paraTable = this.buttonPara.getParaTable();
			int _count = paraTable.Count;
			// One spare trailing slot for OpenNewSession; it stays null otherwise.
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
			
			if (state.Equals("win") || state.Equals("fail"))
			{
				if (state.Equals("win"))
				{
					UserSession userSession = (UserSession)BeanManager.getManagerInstance(
							"UserSessionManager").getBeanWithOutNet(GlobalGame.sUID);
					// Example: saved progress 102 and this small session 103 set OpenNewSession;
					// equal IDs do not.
					if (int.Parse(userSession.OpsSmallSessionID) < int.Parse(smallSessionID))
					{
						this.sParaKey[sParaKey.Length-1] = "OpenNewSession";
						this.ParaValue[ParaValue.Length-1] = "true";
						
					}
				}
				// On a win or fail, endless normal sessions show winObjectEndless, other normal
				// ones show winObjectsnormal, and any other type shows winObjectsActive.
				if (sSessionType.Equals("normal"))
                {
                    if (UserEndlessSessionBasic.getInstance().isEndLessBigSession(bigSessionID))
                    {
                    	this.ActiveGameObject = this.winObjectEndless;
                    }
                    else
                    {
	                    this.ActiveGameObject = this.winObjectsnormal;
                    }
                }
                else
                {
                    this.ActiveGameObject = this.winObjectsActive;
                }
			}
			else
			{
				// In any other state, endless still shows winObjectEndless. A normal session shows
				// normalObjects with slot 1 set to this big session's child of match_page, and
				// other types show activeObjects.
				if (sSessionType.Equals("normal"))
                {
                    if (UserEndlessSessionBasic.getInstance().isEndLessBigSession(bigSessionID))
                    {
                    	this.ActiveGameObject = this.winObjectEndless;
                    }
                    else
                    {
                    	normalObjects[1] = match_page.transform.FindChild("normalSmall"+bigSessionID).gameObject;
                    	this.ActiveGameObject = this.normalObjects;
                    }
                    
                }
                else
                {
                    this.ActiveGameObject = this.activeObjects;
                }
			}

			this.setUnActiveObj();
            this.setActiveObj();
		}
	}
}
