namespace AssemblyCSharp
{
	/// <summary>
	/// Managers that count the player's club capacity.
	/// </summary>
	public interface BagIMP
	{
		bool getBagsNum();
	}
}
