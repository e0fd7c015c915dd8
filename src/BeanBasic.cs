/*
 * Declares an empty class whose constructor does nothing.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class BeanBasic {
				
		public BeanBasic () 
		{
			
		}
	}
}
