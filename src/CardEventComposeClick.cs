/*
 * Collects the IDs of every ticked child of sell_qd into one comma-separated string, stored as the
 * first request parameter under "sChooseCardID".
 */
using UnityEngine;
using assets.scripts.framework.systems.io.command;
using HighlightingSystem;

namespace AssemblyCSharp
{
	internal class CardEventComposeClick:MyButtonBasicProcess
	{
		public GameObject sell_qd;
		void  OnClick ()
		{
			//合成 武器
			sParaKey= new string[sell_qd.transform.childCount];
			ParaValue= new string[sell_qd.transform.childCount];
			for(int i=0;i<sell_qd.transform.childCount;i++)
			{
				if(sell_qd.transform.GetChild(i).transform.FindChild("Sprite (cs_chark)")!=null)
				{
					if(sell_qd.transform.GetChild(i).transform.FindChild("Sprite (cs_chark)").active)
					{
						sParaKey[0]="sChooseCardID";
						// Only slot 0 is written, and IDs are appended with a trailing comma.
						// Checked children with IDs "a" and "b" give "a,b,".
						ParaValue[0]+= sell_qd.transform.GetChild(i).GetComponent<clickbutton>().ParaValue[0]+",";
					}
				}
			}

		}
		
	}
}
