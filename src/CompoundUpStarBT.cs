/*
 * A merge-panel button that only responds once the parent CompoundTs reports that its animation
 * has ended. It then runs the normal click and calls TsOver.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class CompoundUpStarBT:MyButtonBasicProcess
	{
		public CompoundUpStarBT ()
		{
			
		}

		// Use this for initialization
		void Start ()
		{
			base.Start ();
		}


		public override void MyOnClick ()
		{
			bool isEndAnima = this.transform.parent.GetComponent<CompoundTs> ().isEndAnima;
			if (isEndAnima) {
				base.MyOnClick ();
				this.transform.parent.GetComponent<CompoundTs> ().TsOver ();
			}
		}
	}
}
