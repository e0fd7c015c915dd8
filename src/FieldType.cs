namespace AssemblyCSharp
{
	/// <summary>
	/// The field kinds of a bean packet's class map; the names are the strings on the wire.
	/// </summary>
	public enum FieldType
	{
		int_type,
		string_type
	}
}
