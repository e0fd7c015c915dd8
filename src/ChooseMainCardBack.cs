/*
 * A back button that picks which objects to activate from the "sBack" button parameter. When sBack
 * is set, a click copies each entry of the button parameter table into sParaKey and ParaValue and
 * uses ActiveCompose; otherwise it uses ActiveNormal. The base class then handles the click.
 */
using UnityEngine;
using System.Collections; 
namespace AssemblyCSharp
{
	public class ChooseMainCardBack : examplebutton
	{
		public GameObject[] ActiveCompose;
		public GameObject[] ActiveNormal;
		
		private string sBack = "";
		public ChooseMainCardBack ()
		{
		}
		// Use this for initialization
		void Start ()
		{
			base.Start();
		}
		
		void OnEnable(){
			base.OnEnable();
			// Cleared on each enable so parameters from an earlier click are not reused; with no
			// buttonPara, sBack becomes empty and the normal objects are used.
			sParaKey = null;
			ParaValue = null;
			if(buttonPara != null){
				sBack = buttonPara.getPara("sBack") + "";
			}else{
				sBack = "";
			}
		}
		
		public void OnClick(){
			
			if(!StringDeal.isNull(sBack)){
				Hashtable buttonParaTable = buttonPara.getParaTable();
				int size = buttonParaTable.Count;
				sParaKey = new string[size + 2];
				ParaValue = new string[size + 2];
				
				IEnumerator ie = buttonParaTable.Keys.GetEnumerator();
				int j = 0;
				while(ie.MoveNext()){
					string key = ie.Current + "";
					string value = buttonParaTable[key] + "";
					sParaKey[j] = key;
					ParaValue[j] = value;
					j++;
				}
				ActiveGameObject = ActiveCompose;
			}else{
				ActiveGameObject = ActiveNormal;
			}
			base.OnClick();
		}
	}
}
