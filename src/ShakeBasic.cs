/*
 * Lazily created singleton that decides whether the player may shake. It reads the shake limit
 * once from the basicconf configuration record at construction, then compares that limit with the
 * player's shake record on each canShake call.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class ShakeBasic:BeanBasic
	{

		protected ShakeBasic ()
		{
			Bean tmpConfigbean = (Bean)BeanManager.getManagerInstance (typeof(ConfigureManager)).getBeanWithOutNet("basicconf");
			if(tmpConfigbean != null)
			{
				iShakeTimeLimit = ((ConfigureBean)tmpConfigbean).OpiShakeTimeLimit;
			}
			
		}

		/// <summary>
		/// Stays 1 when basicconf is missing; since the singleton is built only once, the limit
		/// read then is kept for its lifetime.
		/// </summary>
		public int iShakeTimeLimit = 1;

		public static ShakeBasic instance = null;

		public static ShakeBasic getInstance ()
		{
			if (instance == null) {
				instance = new ShakeBasic ();
			}
			return instance;
		}
		
		/// <summary>
		/// 判断是否可以摇奖
		/// </summary>
		/// <returns><c>true</c> if this instance can shake; otherwise, <c>false</c>.</returns>
		public bool canShake()
		{
			Bean dataBean = BeanManager.getManagerInstance (typeof(ShakeBeanManager)).getBeanWithOutNet (GlobalGame.sUID);

			if(dataBean == null)
			{
				return false;
			}

			//获取玩家可摇奖次数
			int iResCanshakeTime = ((ShakeBean)dataBean).OpiCanShakeTime;
			//获取玩家已摇奖次数
			int iShakeTime = ((ShakeBean)dataBean).OpiShakeTime;
			
			// Example: with a limit of 3, 2 shakes done and 1 available, this returns true; with 3
			// done, or 0 available, it returns false.
			if(iShakeTime <iShakeTimeLimit && iResCanshakeTime >= 1)
			{
				return true;
			}

			return false;
			
		}
	}
}
