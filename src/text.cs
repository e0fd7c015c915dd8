/*
 * On dosthbeforeenter, enables the Animation component, plays the itemtv clip and returns an empty
 * string; Start and Update are empty.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class  text : BasicProcess
	{
		
		public text()
		{
			
		}
		
		
		
		public  override string dosthbeforeenter()
		{
			gameObject.GetComponent<Animation>().enabled = true;
			gameObject.animation.Play("itemtv");
			return string.Empty;
		}
		
		
		
		
		void  Start()
		{
			
		}
		
		
		void Update()
		{
		
		
		}
		
		
	}
}
