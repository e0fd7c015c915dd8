/*
 * Lets the player tick unlocked cards in a list, up to five at a time, and reports each tick or
 * untick to the panelupdata on card_sell with +1 or -1. count holds how many cards are ticked. On
 * exit the item camera's viewport is anchored back to UITiledSprite1 and the camera returns to a
 * fixed spot. count is then zeroed and the child objects are destroyed.
 */
using tk2dRuntime.TileMap;
using UnityEngine;
using HighlightingSystem;

namespace AssemblyCSharp
{
	internal class CardComposeChoose : CardEvent
	{
		public GameObject itemCamera;
		public GameObject UITiledSprite1;
		public GameObject UITiledSprite2;
		public GameObject card_sell;
		public int count = 0;
		
		void  Start ()
		{
			base.Start ();
			// Appending string.Empty turns a null parameter into an empty string.
			sParaKey = new string[]{"sCardFightSeq"};
			ParaValue = new string[]{buttonPara.getPara ("sCardFightSeq") + string.Empty};
		}

		public override string dosthbeforeenter(){
			return UITiledSprite2.name;
		}

		public override void dosthbeforeexit ()
		{		
			itemCamera.GetComponent<UIViewport>().topLeft=UITiledSprite1.transform.FindChild("TopLeft");
			itemCamera.GetComponent<UIViewport>().bottomRight=UITiledSprite1.transform.FindChild("BottomRight");
			itemCamera.GetComponent<UIDraggableCamera>().rect=new Vector3(0,-0.5f,0);
			
			GlobalGame.ViewCameraPosition=new Vector3(-4700,-285,0);
			itemCamera.transform.localPosition=GlobalGame.ViewCameraPosition;
			count = 0;
			destroyall(gameObject);
		}
		
		public	void destroyall(GameObject obj)
		{
			// Destroy takes effect only at the end of the frame, so childCount stays the same and
			// the loop reaches every child.
			for(int i=0;i<obj.transform.transform.childCount;i++)
			{
				GameObject mydestory=obj.transform.transform.GetChild(i).gameObject;
				Destroy(mydestory);
			}
		}

		public override void ClickCardChoose(GameObject gameObject){
			// A card whose lock sprite is active is ignored.
			if (!gameObject.transform.FindChild ("Sprite (cs_suo)").active) {
					if (gameObject.transform.FindChild ("Sprite (cs_chark)").active) {
						count--;
						gameObject.transform.FindChild ("Sprite (cs_chark)").gameObject.SetActive (false);
						card_sell.GetComponent<panelupdata>().upCardSell (1, gameObject.transform.childCount,gameObject.GetComponent<clickbutton>().ParaValue[1],-1);

				} else {
						// count is raised first and rolled back at the limit. With five cards
						// ticked it becomes 6, fails count<6 and drops back to 5.
						count++;
						if(count<6){
							gameObject.transform.FindChild ("Sprite (cs_chark)").gameObject.SetActive (true);
							card_sell.GetComponent<panelupdata>().upCardSell (1, gameObject.transform.childCount,gameObject.GetComponent<clickbutton>().ParaValue[1],1);
						}else{
						count--;
						}
				}
			}
		}
	}
}
