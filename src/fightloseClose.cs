/*
 * Close button of the defeat page: OnEnable picks normalObjects when the sSessionType parameter is
 * normal and activeObjects otherwise, and OnClick runs the deactivate step before the activate
 * step; fightlose may also assign its targets.
 */
using System;

using UnityEngine;

namespace AssemblyCSharp
{
		public class fightloseClose:MyButtonBasicProcess
		{
				public GameObject[] normalObjects;
				public GameObject[] activeObjects;
				private string sSessionType = string.Empty;
	
				public fightloseClose ()
				{
				}
	
				// Use this for initialization
				void Start ()
				{
						base.Start ();
				}
		
				void OnEnable ()
				{
						sSessionType = buttonPara.getPara ("sSessionType") + string.Empty;
						if (sSessionType.Equals ("normal")) { 
				 
								ActiveGameObject = normalObjects;
						} else {
								ActiveGameObject = activeObjects;
						}
				}
	
				void OnClick ()
				{
						setUnActiveObj ();
						setActiveObj ();
				}
		}
}
