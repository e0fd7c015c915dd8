namespace AssemblyCSharp
{
	/// <summary>
	/// Event ids of requests; an order request goes through the LogicHandler.
	/// </summary>
	public enum Reg
	{
		Reg_Ops_order_child = 50
	}
}
