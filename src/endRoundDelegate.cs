namespace AssemblyCSharp
{
	/// <summary>
	/// Called when the shake wheel's round ends.
	/// </summary>
	public delegate void endRoundDelegate();
}
