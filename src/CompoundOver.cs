namespace AssemblyCSharp
{
	/// <summary>
	/// Called when a star-up merge is over.
	/// </summary>
	public delegate void CompoundOver(CompoundManage compoundManage);
}
