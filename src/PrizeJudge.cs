using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class PrizeJudge : MyButtonBasicProcess
	{
		public GameObject[] prizeObj;

		public GameObject[] lackGoldsObj;

		/// <summary>
		/// Shows the prize objects when the player's gold covers the draw cost for the "times"
		/// parameter, and the lack-of-gold objects otherwise. It throws if the draw bean or the
		/// user bean is missing.
		/// </summary>
		private void OnEnable()
		{
			MyDebug.Log("prize", "judge prize enter");
			string times = (string)this.buttonPara.getPara("times");
			LuckyDrawBean bean = (LuckyDrawBean)BeanManager.getManagerInstance("LuckyDrawManager").getBean(times);
			string golds = bean.opiGolds.ToString();
			UserBean userBean = (UserBean)BeanManager.getManagerInstance("UserBeanManager").getBean(GlobalGame.sUID);
			if (userBean.OpiGold >= System.Convert.ToInt32(golds))
			{
				this.ActiveGameObject = this.prizeObj;
			}
			else
			{
				this.ActiveGameObject = this.lackGoldsObj;
			}
			// Current objects are hidden before the chosen set is shown, on the next frame: within
			// the page switch that enables this object, the isDeal guard refuses both.
			this.Invoke("setUnActiveObj", 0f);
			this.Invoke("setActiveObj", 0f);
		}
	}
}
