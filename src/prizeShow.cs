using UnityEngine;

namespace AssemblyCSharp
{
	public class prizeShow : BasicProcess
	{
		public UILabel l_golds;

		public UILabel l_times;

		public UILabel l_timesCopy;

		public UILabel l_totalGold;

		/// <summary>
		/// Fills the cost, count and gold labels for the "times" draw. It throws if that draw bean
		/// is missing.
		/// </summary>
		private void OnEnable()
		{
			string text = (string)this.buttonPara.getPara("times");
			LuckyDrawBean bean = (LuckyDrawBean)BeanManager.getManagerInstance("LuckyDrawManager").getBean(text);
			text = bean.opiTimes.ToString();
			string text2 = bean.opiGolds.ToString();
			UserBean userBean = (UserBean)BeanManager.getManagerInstance("UserBeanManager").getBean(GlobalGame.sUID);
			if (this.l_golds != null)
			{
				this.l_golds.text = text2;
			}
			if (this.l_times)
			{
				this.l_times.text = text;
			}
			if (this.l_timesCopy != null)
			{
				this.l_timesCopy.text = text;
			}
			// The player's total gold is shown only when the user bean is found.
			if (this.l_totalGold != null && userBean != null)
			{
				this.l_totalGold.text = userBean.OpiGold.ToString();
			}
		}
	}
}
