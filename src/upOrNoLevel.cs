/*
 * Holds upObjects and a score field; Start does nothing.
 */
using UnityEngine;


namespace AssemblyCSharp
{
	public class upOrNoLevel : MyButtonBasicProcess
	{
		public GameObject[] upObjects;

		private int iScore;
		
		public upOrNoLevel()
		{
		}
		private void Start()
		{

		}
	}
}
