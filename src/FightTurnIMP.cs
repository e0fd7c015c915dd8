namespace AssemblyCSharp
{
	/// <summary>
	/// A side of the fight that takes turns.
	/// </summary>
	public interface FightTurnIMP
	{
		FightTurnIMP getNextTurn();
	}
}
