/*
 * Manages the per-user box reward table, whose records are BoxUserBean objects held in a
 * Hashtable-typed collection.
 */
using System.Collections;

namespace AssemblyCSharp
{
/// <summary>
/// 类说明：箱子配置用户奖励Bean管理类
/// </summary> 
public class BoxUserBeanManager:BeanManager
{
	public BoxUserBeanManager()
	{
		sTableName = "tbl_box_user";
		this.sConllectionName = "BoxUserBeanManager,sColName";
		this.iConllectioninitNum = 2;
		this.collectiontype = typeof(System.Collections.Hashtable);
		initConllection();
	}
	
	/// <summary>
	/// 是否是系统表数据
	/// </summary>
	/// <returns>是否是系统表数据</returns>
	public override bool isSystemData ()
	{
		// False marks this table as user data rather than system data.
		return false;
	}
	
	/// <summary>
	/// 取得对应的Bean名称
	/// </summary>
	/// <returns>对应的Bean名称</returns>
	public override string getBeanName ()
	{
		return "AssemblyCSharp.BoxUserBean";
	}
}
}
