/*
 * Click handler for a friend row. It looks up the FriendBean for sQQFriendID and acts on OpisOff
 * and on whether the friend's sub is the login uid. When OpisOff is 0: for the player's own entry,
 * spriteOff is shown at once; for another friend with OpiState 1, nothing happens; otherwise a
 * getGift request with sTSub is sent and isget is set. When OpisOff is not 0, only the player's
 * own entry acts, sending setOpen with sOpen "0". A successful gift reply sets getsuccess, and
 * Update then shows getSprite and clears both flags.
 */
using UnityEngine;

namespace AssemblyCSharp
{
		public class QQFriendToServer:SendServerEventProcess
		{
				public string key = string.Empty;
				public string sQQFriendID = string.Empty;
				public GameObject[] spriteOff;
				public GameObject[] getSprite;
				public GameObject item;
		
		public bool isget=false;
		public bool getsuccess=false;
		
		/// <summary>
		/// Both flags must be set. A success reply to a setOpen request leaves isget false, so it
		/// never switches the objects.
		/// </summary>
		public void Update(){
			if(isget){
				if(getsuccess){
						isget = false;
						getsuccess=false;	
					
					ActiveGameObject = getSprite;
					setActiveObj ();
					
				}
			}
		}

				public override void MyOnClick ()
				{	
						FriendBean friendbean = (FriendBean)BeanManager.getManagerInstance ("FriendManager").getBeanWithOutNet (sQQFriendID);
				
						if (friendbean.OpisOff == 0) {
					if (((string)GlobalGame.QQLoginTable ["uid"]).Equals (friendbean.opsFriendSub)) {
						
						FriendListShow.freshitem = this.item;
						isget = false;
						ActiveGameObject = spriteOff;
						setActiveObj ();
					} else {
								if (friendbean.OpiState == 1) {
										return;
								}
						
								FriendListShow.freshitem = this.item;
						// getsuccess is cleared before isget is set, so an earlier success cannot
						// switch the objects for this new request.
						getsuccess=false;
								isget = true;
								key = "FriendLogic|getGift";
								if (buttonPara == null) {
										buttonPara = new ButtonPara ();
								}
								buttonPara.setPara ("sTSub", friendbean.opsFriendSub);
								if (this.LockWindow (key)) {
										SendServerDele _SendServerDele = new SendServerDele (sendToServer);
										_SendServerDele.BeginInvoke (null, null);
								}						
						}

				} else {
					if (((string)GlobalGame.QQLoginTable ["uid"]).Equals (friendbean.opsFriendSub)) {
						FriendListShow.freshitem = this.item;
						// isget stays false on this path, so the reply to setOpen does not set
						// getsuccess.
						isget = false;
						key = "FriendCoopOpenLogic|setOpen";
						if (buttonPara == null) {
							buttonPara = new ButtonPara ();
						}
						buttonPara.setPara ("sOpen", "0");
						if (this.LockWindow (key)) {
							SendServerDele _SendServerDele = new SendServerDele (sendToServer);
							_SendServerDele.BeginInvoke (null, null);
						}
					}else{
						return;
					}
				}
		}
		
		
		
				public override void dealIOData (ButtonPara buttonPara, IOData iodata)
				{	
						ServerLogicReturn serverlogicreturn = (ServerLogicReturn)iodata.getO ();
						if (serverlogicreturn.getsResult ().Equals ("success")) {
								// Only a successful gift request, marked by isget, sets
								// getsuccess. Failed replies change nothing, and isget stays set
								// until the next click.
								if (isget) {
									getsuccess=true;
								}
								
						} else {
							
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
