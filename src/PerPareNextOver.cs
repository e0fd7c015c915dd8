namespace AssemblyCSharp
{
	/// <summary>
	/// Called when the next scene's resources are prepared.
	/// </summary>
	public delegate void PerPareNextOver();
}
