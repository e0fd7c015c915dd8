/*
 * Sends an add-friend request for the friend currently picked in FriendSearchManager, then shows a
 * confirmation and clears the search results. MyOnClick locks the window under the request key and
 * starts sendToServer asynchronously. dealIOData only raises isfinish, and the next Update does
 * the UI work: the prompt, removeAll on the search manager and the panel swap.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class FriendAdd: SendServerEventProcess
	{
		public string key=string.Empty;
		public bool isfinish = false;

		public FriendAdd ()
		{
		}
		
		public void Update()
		{
			if(isfinish == true)
			{
				//弹出提示
				GameObject.Find("ScenceMainCamera").GetComponent<Capacity>().GetCapacityName("friend","已发送");
				isfinish = false;
				FriendSearchManager search = (FriendSearchManager)BeanManager.getManagerInstance("FriendSearchManager");
				search.removeAll();
				setUnActiveObj();
				setActiveObj();
			}				
		}

        //点击后，获取服务器数据
		public override void MyOnClick()
		{
			FriendSearchManager search = (FriendSearchManager)BeanManager.getManagerInstance("FriendSearchManager");
			FriendSearchBean sb = search.getSerchFriendID();
			if(sb != null)
			{
				string sTUID = sb.opsFriendID;
				key = "FriendLogic|addFriend";   
				// LockWindow decides whether to send at all; a false return drops the click and
				// sends no request.
				bool isgo = this.LockWindow(key);
				if(isgo)
				{
					string[] tmpsKey = new string[]{"sTUID"};
					string[] tmpValue = new string[]{sTUID};
					this.sParaKey = tmpsKey;
					this.ParaValue = tmpValue;
					
					SendServerDele dele = new SendServerDele(sendToServer);
					// BeginInvoke returns at once, so the click handler does not wait for the
					// server reply.
					dele.BeginInvoke(null,null);
				}
			}
		}


		public override  void dealIOData(ButtonPara buttonPara, IOData iodata)
		{
			ServerLogicReturn sr = (ServerLogicReturn)iodata.getO();
			if(sr.getsResult().Equals("success"))
			{
				//添加成功

			}			
			else
			{
				Debug.LogError("friend add failed ");
			}
			// The flag is set on failure as well, so the prompt and the reset happen whatever the
			// result.
			this.isfinish = true;
		}
		
		
		public override IOData getIOData ()
		{
			return new IOData(50, key,null){sourceType = IOSourcetype.sourceType_NET,dataType = IODataType.dataType_Logic};
		}
	}
}
