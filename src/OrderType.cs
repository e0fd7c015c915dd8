namespace AssemblyCSharp
{
	/// <summary>
	/// Sort direction of the bean list queries. Desc is the default member: the tutorial's card
	/// lists leave their orders unset and take the best card first.
	/// </summary>
	public enum OrderType
	{
		Desc,
		Asc
	}
}
