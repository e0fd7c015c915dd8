namespace AssemblyCSharp
{
	/// <summary>
	/// Called when a page is activated.
	/// </summary>
	public delegate void ActiveDelegate();
}
