/*
 * When clicked, passes the card system ID from the PopInfo three parents up, plus two object
 * lists, to the base button process, then runs its hide and show steps.
 */
using UnityEngine;

namespace AssemblyCSharp {
	public class backbutongo : MyButtonBasicProcess {

		public GameObject[] returnactivegameobject;
		public GameObject[] returnunactivegameobject;
		void  Start () {
			base.Start ();
		}
		void OnClick()
		{
			sParaKey = new string[]{"xqcardfightID"};
			// Throws if any of the three ancestors is missing or the third one has no PopInfo.
			ParaValue = new string[]{
				base.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.GetComponent<PopInfo>().cardsysID};
			addElsePara ("returnactivegameobject",returnactivegameobject);
			addElsePara ("returnunactivegameobject",returnunactivegameobject);
			setUnActiveObj ();
			setActiveObj ();
		}
	}
}
