/*
 * Congratulates the player on winning a league and names the big session given by the
 * sBigSessionID parameter. OnEnable chooses what a click will show: normalObjects for a session of
 * type normal, and activeObjects for any other type. OnClick runs the base class's deactivate step
 * and then its activate step.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
		public class fightfirstwin:MyButtonBasicProcess
		{
				public GameObject[] normalObjects;
				public GameObject[] activeObjects;
				private string sBigSessionID = string.Empty;
				private string sBigSessionName = string.Empty;
				private string sSessionType = string.Empty;
	
				public fightfirstwin ()
				{
				}
	
				// Use this for initialization
				void Start ()
				{  
				}
		
				void OnEnable ()
				{ 
						sBigSessionID = buttonPara.getPara ("sBigSessionID") + string.Empty;
						sSessionType = ((BigSessionBean)BeanManager.getManagerInstance ("BigSessionManager").getBeanWithOutNet (sBigSessionID)).OpsSessionType;
						sBigSessionName = ((BigSessionBean)BeanManager.getManagerInstance ("BigSessionManager").getBeanWithOutNet (sBigSessionID)).OpsName;
						gameObject.transform.FindChild ("Label").GetComponent<UILabel> ().text = "您的球队在" + sBigSessionName + "上夺冠啦!" + System.Environment.NewLine
								+ System.Environment.NewLine + "获得10000金币的联赛奖励";
				
						// The choice is made again on every enable, so one page serves both
						// session types.
						if (sSessionType.Equals ("normal")) { 
				 
								ActiveGameObject = normalObjects;
						} else {
								ActiveGameObject = activeObjects;
						}
				}
	
				// Update is called once per frame
				void Update ()
				{  
				}
		
				void OnClick ()
				{ 
						setUnActiveObj ();
						setActiveObj ();
				}
		}
}
