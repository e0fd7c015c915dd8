/*
 * Lazily created singleton that turns a TimerBean into a TimerControl, copying key, default and
 * initial time, callback and parameters, with the remaining time starting at the initial time.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class  TimerBasic: BeanBasic
	{
		protected TimerBasic()
		{}
		
		
		static TimerBasic instance = null;
		
		public static TimerBasic getInstance()
		{
			if(instance == null)
			{
				instance = new TimerBasic();
			}
			
			return instance;
		}
		
		
		
		public void  startTimer(TimerBean timerBean)
		{
			TimerControl temp = new TimerControl();
			
			temp.setKey(timerBean.getKey());
			temp.OpiDefaultTime = timerBean.OpiDefaultTime;
			temp.OpiInilTime = timerBean.OpiInitialTime;
			temp.OpiLeftTime = timerBean.OpiInitialTime;
			temp.OpCallBack = timerBean.OptimerCallBack;
			temp.OpCallBackParm = timerBean.OpCallBackParm;
			
			temp.OpNeedClose = false;
			
			// The control is started only when addTimerControl accepts it under that key.
			if(TimerControl.addTimerControl(timerBean.getKey(),temp))
			{
				TimerControl.startTimer(temp);
			}
			
		}
		
	}
}
