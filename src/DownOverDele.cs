namespace AssemblyCSharp
{
	/// <summary>
	/// Called when one avatar has been downloaded.
	/// </summary>
	public delegate void DownOverDele(QQKeyInfo info);
}
