namespace AssemblyCSharp
{
	/// <summary>
	/// What a pushed bean does to its manager: add (or update) or delete.
	/// </summary>
	public enum Bean_Do_Type
	{
		add,
		del
	}
}
