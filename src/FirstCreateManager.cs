/*
 * Heads the table-creation chain: it adds no definitions itself and forwards CreateTable to
 * UserBeanManager.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/**
	 * 此类为了解决生成表时表直接的关系问题
	 * 任何定义的表都要使用此中的内容
	 * */
	public class FirstCreateManager:BeanManager
	{
		public FirstCreateManager():base()
		{
		}
		public override CreateTableIMP getNextCreateIMP()
		{
			return (CreateTableIMP)BeanManager.getManagerInstance("UserBeanManager");
		}
	}
}
