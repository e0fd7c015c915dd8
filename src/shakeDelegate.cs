namespace AssemblyCSharp
{
	/// <summary>
	/// Called while the phone is shaken.
	/// </summary>
	public delegate void shakeDelegate(ShakePage shakePage);
}
