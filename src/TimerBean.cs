/*
 * Timer record keyed by sId, set by the constructor or setKey, holding initial and default times,
 * a callback name and its parameters; its manager is TimerBeanManager.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class TimerBean : Bean
	{
		public TimerBean(string sKey):base(sKey)
		{
			sId = sKey;
			
			
		}
		
		
		public int OpiInitialTime
		{
			get
			{
				return this.iInitialTime;
			}
			set{this.iInitialTime = value;}
		}
		
		public int OpiDefaultTime
		{
			get
			{
				return this.iDefaultTime;
			}
			set{this.iDefaultTime = value;}
		}
		
		
		public  override void setKey(string skey)
		{
			sId = skey;
		}
		
		public override string getKey()
		{
			return sId;     
		}
		
		
		private string sId = string.Empty;
		
		private int	 iInitialTime;
		
		private int	 iDefaultTime;
		
		
		private string	timerCallBack;
		
		private object[] callBackParm;
		
		public string OptimerCallBack
		{
			get
			{
				return this.timerCallBack;
			}
			set
			{
				// The setter appends with +=, so a later assignment adds to the stored name; on a
				// fresh bean the first value is stored as given, since null plus a string is that
				// string.
				this.timerCallBack += value;
			}
		}
		
		
		
		public object[] OpCallBackParm
		{
			get
			{
				return this.callBackParm;
			}
			set
			{
				this.callBackParm = value;
			}
		}
		
		
		
		
		
		public override string getManagerName()
		{
			return "TimerBeanManager";
		}
		
		
	}
}
