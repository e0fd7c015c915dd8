namespace AssemblyCSharp
{
	/// <summary>
	/// Sends a request of no page, with its parameters, to the server.
	/// </summary>
	public delegate bool SendServerDeleNotOnPage(object[] obj);
}
