/*
 * Starts a payment. A click copies payment values from GlobalGame.QQLoginTable into buttonPara
 * and, if LockWindow allows, sends the PayLogic|payDo request in the background. A successful
 * reply stores url_params and app_metadata. dosthActive then passes them to Tencent.Pay before
 * deactivating objects.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class PayUptoServer : SendServerEventProcess
	{
		public string sLogicName = string.Empty;

		public string sTokenUrl = string.Empty;

		public string orderid = string.Empty;

		public string buymoney = string.Empty;
		
		public void Start()
		{
			base.Start();
			// Set in Start, so any sLogicName assigned in the inspector is replaced.
			this.sLogicName = "PayLogic|payDo";
		}

		public override void MyOnClick()
		{
			this.buttonPara = new ButtonPara();
			try
			{
				if (GlobalGame.QQLoginTable.ContainsKey("pay_token"))
				{
					this.buttonPara.setPara("pay_token", GlobalGame.QQLoginTable["pay_token"]);
				}
				if (GlobalGame.QQLoginTable.ContainsKey("pfKey"))
				{
					// The table key pfKey is sent under the lowercase name pfkey.
					this.buttonPara.setPara("pfkey", GlobalGame.QQLoginTable["pfKey"]);
				}
				if (GlobalGame.QQLoginTable.ContainsKey("pf"))
				{
					this.buttonPara.setPara("pf", GlobalGame.QQLoginTable["pf"]);
				}
			}
			catch (System.Exception arg)
			{
				UnityEngine.Debug.Log("e==" + arg);
			}
			if (base.LockWindow(this.sLogicName))
			{
				SendServerDele sendServerDele = new SendServerDele(this.sendToServer);
				sendServerDele.BeginInvoke(null, null);
			}
		}

		public override IOData getIOData()
		{
			return new IOData(50, this.sLogicName, null)
			{
				sourceType = IOSourcetype.sourceType_NET,
				dataType = IODataType.dataType_Logic
			};
		}

		public override void dealIOData(ButtonPara buttonPara, IOData iodata)
		{
			IOData iODATA = iodata;
			ServerLogicReturn serverLogicReturn = (ServerLogicReturn)iODATA.getO();
			if (serverLogicReturn != null && "success".Equals(serverLogicReturn.getsResult()))
			{
				this.sTokenUrl = string.Concat(iODATA.getbuttonPara().getPara("url_params"));
				this.orderid = string.Concat(iODATA.getbuttonPara().getPara("app_metadata"));
			}
		}

		public override void dosthActive()
		{
			// Without a token URL from a successful reply, no payment call is made, but objects
			// are still deactivated.
			if (!StringDeal.isNull(this.sTokenUrl))
			{
				string text = "platform=android&amp;path=1&amp;paynums=10&amp;tokenUrl=" + this.sTokenUrl + "&amp;orderid=" + this.orderid;
				object[] array = new object[]
				{
					null,
					text
				};
				Tencent.Pay(array);
			}
			base.setUnActiveObj();
		}
	}
}
