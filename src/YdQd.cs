/*
 * On enable, copies sChooseCardID and sMoney from buttonPara. On click, it passes them on as
 * chooseCardID0 and sMoney before switching objects. dosthbeforeenter names
 * UITiledSprite_material.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class ydqd : SendServerEventProcess
	{
		private string cardid;
		private string sMoney;
		private void Start ()
		{
			base.Start ();
		}
		
		private void OnEnable ()
		{
			if (buttonPara != null) {
				 
				cardid = "" + buttonPara.getPara ("sChooseCardID");
				 
				sMoney = "" + buttonPara.getPara ("sMoney");
				
			}
		}
		
		public override string dosthbeforeenter ()
		{
			return "UITiledSprite_material";
		}
		
		private void Update ()
		{
		}
		
		private void OnClick ()
		{
			
			this.sParaKey = new string[] { 
				"chooseCardID0",
				"sMoney"
			};
			
			this.ParaValue = new string[] { 				
				cardid,
				sMoney
			};
			setUnActiveObj ();
			setActiveObj ();
			
			
			
		}

	}
}
