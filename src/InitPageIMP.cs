namespace AssemblyCSharp
{
	/// <summary>
	/// Page parts that fill themselves from a bean when its manager is refreshed.
	/// </summary>
	public interface InitPageIMP
	{
		void initMyInfo(object obj);
	}
}
