/*
 * A Bean keyed by a string that also carries a two-dimensional string array of field details, set
 * and read whole through setsFieldInfo and getsFieldInfo.
 */
namespace AssemblyCSharp
{
  /// <summary>
  /// 用以存储字段中的一些信息
  /// </summary>
  public class ClassMap:Bean
  {
    /// <summary>
    /// 把字段序号，字段名，字段映射名，字段映射类的初始化对象名，字段映射类的初始化对象名存储为一个二维数组
    /// </summary>
    string[][] sFieldInfo ;

    public ClassMap(string sKey):base(sKey) {
      this.setKey(sKey);
    }

    public void setsFieldInfo(string[][] sFieldInfo) {
      this.sFieldInfo = sFieldInfo;
    }

    public string[][] getsFieldInfo()
    {
      return this.sFieldInfo;
    }
  }
}
