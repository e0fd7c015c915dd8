/*
 * Lets the player tick up to six unlocked cards as compose material. After each change it asks the
 * CardMeterialChoose on compose_item to refresh. count is zeroed only in Start, because
 * dosthbeforeexit does nothing.
 */
using tk2dRuntime.TileMap;
using UnityEngine;
using HighlightingSystem;

namespace AssemblyCSharp
{
	internal class CardEventComposeOne:CardEvent
	{
		public GameObject compose_item;
		public GameObject itemCamera;
		public GameObject UITiledSprite1;
		public GameObject UITiledSprite2;
		public int count;
		public string sCardID=string.Empty;
		void  Start ()
		{
			count = 0;
			base.Start ();
		}
		
		public override string dosthbeforeenter(){
			return UITiledSprite2.name;
		}
		public override void dosthbeforeexit ()
		{
		}

		public	void destroyall(GameObject obj)
		{
			for(int i=0;i<obj.transform.transform.childCount;i++)
			{
				GameObject mydestory=obj.transform.transform.GetChild(i).gameObject;
				Destroy(mydestory);
			}
		}
		 
		public override void ClickCardChoose(GameObject gameObject){
				// A card whose lock sprite is active is ignored.
				if (! gameObject.transform.FindChild ("Sprite (cs_suo)").active) {
						if (gameObject.transform.FindChild ("Sprite (cs_chark)").active) {
				count--;
				gameObject.transform.FindChild ("Sprite (cs_chark)").gameObject.SetActive (false);
				compose_item.GetComponent<CardMeterialChoose>().updateInfo();
				
			} else {
						// The count is raised before the check. A seventh tick fails count<7,
						// shows the "max" popup and returns count to 6.
						count++;
						if(count<7)
						{
				gameObject.transform.FindChild ("Sprite (cs_chark)").gameObject.SetActive (true);
				compose_item.GetComponent<CardMeterialChoose>().updateInfo();
			}else{
				GameObject.Find("ScenceMainCamera").GetComponent<Capacity>().GetCapacityName("max","已达到上限");
							count--;
				}
			}
		}
		}


	}
}
