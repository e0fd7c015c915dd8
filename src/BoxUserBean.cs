namespace AssemblyCSharp
{
/// <summary>
/// 类说明：箱子配置用户奖励Bean
/// </summary> 
public class BoxUserBean:Bean
{
	/// <summary>
	/// 箱子Id
	/// </summary>
	private string id = string.Empty;
	
	/// <summary>
	/// 用户UID
	/// </summary>
	private string sUID = string.Empty;
	
	/// <summary>
	/// 箱子名称
	/// </summary>
	private string sName = string.Empty;
	
	/// <summary>
	/// 奖励概率
	/// </summary>
	private int iRate;
	
	/// <summary>
	/// 奖励数量
	/// </summary>
	private int iNums;
	
	/// <summary>
	/// 奖励类型
	/// </summary>
	private string sBonuceType = string.Empty;
	
	/// <summary>
	/// 中奖后反馈信息1
	/// </summary>
	private string sPara1 = string.Empty;
	
	/// <summary>
	/// 中奖后反馈信息2
	/// </summary>
	private string sPara2 = string.Empty;
	
	/// <summary>
	/// 奖励提示信息
	/// </summary>
	private int isBonuce = 0;
	
	/// <summary>
	/// 构造
	/// </summary>
	/// <param name="sKey">用key对该表记录进行初始化</param>
	public BoxUserBean(string sKey):base(sKey)
	{
		// The constructor assigns ig from the key instead of the id field behind Opid.
		ig = sKey;
	}
	
	/// <summary>
	/// 箱子Id
	/// </summary>
	public string Opid
	{
		get{ return this.id;}
		set{ this.id = value;}
	}
	
	/// <summary>
	/// 用户UID
	/// </summary>
	public string OpsUID
	{
		get{ return this.sUID;}
		set{ this.sUID = value;}
	}
	
	/// <summary>
	/// 箱子名称
	/// </summary>
	public string OpsName
	{
		get{ return this.sName;}
		set{ this.sName = value;}
	}
	
	/// <summary>
	/// 奖励概率
	/// </summary>
	public int OpiRate
	{
		get{ return this.iRate;}
		set{ this.iRate = value;}
	}
	
	/// <summary>
	/// 奖励数量
	/// </summary>
	public int OpiNums
	{
		get{ return this.iNums;}
		set{ this.iNums = value;}
	}
	
	/// <summary>
	/// 奖励类型
	/// </summary>
	public string OpsBonuceType
	{
		get{ return this.sBonuceType;}
		set{ this.sBonuceType = value;}
	}
	
	/// <summary>
	/// 中奖后反馈信息1
	/// </summary>
	public string OpsPara1
	{
		get{ return this.sPara1;}
		set{ this.sPara1 = value;}
	}
	
	/// <summary>
	/// 中奖后反馈信息2
	/// </summary>
	public string OpsPara2
	{
		get{ return this.sPara2;}
		set{ this.sPara2 = value;}
	}
	
	/// <summary>
	/// 奖励提示信息
	/// </summary>
	public int OpisBonuce
	{
		get{ return this.isBonuce;}
		set{ this.isBonuce = value;}
	}
	
	/// <summary>
	/// 取得该记录管理类名称
	/// </summary>
	/// <returns>该记录管理类名称</returns>
	public override string getManagerName ()
	{
		// Must match the manager's full type name, because the manager is looked up by this
		// string.
		return "AssemblyCSharp.BoxUserBeanManager";
	}
}
}
