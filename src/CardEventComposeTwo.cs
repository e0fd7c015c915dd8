/*
 * When a card is clicked, moves this panel to a fixed screen spot that takes account of how far
 * the view camera has scrolled.
 */
using tk2dRuntime.TileMap;
using UnityEngine;
using HighlightingSystem;

namespace AssemblyCSharp
{
	public class CardEventComposeTwo:CardEvent
	{
		Vector3 oldposition;
		void  Start ()
		{
			base.Start ();
		}
		
		public override void dosthbeforeexit ()
		{
			destroyall(this.gameObject);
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
			
					GameObject vm=GameObject.Find("View Camera");
					// gap is the camera's vertical scroll from its stored home. If the camera is
					// at y -185 and the home is at -285, gap is 100 and the panel goes to y 50.
					float gap=vm.transform.localPosition.y-GlobalGame.ViewCameraPosition.y;

			oldposition=this.gameObject.transform.localPosition;
			this.gameObject.transform.localPosition=new Vector3(-300,150-gap,-0.1f);
		}
				
				
	}
}
