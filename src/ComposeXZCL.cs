/*
 * Holds a private card ID, and its OnEnable does nothing.
 */
using UnityEngine;
using HighlightingSystem;

namespace AssemblyCSharp
{
	public class ComposeXZCL:MonoBehaviour{
		private string cardID=string.Empty;
		void OnEnable(){
			
		}
	}
}
