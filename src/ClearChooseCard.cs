/*
 * Clears the current material selection: OnClick hides the "Sprite (cs_chark)" child of each row
 * under listmaterialchoose, resets CardEventComposeOne's count to zero and has the
 * CardMeterialChoose on "material-choose" refresh.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class ClearChooseCard : MonoBehaviour
	{
		public GameObject listmaterialchoose;
		public ClearChooseCard ()
		{
		}
		public void OnClick(){
			
			int count = listmaterialchoose.transform.childCount;
			BeanManager cardManager = BeanManager.getManagerInstance("CardManager");
			for(var i = 0;i < count;i++){
				GameObject cardItem = listmaterialchoose.transform.GetChild(i).gameObject;
				cardItem.transform.FindChild("Sprite (cs_chark)").gameObject.SetActive(false);
			}
			listmaterialchoose.GetComponent<CardEventComposeOne>().count = 0;
			// GameObject.Find only returns active objects, so "material-choose" must be active
			// when this runs.
			GameObject.Find("material-choose").GetComponent<CardMeterialChoose>().updateInfo();
		}
	}
}
