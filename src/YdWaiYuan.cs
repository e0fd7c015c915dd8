/*
 * Reads session ids from buttonPara on enable, or falls back to 1, 102 and normal when it is
 * absent. Update polls each frame while friendFightRequest is null or finished drawing, until
 * FriendFightManager returns a non-empty list ordered by opiLevel descending. addPara then takes
 * the last entry, which is the lowest level under that order, and sets the fight parameters from
 * it. Clicks only switch objects after isInitOver is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace AssemblyCSharp
{
	public class ydwaiyuan : SendServerEventProcess
	{
		public FriendFightRequest friendFightRequest;
		private bool isInit = false;
		private bool isInitOver = false;
		private string sBigSessionID = string.Empty;
		private string sSmallSessionID = string.Empty;
		private string sSessionType = string.Empty;
		private void Start ()
		{
			base.Start ();
		}
		
		private void OnEnable ()
		{
			if( buttonPara != null )
			{
				
				this.sBigSessionID = "" + buttonPara.getPara("sBigSessionID");
				this.sSmallSessionID = "" + buttonPara.getPara("sSmallSessionID");
				this.sSessionType = "" + buttonPara.getPara("sSessionType");
			}
			else
			{
				
				this.sBigSessionID = "1";
				this.sSmallSessionID = "102";
				this.sSessionType = "normal";
			}
		}
		
		private void OnDisable ()
		{
		}
		
		private void Update ()
		{
			if( !isInit )
			{
				if( friendFightRequest == null || friendFightRequest.isDrawListOver == true )
				{
					List<Bean> list = BeanManager.getManagerInstance( "FriendFightManager" ).getListFromCollection( "opiLevel", OrderType.Desc, null );
					if( list != null && list.Count > 0 )
					{
						// Set before addPara so that polling stops after the first non-empty list.
						isInit = true;
						addPara( list );
					}
				}
			}
		}
		
		private void OnClick ()
		{
			if( isInitOver == true )
			{
				setUnActiveObj();
		        setActiveObj();
			}
		}
		
		private void addPara ( List<Bean> list )
		{
			if( list.Count < 1 )
				return;
			
			int len = list.Count;
			FriendFightBean ffb = null;
			{
				MyDebug.Log("friend","friend fight list count:"+len);
			
				int consumeMoney = ( (ConfigureBean)BeanManager.getManagerInstance( "ConfigureManager" ).getBeanWithOutNet( "basicconf" ) ).OpiFriendFightMoney;
				
                // With descending opiLevel order, the last entry is the lowest-level friend.
                ffb = (FriendFightBean)list[list.Count-1];
				
				CardBean cb = new CardBean( "temp" );
				cb.OpsCardID = ffb.OpsCardID;
				cb.OpiLevel = ffb.opiLevel;
				CardSysBean csb = (CardSysBean)BeanManager.getManagerInstance( "CardSysManager" ).getBean( ffb.OpsCardID );
				
				this.sParaKey = new string[] { 
				"fightFriendID",
				"sBigSessionID",
				"sSmallSessionID",
				"sSessionType",
				"sFriendUID"
			};
				
			    // The value order must match the keys: friend entry key, the three session values,
			    // then the friend's uid.
			    this.ParaValue = new string[] {
				ffb.opsKey,
				this.sBigSessionID,
				this.sSmallSessionID,
				this.sSessionType,
				ffb.opsFriendID
				};
			}
			
			isInitOver = true;
		}
	}
}
