namespace AssemblyCSharp
{
	/// <summary>
	/// Managers that load their tables from the local database when the player logs in.
	/// </summary>
	public interface LoginIMP
	{
		bool DosthBeforeLogin();
	}
}
