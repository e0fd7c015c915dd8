/*
 * Goods record kept by GoodsManager: a string ID that is also the bean key, plus a foreign ID,
 * name, comma-separated index path, gold and silver prices and intro, each exposed through a plain
 * get/set property.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public  class   GoodsBean : Bean
	{
		public GoodsBean(string sKey):base(sKey)
		{
			// The constructor and setKey both write sGoodsID, so opsGoodsID and getKey return the
			// same value.
			sGoodsID = sKey;
			
		}
		
		private string 	sGoodsID = string.Empty;
		
		private string	sForeignID=string.Empty;
		
		private string	sGoodsName=string.Empty;
		
		/// <summary>
		/// Comma-separated tags, such as "a,b", that GoodsManager.putBean follows to place this
		/// bean in the goods tree.
		/// </summary>
		private string	sGoodsIndex=string.Empty;
		
		
		private int		iGoldPrice;
		
		private int		iSilverPrice;
		
		private string	sIntro=string.Empty;
		
		
		public string opsGoodsID
		{
			set { sGoodsID=value;}  
			get {   
				return  sGoodsID;
			}
		}
		
		
		public string opsForeignID
		{
			set { sForeignID=value;}  
			get {   
				return  sForeignID;
			}
		}
		
		public string opsGoodsName
		{
			set { sGoodsName=value;}  
			get {   
				return  sGoodsName;
			}
		}
		
		public string opsGoodsIndex
		{
			set { sGoodsIndex=value;}  
			get {   
				return  sGoodsIndex;
			}
		}
		
		public int opiGoldPrice
		{
			set { iGoldPrice=value;}  
			get {   
				return  iGoldPrice;
			}
		}
		
		public int opiSilverPrice
		{
			set { iSilverPrice=value;}  
			get {   
				return  iSilverPrice;
			}
		}
		
		public string opsIntro
		{
			set { sIntro=value;}  
			get {   
				return  sIntro;
			}
		}
		
		public override void setKey(string skey)
		{
			sGoodsID = skey;
		}
		public override string getKey()
		{
			return sGoodsID;     
		}
		public override string getManagerName()
		{
			return "GoodsManager";
		}
		
		
		
	}
}
