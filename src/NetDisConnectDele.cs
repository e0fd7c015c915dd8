namespace AssemblyCSharp
{
	/// <summary>
	/// Called when the connection to the server is lost.
	/// </summary>
	public delegate void NetDisConnectDele();
}
