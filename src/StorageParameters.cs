/*
 * Sends a "log|fightlog" logic request carrying logmessage = "2" to the server, and logs an error
 * unless the reply result is "success". getIOData reads sLogicName, so StorageParametersgo must
 * set it before the send runs.
 */
using System;
using UnityEngine;
namespace AssemblyCSharp
{
	public class StorageParameters : SendServerEventProcess
	{
		String sLogicName = string.Empty;
		public StorageParameters ()
		{
		
		}
		public void StorageParametersgo ()
		{
			sParaKey [0] = "logmessage";
			ParaValue [0] = "2";
			sLogicName = "log|fightlog";
			
			unLockWindow (sLogicName);
			SendServerDele send = new SendServerDele (sendToServer);
			// BeginInvoke runs sendToServer on a thread-pool thread and returns immediately; no
			// completion callback is given.
			send.BeginInvoke (null, null);
		}
		// Use this for initialization
		void Start ()
		{
					}
	
		// Update is called once per frame
		void Update ()
		{
		
		}
	
		public override void dealIOData(ButtonPara buttonPara, IOData iodata)
		{
			ServerLogicReturn logicReturnVo = (ServerLogicReturn) iodata.getO();
			if (logicReturnVo.getsResult().Equals("success"))
			{
				
			} else {
				Debug.LogError("fight no");
			}
		}
		public override IOData getIOData()
		{
			IOData data = new IOData(50, sLogicName, null);
			data.sourceType = IOSourcetype.sourceType_NET;
			data.dataType = IODataType.dataType_Logic;
			
			return data;
		}
	}	
}
