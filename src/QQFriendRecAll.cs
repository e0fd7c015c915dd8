/*
 * When clicked, sends one request to receive all items. A "success" reply sets isfinish. Update
 * then shows a fixed message through the scene camera's Capacity component and clears the flag, so
 * that Unity call happens in Update and not inside dealIOData.
 */
using UnityEngine;

namespace AssemblyCSharp
{
		public class QQFriendRecAll:SendServerEventProcess
		{
				public string key = string.Empty;
				public bool isfinish = false;
				public string sTips = string.Empty;
		
				public bool canClick=true;
		
		public void Update(){
			if(isfinish){
				GameObject.Find("ScenceMainCamera").GetComponent<Capacity>().GetCapacityName("prize","领取成功");
				isfinish=false;
			}
		}

				public override void MyOnClick ()
				{
			// When canClick is false, clicks do nothing. Nothing in this class changes canClick.
			if(!canClick){
				return;
			}
						key = "FriendLogic|receiveAllSprite";
					
						if (this.LockWindow (key)) {
								SendServerDele _SendServerDele = new SendServerDele (sendToServer);
								_SendServerDele.BeginInvoke (null, null);
						}
				}

				public override void dealIOData (ButtonPara buttonPara, IOData iodata)
				{	
						ServerLogicReturn serverlogicreturn = (ServerLogicReturn)iodata.getO ();
						if (serverlogicreturn.getsResult ().Equals ("success")) {
								isfinish=true;
								
						} else {
								// A failed result is only logged, and isfinish stays false, so no
								// message is shown.
								Debug.LogError ("friend delete err ");
						}	

				}
				
				public override IOData getIOData ()
				{
						return new IOData (50, key, null) {
								sourceType = IOSourcetype.sourceType_NET,
								dataType = IODataType.dataType_Logic
						};
				}
		}
		}
