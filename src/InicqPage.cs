/*
 * When enabled, reads sBuyCardType from buttonPara and writes a gold amount into the Label-gold
 * child: 9999 for "one", 99999 for any other non-empty value, and empty text when the type is
 * missing.
 */
using UnityEngine;
using System;


namespace AssemblyCSharp
{
	public class  InicqPage :SendServerEventProcess
	{
		public InicqPage()
		{
			
		}

		string sBuyCardType = string.Empty;
		
		void Start ()
		{
			base.Start();
		}
		
		
		
		void OnEnable ()
		{
			
			// Appending "" turns a null parameter into an empty string.
			this.sBuyCardType =  buttonPara.getPara("sBuyCardType")+"";
			this.draw();
			
		}
		
		public void draw()
		{
			if(!StringDeal.isNull(sBuyCardType))
			{
				int max = 9999;
				if(!this.sBuyCardType.Equals("one"))
				{
					max = 99999;
				}
				this.gameObject.transform.FindChild("Label-gold").GetComponent<UILabel>().text = "[fff000]获得" + max + "金币[-]";
			}
			else
			{
				this.gameObject.transform.FindChild("Label-gold").GetComponent<UILabel>().text = string.Empty;
			}
		}

		
	}
}
