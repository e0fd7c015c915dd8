using UnityEngine;

namespace AssemblyCSharp
{
	public class lockoagebutton:MyButtonBasicProcess
	{
		public lockoagebutton ()
		{

		}
	
		// Use this for initialization
		void Start ()
		{
				// Unity calls only this Start, so the base setup must be invoked explicitly.
				base.Start ();
		}
	
		void OnMouseDown ()
		{
			
		}

		void OnMouseUp()
		{
						
		}
	
		// Update is called once per frame
		void Update ()
		{

		}
	}
}
