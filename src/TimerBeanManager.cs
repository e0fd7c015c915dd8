/*
 * putBean starts a timer for each TimerBean first, then stores it through the base manager.
 */
using UnityEngine;


namespace AssemblyCSharp
{
	public class TimerBeanManager : BeanManager
	{
		
		public TimerBeanManager()
		{}
		
		
		public override void  putBean(object obean)
		{
			
			TimerBasic.getInstance().startTimer((TimerBean)obean);
			
			
			base.putBean(obean);
		}
		
	}
}
