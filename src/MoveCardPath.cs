/*
 * Plain record of three public int fields, with no behavior.
 */
namespace AssemblyCSharp
{
	public class MoveCardPath
	{
		public int iCount;

		public int mt;

		public int isUp;
	}
}
