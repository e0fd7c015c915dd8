/*
 * Gives one shared helper, created on the first getInstance call, that returns the benefit system
 * records sorted ascending by big category number and then by small category number.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// 类说明：福利系统表基础数据处理类
	/// </summary> 
	public class BenefitSysBeanBasic : BeanBasic
	{
		protected BenefitSysBeanBasic ()
		{
		}
		
		public static BenefitSysBeanBasic instance = null;

		public static BenefitSysBeanBasic getInstance ()
		{
			// The instance is made lazily and reused by every later call.
			if (instance == null) {
				instance = new BenefitSysBeanBasic ();
			}
			return instance;
		}
		
		/// <summary>
		/// 取得按大类编号、小类编号升序排列的福利系统表记录
		/// </summary>
		/// <returns>排序后的记录集合</returns>
		public List<Bean> getSortedList ()
		{
			List<Bean> list = BeanManager.getManagerInstance (typeof(BenefitSysBeanManager)).getListFromCollection (new string[]{ "OpiBigStyleNum", "OpiSmallStyleNum" }, new OrderType[]{ OrderType.Asc, OrderType.Asc }, null, null);
			return list;
		}
	}
}
