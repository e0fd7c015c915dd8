namespace AssemblyCSharp
{
	/// <summary>
	/// Where a manager's data lives: the local table, a local temporary store or the server.
	/// </summary>
	public enum Data_Net_Type
	{
		Loc_Data,
		Loc_Temp_Data,
		Server_Data
	}
}
