/*
 * Lazily creates one shared PropSysBeanBasic on the first getInstance call and returns it while
 * the static field stays set.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class PropSysBeanBasic : BeanBasic
	{
		public static PropSysBeanBasic instance;

		protected PropSysBeanBasic()
		{
		}

		public static PropSysBeanBasic getInstance()
		{
			if (PropSysBeanBasic.instance == null)
			{
				PropSysBeanBasic.instance = new PropSysBeanBasic();
			}
			return PropSysBeanBasic.instance;
		}
	}
}
