namespace AssemblyCSharp
{
	/// <summary>
	/// Sends a page's request to the server; run asynchronously with BeginInvoke.
	/// </summary>
	public delegate bool SendServerDele();
}
