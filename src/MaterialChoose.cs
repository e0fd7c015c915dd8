/*
 * Collects the checked material cards and passes their keys on as button parameters named
 * chooseCardID0, chooseCardID1 and so on, then switches the configured objects.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class MaterialChoose : MyButtonBasicProcess
	{
		public GameObject listmaterialchoose;
		public MaterialChoose ()
		{
		}
		
		public new void Start(){
			base.Start();
		}
		
		void OnClick(){
			
			// The count is reset before the scan, so it is zeroed even when no card is checked.
			listmaterialchoose.GetComponent<CardEventComposeOne>().count = 0;
			int count = listmaterialchoose.transform.childCount;
			BeanManager cardManager = BeanManager.getManagerInstance("CardManager");
			string skey = "";
			for(var i = 0;i < count;i++){
				GameObject cardButton = listmaterialchoose.transform.GetChild(i).FindChild("card_item_btn").gameObject;
				if(cardButton.transform.FindChild("Sprite (cs_chark)").gameObject.activeSelf){
					skey = skey + "|" + cardButton.GetComponent<CardItemInfo>().sCardKey;
				}
			}
			
			if(!StringDeal.isNull(skey)){
				// Keys are joined with a leading "|", and RemoveEmptyEntries drops the empty first
				// piece; for example, "|a|b" gives ["a","b"] under chooseCardID0 and
				// chooseCardID1.
				ParaValue = skey.Split(new string[]{"|"},System.StringSplitOptions.RemoveEmptyEntries);
				sParaKey = new string[ParaValue.Length];
				for(int j = 0;j < sParaKey.Length;j++){
					sParaKey[j] = "chooseCardID"+j;
				}
				
				if(buttonPara != null){
					buttonPara = new ButtonPara();
				}
				
			}else{
				// When no card is checked, the objects are not switched.
				return;
			}
			
			setUnActiveObj();
			setActiveObj();
			
		}
	}
}
