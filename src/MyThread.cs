/*
 * init is a coroutine that yields once and then ends.
 */
using UnityEngine;
using System.Collections;
namespace AssemblyCSharp
{
	public class MyThread
	{
		public MyThread()
		{
			
		}
		
		public static IEnumerator  init()
		{
			
			yield return null;
			
		}
	}
}
