namespace AssemblyCSharp
{
	/// <summary>
	/// Hands a reply to the page that sent the request.
	/// </summary>
	public delegate void LockWindowDele(ButtonPara buttonPara, IOData iOData);
}
