namespace AssemblyCSharp
{
	/// <summary>
	/// Where an IOData goes; the net is the only source.
	/// </summary>
	public enum IOSourcetype
	{
		sourceType_NET
	}
}
