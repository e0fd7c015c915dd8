/*
 * On click it clears the child objects of Destroymyitem and sends the PopInfo card and fight IDs
 * of parentpop as parameters. It then switches objects off and on through the base class, in that
 * order.
 */
using UnityEngine;
using HighlightingSystem;

namespace AssemblyCSharp
{
	internal class ComposeXz:SendServerEventProcess
	{
		public GameObject parentpop;
		public GameObject Destroymyitem;

		public ComposeXz() {
		}

		private void OnClick(){
			//替换星运
			string sOldCardID=string.Empty;
			for(int i=0;i<Destroymyitem.transform.childCount;i++){
					GameObject mydestory=Destroymyitem.transform.GetChild(i).gameObject;
					Destroy(mydestory);
			}

			sParaKey=new string[]{"cardID","cardfightID"};
			ParaValue=new string[]{parentpop.GetComponent<PopInfo>().cardID,parentpop.GetComponent<PopInfo>().cardfightID};
			setUnActiveObj();
			setActiveObj();
		}
	}
}
