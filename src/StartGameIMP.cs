namespace AssemblyCSharp
{
	/// <summary>
	/// Work done once when the game starts, in the order of getStartSeq.
	/// </summary>
	public interface StartGameIMP
	{
		void dosthOnStartGame();

		int getStartSeq();
	}
}
