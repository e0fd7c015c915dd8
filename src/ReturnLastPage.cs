/*
 * Inherits all of MyButtonBasicProcess's behaviour unchanged, adding nothing.
 */
using System;
namespace AssemblyCSharp
{
	 [System.Serializable]
	public class ReturnLastPage:MyButtonBasicProcess
	{
		public ReturnLastPage()
		{
		}
	}
}
