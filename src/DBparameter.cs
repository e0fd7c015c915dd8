/*
 * Plain holder for one database operation: a table name, arrays for columns, values and column
 * types, arrays describing match conditions and how they join, an extra parameter string, and the
 * operation type.
 */
namespace AssemblyCSharp
{
  public class DBparameter
  {
    private string sTableName = string.Empty;	/* 表名 */
    /// <summary>
    /// Every array field starts null and stays so until its property is set, and nothing here
    /// checks that related arrays have equal lengths.
    /// </summary>
    private string[] arrayCols;						/* 列名 */
    private string[] arrayColvalues;				/* 列值 */
    private string[] arrayColType;			/* 表列类型（when创建表使用）*/

    private string[] arraySelectcols;		/* 匹配条件名，如where条件名 */
    private string[] arraySelectcolsvalues;	/* 匹配条件值，如where值 */
    private string[] arraySelectOp;			/* 匹配条件列值是否包含%符号 */
    private string[] arraySelectcolOP;		/*	匹配条件连接符*/
    private string sElsePara = string.Empty;		/* 扩展参数*/
    
    /// <summary>
    /// Defaults to DO_TYPE.Create, and the public field and the Opdotype property read and write
    /// the same value.
    /// </summary>
    public DO_TYPE dotype = DO_TYPE.Create;	/*操作类型，default = create*/

    public DBparameter()
    {

    }

    public string tableName
    {
      get{ return this.sTableName;}
      set { this.sTableName = value;}
    }

    public string[] cols
    {
      get{return this.arrayCols;}
      set { this.arrayCols = value;}
    }

    public string[] colsvalues
    {
      get { return this.arrayColvalues;}
      set { this.arrayColvalues = value;}
    }

    public string[] colType
    {
      get { return this.arrayColType;}
      set { this.arrayColType = value;}
    }

    public string[] selectcols
    {
      get { return this.arraySelectcols;}
      set { this.arraySelectcols = value;}
    }

    public string[] selectcolsvalues
    {
      get { return this.arraySelectcolsvalues;}
      set { this.arraySelectcolsvalues = value;}
    }

    public string[] selectOp
    {
      get { return this.arraySelectOp;}
      set { this.arraySelectOp = value;}
    }

    public string[] selectcolOP
    {
      get { return this.arraySelectcolOP;}
      set { this.arraySelectcolOP = value;}
    }

    /// <summary>
    /// Named with OP but wraps sElsePara, the extra parameter string, which starts empty.
    /// </summary>
    public string sElseParaOP
    {
      get { return this.sElsePara;}
      set { this.sElsePara = value;}
    }

    public DO_TYPE Opdotype
    {
      get { return this.dotype;}
      set { this.dotype = value;}
    }
  }
}
