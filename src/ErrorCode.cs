namespace AssemblyCSharp
{
	/// <summary>
	/// Errors a page remembers between a request and its reply.
	/// </summary>
	public enum ErrorCode
	{
		Reload_Server_Error
	}
}
