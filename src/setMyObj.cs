namespace AssemblyCSharp
{
	/// <summary>
	/// Called with a loaded resource and the caller's own value.
	/// </summary>
	public delegate void setMyObj(UnityEngine.Object o, object i);
}
