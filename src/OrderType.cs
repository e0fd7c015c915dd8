namespace AssemblyCSharp
{
	/// <summary>
	/// Sort direction of the bean list queries.
	/// </summary>
	public enum OrderType
	{
		Asc,
		Desc
	}
}
