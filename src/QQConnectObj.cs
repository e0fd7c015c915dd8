/*
 * Handles a QQ login callback by turning the returned type into a logic name and sending it to the
 * server on a background thread. getIOData builds the request from the stored name.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class QQConnectObj:SendServerEventProcess
	{
		private string sLogicName = string.Empty;

		public QQConnectObj ()
		{
			
		}
		// Use this for initialization
		void Start ()
		{
			base.Start ();
		}

		public void onQQSuccess (string sReturnType)
		{
			// An empty return type is ignored, and nothing is sent.
			if (StringDeal.isNull (sReturnType)) {
				return;
			}
			sLogicName = "QQConectLogic" + "|" + sReturnType;
			unLockWindow (sLogicName);
			SendServerDele dele = new SendServerDele (sendToServer);
			// BeginInvoke runs sendToServer asynchronously on a thread-pool thread, so this
			// callback returns at once.
			dele.BeginInvoke (null, null);
		}

		public override IOData getIOData ()
		{
			// Uses sLogicName as set by the most recent onQQSuccess, so that method must run
			// first.
			IOData normalet = new IOData (50, sLogicName, null);
			normalet.sourceType = IOSourcetype.sourceType_NET;
			normalet.dataType = IODataType.dataType_Logic;
			return normalet;
		}
	}
}
