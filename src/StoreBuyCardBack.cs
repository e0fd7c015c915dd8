/*
 * Passes the click to the base button only while the parent's DrowChouCard reports canClick.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class StoreBuyCardBack : examplebutton
	{
		public StoreBuyCardBack()
		{
			
		}
		
		void Start ()
		{
			base.Start();
		}
		new void  OnClick()
		{
			if(transform.parent.GetComponent<DrowChouCard>().canClick)
			{
				base.OnClick ();
			}

		}

	}
}
