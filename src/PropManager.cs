/*
 * A bean manager for table tbl_prop_sys that can also filter and sort its beans.
 * getListFromCollection returns null unless the collection is a Hashtable. If sParaName is null or
 * its first entry is empty, it takes every bean; otherwise it takes only the beans whose named
 * attributes all match. Sorting happens only when the compare and order arrays are the same
 * non-zero length and there are at least two beans.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace AssemblyCSharp
{
	public class PropManager:BeanManager
	{
		protected System.Object mycollection;
		//增强version
		public  List<Bean> getListFromCollection(string[] sComParePara,OrderType[] sOrder,string[] sParaName,string[] sParaValue){
			if(this.mycollection!=null&&(this.mycollection.GetType()==typeof(Hashtable))){
				List<Bean> data=new List<Bean>(((Hashtable)this.mycollection).Count);
				//取参数满足的数据
				if(sParaName==null||StringDeal.isNull(sParaName[0])){
					//取全部
					foreach(object da in ((Hashtable)this.mycollection).Values){
						 data.Add((Bean)da);
					}
				}else{
					foreach(object da in ((Hashtable)this.mycollection).Values){
						 if(this.CheckCondition(da,sParaName,sParaValue)){
							data.Add((Bean)da);//只添加满足条件的值
						 }
						}
				}
				//排序
				if(sComParePara!=null && sComParePara.Length>0 && sComParePara.Length==sOrder.Length){
					if(data.Count>1){
						data.Sort(new CompareIMPData<Bean>(sComParePara,data[0].GetType(),sOrder));
					}
				}
				return data;
			}
			return null;
		}
		private bool CheckCondition(System.Object o,string[] sParaName,string[] sParaValue){
			//判断属性多个属性一起判断
			if(sParaName==null||sParaName.Length<=0){
				return true;
			}
			for(int i=sParaName.Length-1;i>=0;i--){
				// The placeholder "GlobalGame:sUID" is replaced in the caller's array itself, so
				// the array keeps the real UID after the call.
				if("GlobalGame:sUID".Equals(sParaValue[i])){
					sParaValue[i]=GlobalGame.sUID;
				}
				// Each attribute is compared in its string form, and a null attribute becomes the
				// empty string.
				if(!(T.getAttribute(o, sParaName[i])+string.Empty).Equals(sParaValue[i])){
					return false;
				}
			}
			return true;
		}
		public PropManager ()
		{
			this.sTableName="tbl_prop_sys";
			this.sConllectionName="PropManage,sColName";
		this.iConllectioninitNum=15;
		this.collectiontype=typeof(System.Collections.Hashtable);
		this.initConllection();
		}
		public override bool isSystemData ()
		{
			return false;
		}
	}
}
