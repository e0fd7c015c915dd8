namespace AssemblyCSharp
{
	/// <summary>
	/// Event ids of the IOData kinds; a bean read goes to the BeanHandler.
	/// </summary>
	public static class IO_Type
	{
		public const int ioRead = 1;
	}
}
