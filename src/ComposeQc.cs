/*
 * Clears the tick marker on every child of compose_qc, then asks the parent's panelupdata to
 * remove cards.
 */
using UnityEngine;
using HighlightingSystem;

namespace AssemblyCSharp
{
	internal class ComposeQc:SendServerEventProcess
	{
		public GameObject compose_qc;
		void OnClick(){
			for(int i=0;i<compose_qc.transform.childCount;i++){
				// Unity objects convert to false when null, so children without a marker are
				// skipped.
				if(compose_qc.transform.GetChild(i).transform.FindChild("Sprite (cs_chark)")){
					compose_qc.transform.GetChild(i).transform.FindChild("Sprite (cs_chark)").gameObject.SetActive(false);
				}
			}
			gameObject.transform.parent.gameObject.GetComponent<panelupdata>().removecard();
		}

	}
}
