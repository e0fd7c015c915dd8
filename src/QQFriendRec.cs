/*
 * When clicked, sends a request to receive one item, identified by sQQSpriteID, which
 * QQFriendSpriteShow fills in when it creates the row. isfinish is set after the server reply is
 * handled, whether the result is success or not.
 */
using UnityEngine;

namespace AssemblyCSharp
{
		public class QQFriendRec:SendServerEventProcess
		{
				public string key = string.Empty;
				public string sQQSpriteID = string.Empty;
				public bool isfinish = false;

				public override void MyOnClick ()
				{
						key = "FriendLogic|receiveSprite";
						if (buttonPara == null) {
								buttonPara = new ButtonPara ();
						}
					buttonPara.setPara ("sTKey", sQQSpriteID);

						// Sending happens only when LockWindow accepts the key. BeginInvoke runs
						// sendToServer on a thread-pool thread, so the click returns right away.
						if (this.LockWindow (key)) {
								SendServerDele _SendServerDele = new SendServerDele (sendToServer);
								_SendServerDele.BeginInvoke (null, null);
						}
				}
		
		
		
				public override void dealIOData (ButtonPara buttonPara, IOData iodata)
				{	
						ServerLogicReturn serverlogicreturn = (ServerLogicReturn)iodata.getO ();
						if (serverlogicreturn.getsResult ().Equals ("success")) {
						} else {
							
						}
						isfinish=true;
				}
		
		public override IOData getIOData ()
		{
				// Same network logic IOData as the other friend request buttons. Only the key set
				// in MyOnClick differs.
				return new IOData (50, key, null) {
						sourceType = IOSourcetype.sourceType_NET,
						dataType = IODataType.dataType_Logic
				};
		}
		}
}
