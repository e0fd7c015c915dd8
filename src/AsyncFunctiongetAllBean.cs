namespace AssemblyCSharp
{
	/// <summary>
	/// Reads the beans a function needs, asynchronously.
	/// </summary>
	public delegate void AsyncFunctiongetAllBean(System.Collections.Hashtable hashtable);
}
