using UnityEngine;

namespace AssemblyCSharp
{
	public class compoundCardAnimGo:BasicProcess
	{
		public compoundCardAnimGo ()
		{
		}

		public void OnEnable ()
		{
			base.OnEnable ();
			// Plays only when a tk2dSpriteAnimator is attached, and does so again on every enable.
			if (this.gameObject.GetComponent("tk2dSpriteAnimator")!=null)
			{
				GetComponent<tk2dSpriteAnimator> ().Play ();
			}
		}
		// Use this for initialization
		void Start ()
		{
			base.Start ();
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
	}
}
