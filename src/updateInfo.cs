namespace AssemblyCSharp
{
	/// <summary>
	/// Called with the bean when a manager's data is refreshed.
	/// </summary>
	public delegate void updateInfo(object o);
}
