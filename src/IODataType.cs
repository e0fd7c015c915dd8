namespace AssemblyCSharp
{
	/// <summary>
	/// Whether an IOData carries beans (Data) or a logic request or reply (Logic).
	/// </summary>
	public enum IODataType
	{
		dataType_Data,
		dataType_Logic
	}
}
