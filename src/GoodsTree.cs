/*
 * Node of the goods tree: its tag and parent tag, child nodes in subTree, and a beanList left null
 * until GoodsManager files a bean here.
 */
using UnityEngine;
using System.Collections;
namespace AssemblyCSharp
{
	public  class  GoodsTree
	{
		public ArrayList subTree;
		public ArrayList beanList;
		
		public string tag;
		public string fatherTag;
		
		public  GoodsTree(string tag,string fatherTag)
		{
			this.subTree = 	new ArrayList();
			this.beanList = null;
			this.tag = tag;
			this.fatherTag = fatherTag;
		}
		
		
		public void showSubTree()
		{
			foreach(GoodsTree t in this.subTree)
			{
				t.showSubTree();
			}
		}
		
		
		
	}
}
