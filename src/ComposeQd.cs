/*
 * Adds nothing to SendServerEventProcess beyond an empty constructor.
 */
using tk2dRuntime.TileMap;
using UnityEngine;
using HighlightingSystem;


namespace AssemblyCSharp
{
	internal class ComposeQd:SendServerEventProcess
	{
		public ComposeQd ()
		{
		}
	}
}
