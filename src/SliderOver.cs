namespace AssemblyCSharp
{
	/// <summary>
	/// Called when the loading bar is full.
	/// </summary>
	public delegate void SliderOver();
}
