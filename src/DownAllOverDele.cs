namespace AssemblyCSharp
{
	/// <summary>
	/// Called when every queued avatar has been downloaded.
	/// </summary>
	public delegate void DownAllOverDele();
}
