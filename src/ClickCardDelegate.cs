namespace AssemblyCSharp
{
	/// <summary>
	/// Called with the card that was clicked.
	/// </summary>
	public delegate void ClickCardDelegate(UnityEngine.GameObject go);
}
