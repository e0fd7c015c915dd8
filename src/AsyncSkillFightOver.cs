namespace AssemblyCSharp
{
	/// <summary>
	/// Called when a skill's fight is over.
	/// </summary>
	public delegate void AsyncSkillFightOver();
}
