namespace AssemblyCSharp
{
	/// <summary>
	/// Errors a page remembers between a request and its reply; None, the default, is no error.
	/// </summary>
	public enum ErrorCode
	{
		None,
		Reload_Server_Error
	}
}
