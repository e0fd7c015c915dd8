/*
 * Base data record identified by a string key, with an operation type (add by default) that
 * BeanManager.putBean reads to decide whether to store or drop it. == compares keys, while Equals
 * matches only the same plain Bean instance.
 */
using UnityEngine;
using System;

namespace AssemblyCSharp
{
	/**
	 * 数据源的basic类
	 * */
	public class Bean 
	{
		//数据记录的Key
		protected string ig = string.Empty;
		
		//bean的操作类型
		protected Bean_Do_Type dotype = Bean_Do_Type.add;
		public Bean(string sKey)
		{
			setKey(sKey);
		}
	
		public virtual void setKey(string skey)
		{
			ig = skey;	
		}
		
		public virtual string getKey()
		{
			return ig;	
		}
		
		public virtual string getManagerName()
		{
			return "BeanManager";
		}
				
		public virtual void close()
		{
		}
		public override bool  Equals(object obj)
		{     
			//如果实际对象不是类型A ==> return false;  
			if(object.ReferenceEquals(obj, null) || obj.GetType() != typeof(Bean))  
			{          
				return false;  
			} 
			
			//如果Ｂ对象与this一样则返回true
			if((object)this == obj)  
			{          
				return true;  
			}  
			return false;   
		}
		public override int GetHashCode()
		{      
			return base.GetHashCode();    
		}
		
		public virtual Bean_Do_Type getDoType()
		{
			return dotype;	
		}
		
		public virtual void setDoType(Bean_Do_Type Do_Type)
		{
			dotype = Do_Type;
		}
		
		public static bool operator ==(Bean b1, Bean b2)  
		{  
			// 如果两者同时为空  
			if(object.ReferenceEquals(b1, null) && object.ReferenceEquals(b2, null))  
			{  
				return true;  
			}  
			// 如果仅仅左边有值, 右边为空 
			if(!object.ReferenceEquals(b1, null) && object.ReferenceEquals(b2, null) && StringDeal.isNull(b1.getKey()))  
			{  
				return true;  
			}   
			else if (object.ReferenceEquals(b1, null) || object.ReferenceEquals(b2, null))  
			{//否则判断b1是否为空，用Equals()而不是==  
				return false;  
			} 
			return b1.getKey().Equals(b2.getKey());  
		}  
		public static bool operator !=(Bean b1, Bean b2)  
		{  
			return !(b1 == b2);
		}
	}  
}	
