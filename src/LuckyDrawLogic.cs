/*
 * Sends a lucky draw request to the server. OnEnable keeps the times parameter, and a click looks
 * up the matching LuckyDrawBean and sends its key, times and golds under prize|luckydraw.
 */
using System;

namespace AssemblyCSharp
{
	public class LuckyDrawLogic : SendServerEventProcess
	{
		private string sTimes = string.Empty;

		private void OnEnable()
		{
			this.sTimes = (string)this.buttonPara.getPara("times");
		}

		private void OnClick()
		{
			// The times value is the bean key, so a missing bean makes the getKey call below
			// throw.
			LuckyDrawBean luckyDrawBean = (LuckyDrawBean)BeanManager.getManagerInstance("LuckyDrawManager").getBean(this.sTimes);
			this.buttonPara = new ButtonPara();
			this.buttonPara.setPara("sKey", luckyDrawBean.getKey());
			this.buttonPara.setPara("sTimes", luckyDrawBean.opiTimes.ToString());
			this.buttonPara.setPara("sGolds", luckyDrawBean.opiGolds.ToString());
			// The request goes out on a background thread only when LockWindow accepts the logic
			// name.
			if (base.LockWindow("prize|luckydraw"))
			{
				SendServerDele sendServerDele = new SendServerDele(this.sendToServer);
				sendServerDele.BeginInvoke(null, null);
			}
		}

		public override void dealIOData(ButtonPara buttonPara, IOData iodata)
		{
			ServerLogicReturn serverLogicReturn = (ServerLogicReturn)iodata.getO();
			if (serverLogicReturn.getsResult().Equals("success"))
			{
			}
		}

		public override IOData getIOData()
		{
			return new IOData(50, "prize|luckydraw", null)
			{
				sourceType = IOSourcetype.sourceType_NET,
				dataType = IODataType.dataType_Logic
			};
		}
	}
}
