/*
 * Lazily creates the shared PropUserBeanBasic on the first getInstance call, and later calls
 * return it while the static field stays set.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class PropUserBeanBasic : BeanBasic
	{
		public static PropUserBeanBasic instance;

		protected PropUserBeanBasic()
		{
		}
		
		public static PropUserBeanBasic getInstance()
		{
			if (PropUserBeanBasic.instance == null)
			{
				PropUserBeanBasic.instance = new PropUserBeanBasic();
			}
			return PropUserBeanBasic.instance;
		}
	}
}
