/*
 * MonoBehaviour with an empty Start, so it does nothing when attached.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class test : MonoBehaviour
	{
		public test()
		{
			
		}

		public void Start()
		{
			

			}

		}

}
