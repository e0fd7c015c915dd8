/*
 * Marks prize beans as system data delivered by the server and names PrizeBean as its bean type.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class PrizeManager : BeanManager
	{
		public override bool isSystemData()
		{
			return true;
		}

		public override Data_Net_Type getData_Net_Type()
		{
			return Data_Net_Type.Server_Data;
		}
		
		public override string getBeanName()
		{
			return "AssemblyCSharp.PrizeBean";
		}
	}
}
