namespace AssemblyCSharp
{
	/// <summary>
	/// 类说明：福利系统表Bean
	/// </summary>
	public class BenefitSysBean:Bean
	{
		/// <summary>
		/// 福利名称
		/// </summary>
		private string benefitName = string.Empty;
		/// <summary>
		/// 福利图片
		/// </summary>
		private string benPic = string.Empty;
		
		/// <summary>
		/// 福利说明
		/// </summary>
		private string benInfo = string.Empty;
		
		/// <summary>
		/// 福利类型
		/// </summary>
		private string benStyle = string.Empty;
		
		/// <summary>
		/// 福利大类编号
		/// </summary>
		private int iBigStyleNum;
		
		/// <summary>
		/// 福利小类编号
		/// </summary>
		private int iSmallStyleNum;
		
		/// <summary>
		/// 福利需求数量
		/// </summary>
		private int  iRequireNums;
		
		/// <summary>
		/// 对应逻辑类名称
		/// </summary>
		private string sLogicName = string.Empty;
		
		/// <summary>
		/// 构造
		/// </summary>
		/// <param name="sKey">用key对该表记录进行初始化</param>
		public BenefitSysBean(string sKey):base(sKey)
		{
			// The benefit name is the primary key, so the key passed in also becomes the name.
			OpbenefitName = sKey;
		}
		
		
		/// <summary>
		/// 福利名称
		/// </summary>
		public string OpbenefitName
		{
			get{ return this.benefitName;}
			set{ this.benefitName = value;}
		}
		
		/// <summary>
		/// 福利图片
		/// </summary>
		public string OpbenPic
		{
			get{ return this.benPic;}
			set{ this.benPic = value;}
		}
		
		/// <summary>
		/// 福利说明
		/// </summary>
		public string OpbenInfo
		{
			get{ return this.benInfo;}
			set{ this.benInfo = value;}
		}
		
		/// <summary>
		/// 福利类型
		/// </summary>
		public string OpbenStyle
		{
			get{ return this.benStyle;}
			set{ this.benStyle = value;}
		}
		
		/// <summary>
		/// 福利大类编号
		/// </summary>
		public int OpiBigStyleNum
		{
			get{ return this.iBigStyleNum;}
			set{ this.iBigStyleNum = value;}
		}
		
		/// <summary>
		/// 福利小类编号
		/// </summary>
		public int OpiSmallStyleNum
		{
			get{ return this.iSmallStyleNum;}
			set{ this.iSmallStyleNum = value;}
		}
		
		
		/// <summary>
		/// 福利需求数量
		/// </summary>
		public int OpiRequireNums
		{
			get{ return this.iRequireNums;}
			set{ this.iRequireNums = value;}
		}
		
		/// <summary>
		/// 对应的逻辑类名称
		/// </summary>
		public string OpsLogicName
		{
			get{ return this.sLogicName;}
			set{ this.sLogicName = value;}
		}
		
		/// <summary>
		/// 设置主键
		/// </summary>
		/// <param name="skey">主键</param>
		public override void setKey (string skey)
		{
			// The key and OpbenefitName share one field, so changing either one changes the other.
			this.benefitName = skey;
		}
		
		/// <summary>
		/// 取得主键
		/// </summary>
		/// <returns>主键</returns>
		public override string getKey ()
		{
			return this.benefitName;
		}
		
		/// <summary>
		/// 取得该记录管理类名称
		/// </summary>
		/// <returns>该记录管理类名称</returns>
		public override string getManagerName ()
		{
			// Must match the manager's full type name, because the manager is looked up by this
			// string.
			return "AssemblyCSharp.BenefitSysBeanManager";
		}
	}
}
