/*
 * Process-wide static key-value store on one Hashtable, where setting a key replaces its value and
 * the getters return null, an empty string or 0 for an absent key.
 */
using System;
using System.Collections;



namespace AssemblyCSharp
{
	public class ParaMap
    {
        public ParaMap()
        {
        }
		
		public static Hashtable hashTable = new Hashtable();
		public static void setPara(object sKey,object value){
			if (hashTable.ContainsKey(sKey))  hashTable.Remove(sKey);
            hashTable.Add(sKey,value);
		}
		
		public static object getPara(object sKey){
			if (hashTable.ContainsKey(sKey)) return hashTable[sKey];
			return null;
		}
		
		//取得并就删除
		public static object getParaAndDel(object sKey){
			object o = getPara(sKey);
			// A stored null looks absent, so such a key is left in place.
			if(o!=null){
				remove(sKey);
				return o;
			}
			return null;
		}
		
		public static String getStr(object sKey){
			object o = getPara(sKey);
			if (!StringDeal.isNull(o+"")) return o+"";
			return string.Empty;
		}
		
		public static int getInt(object sKey){
			object o = getPara(sKey);
			// Also yields 0 when the value fails StringDeal.isNum.
			if (StringDeal.isNum(o+"")) return Int32.Parse(o+"");
			return 0;
		}
		
		public static void remove(object sKey){
			if (hashTable.ContainsKey(sKey)) hashTable.Remove(sKey);
		}
		
		public static void clear(){
			hashTable.Clear();
		}
	}
}
