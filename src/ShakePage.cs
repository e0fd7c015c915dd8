/*
 * Turns device acceleration into shake events. Every third frame, Update samples
 * Input.acceleration and compares it with the previous sample. If any axis rose by more than its
 * threshold, it marks isShaking and calls the registered delegate. Thresholds default to 1 per
 * axis and are replaced from basicconf in Start. dosthbeforeenter resets isShaking and recomputes
 * the remaining shake count, while dosthbeforeexit drops the delegate so no shake fires after
 * leaving.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class ShakePage:MyButtonBasicProcess
	{
		public float old_y;
		public float new_y; 
		public float old_x;
		public float new_x; 
		public float old_z;
		public float new_z; 
		public float d_x;
		public float d_y;
		public float d_z;
		
		/// <summary>
		/// Static, so thresholds parsed by any ShakePage apply to all of them.
		/// </summary>
		private static float shakeSTDX = 1;
		private static float shakeSTDY = 1;
		private static float shakeSTDZ = 1;

		public shakeDelegate shakeingDelegate;

		private bool yyy_isabck = true;

		private bool isNeedJurgeShake =false;

		private int iRestShakeTime =0;

		public bool isShaking = false;

		private int iFrame =0;

		public ShakePage ()
		{
		}

		private void Start ()
		{
			base.Start ();
			yyy_isabck = true;
			isShaking = false;
			//力度控制
			Bean tmpConfigbean = (Bean)BeanManager.getManagerInstance (typeof(ConfigureManager)).getBeanWithOutNet("basicconf");
			if(tmpConfigbean != null)
			{
				// float.Parse throws if a configured value is not a valid number.
				shakeSTDX = float.Parse(((ConfigureBean)tmpConfigbean).OpshakeSTDX);
				shakeSTDY = float.Parse(((ConfigureBean)tmpConfigbean).OpshakeSTDY);
				shakeSTDZ = float.Parse(((ConfigureBean)tmpConfigbean).OpshakeSTDZ);
			}
		}

		/// <summary>
		/// Dosthbeforeenters the process.
		/// </summary>
		public override string dosthbeforeenter ()
		{
			yyy_isabck = true;
			isShaking = false;
			Bean shakeBean = BeanManager.getManagerInstance (typeof(ShakeBeanManager)).getBeanWithOutNet (GlobalGame.sUID);

			if(shakeBean != null)
			{
				//读取全局设定摇奖次数上限
				Bean tmpConfigbean = (Bean)BeanManager.getManagerInstance (typeof(ConfigureManager)).getBeanWithOutNet("basicconf");
				if(tmpConfigbean != null)
				{
					iRestShakeTime = ((ConfigureBean)tmpConfigbean).OpiShakeTimeLimit -((ShakeBean)shakeBean).OpiShakeTime;
				}
			}



			return string.Empty;
		}

		/// <summary>
		/// 在退出之前要做的事
		/// </summary>
		public override void dosthbeforeexit ()
		{
			base.dosthbeforeexit ();
			shakeingDelegate = null;
		}

		void Update ()
		{
			iFrame++;
			// Sampling happens once iFrame reaches 3 and then resets, so one frame in three; the
			// first sample is compared with old values that start at 0.
			if(iFrame >2)
			{
				new_x =  Input.acceleration.x;
				new_y = Input.acceleration.y;
				new_z = Input.acceleration.z;
				
				d_x = new_x - old_x;
				d_y = new_y - old_y;
				d_z = new_z - old_z;
				
				old_x = new_x;
				old_y = new_y;
				old_z = new_z;
				
				// Only increases count: x going from 0.2 to 1.5 gives d_x = 1.3 > 1 and fires,
				// while 1.5 to 0.2 gives -1.3 and does not.
				if(d_x > shakeSTDX || d_y > shakeSTDY || d_z> shakeSTDZ )
				{
					if(shakeingDelegate != null)
					{
						// Only set true here, and reset only in Start and dosthbeforeenter;
						// ShakeButton ignores clicks while it is true.
						isShaking = true;
						shakeingDelegate(this);
						shakeOver();
					}
				}

				iFrame = 0;
			}
		}

		public void shakeOver()
		{
		}
		
		
		/// <summary>
		/// 注册摇一摇事件
		/// </summary>
		/// <param name="MyshakeDelegate">My shake delegate.</param>
		public void RegeditShake(shakeDelegate MyshakeDelegate)
		{
			// Assignment replaces any delegate already registered rather than adding to it.
			shakeingDelegate =  MyshakeDelegate;
		}
		
		/// <summary>
		/// 取消摇一摇事件
		/// </summary>
		/// <param name="MyshakeDelegate">My shake delegate.</param>
		public void removeShake(shakeDelegate MyshakeDelegate)
		{
			if(shakeingDelegate != null)
			{
				shakeingDelegate -= MyshakeDelegate;
			}
			
			// Removing the last handler with -= leaves null, which is how this test normally
			// passes.
			if(shakeingDelegate == null || shakeingDelegate.GetInvocationList().Length <=0)
			{
				isNeedJurgeShake = false;
			}
		}
	}
}
