/*
 * Binds PropBean records to table tbl_prop, kept in a Hashtable with an initial size of 15; it is
 * the manager named by PropBean.getManagerName.
 */
using System.Collections;

namespace AssemblyCSharp
{
	public class PropManage:BeanManager
	{
		public PropManage ()
		{
			this.sTableName="tbl_prop";
			this.sConllectionName="PropManage,sColName";
			this.iConllectioninitNum=15;
			this.collectiontype=typeof(System.Collections.Hashtable);
			this.initConllection();
		}
		public override bool isSystemData ()
		{
			return false;
		}
		public override string getBeanName ()
		{
			return "AssemblyCSharp.PropBean";
		}
	}
}
