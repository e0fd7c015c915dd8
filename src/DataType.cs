namespace AssemblyCSharp
{
	/// <summary>
	/// The entry kinds of a bean packet; the names are the strings on the wire.
	/// </summary>
	public enum DataType
	{
		ClassMap,
		Data
	}
}
