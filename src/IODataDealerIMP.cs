namespace AssemblyCSharp
{
	/// <summary>
	/// Takes the reply to a request, with the parameters the request was sent with.
	/// </summary>
	public interface IODataDealerIMP
	{
		void DealData(ButtonPara buttonPara, IOData iOData);
	}
}
