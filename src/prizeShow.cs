/*
 * On enable, looks up the LuckyDrawBean for the times parameter and fills the assigned labels with
 * its golds and times and the current user's gold total.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class prizeShow : BasicProcess
	{
		public UILabel l_golds;

		public UILabel l_times;

		public UILabel l_timesCopy;

		public UILabel l_totalGold;

		private void OnEnable()
		{
			string times = (string)this.buttonPara.getPara("times");
			LuckyDrawBean bean = (LuckyDrawBean)BeanManager.getManagerInstance("LuckyDrawManager").getBean(times);
			// The labels show the bean's opiTimes, not the parameter that was used as the key.
			times = bean.opiTimes.ToString();
			string golds = bean.opiGolds.ToString();
			UserBean userBean = (UserBean)BeanManager.getManagerInstance("UserBeanManager").getBean(GlobalGame.sUID);
			if (this.l_golds != null)
			{
				this.l_golds.text = golds;
			}
			if (this.l_times)
			{
				this.l_times.text = times;
			}
			if (this.l_timesCopy != null)
			{
				this.l_timesCopy.text = times;
			}
			// The total is left unchanged when no UserBean exists for the current user.
			if (this.l_totalGold != null && userBean != null)
			{
				this.l_totalGold.text = userBean.OpiGold.ToString();
			}
		}
	}
}
