namespace AssemblyCSharp
{
	/// <summary>
	/// String checks used all over the scripts.
	/// </summary>
	public static class StringDeal
	{
		/// <summary>
		/// True for null or an empty string.
		/// </summary>
		public static bool isNull(string s)
		{
			return s == null || s.Length == 0;
		}

		/// <summary>
		/// True when the string is a whole number that Int32.Parse takes.
		/// </summary>
		public static bool isNum(string s)
		{
			int i;
			return int.TryParse(s, out i);
		}
	}
}
