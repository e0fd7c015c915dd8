namespace AssemblyCSharp
{
	/// <summary>
	/// The statement kinds of DBManager2.DoSql.
	/// </summary>
	public enum DO_TYPE
	{
		Create,
		Delete,
		Insert,
		Select,
		Update,
		AlterTable,
		DeleteAll,
		DropTable
	}
}
