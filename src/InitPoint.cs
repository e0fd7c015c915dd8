/*
 * Keeps three page dots in step with the sibling dragpanel's horizontal position, updating them
 * when its UICenterOnChild or an InitBigSessionMap spring finishes.
 */
using UnityEngine;
/*
 * 动画移动后动态加载点
 */
namespace AssemblyCSharp {
	public class InitPoint : MonoBehaviour{
		public UISprite point0;
		public UISprite point1;
		public UISprite point2;


		// Use this for initialization
		private void Start () {
			gameObject.transform.parent.FindChild("dragpanel").FindChild("UIGrid").GetComponent<UICenterOnChild>().onFinished=OnCenterFinished;
		}
		
		//part center and move finish
		public void OnCenterFinished(){
			float parentbackLocalx=gameObject.transform.parent.FindChild("dragpanel").transform.localPosition.x;
			// The thresholds fall between pages at 0, -640 and -1280: -640 gives dot 1, -1280
			// gives dot 2, and anything above -600 gives dot 0.
			if(parentbackLocalx<=-1200){
				setPoint(2);
			}
			else if(parentbackLocalx<=-600){
			setPoint(1);
			}
			else{
				setPoint(0);
			}
		}
		
		//set point's postion
		public void setPoint(int i){

			// The chosen dot gets bigpoint and the others get bigpointk; a value outside 0–2
			// leaves all three unchanged.
			if(i==0){
				point0.spriteName="bigpoint";
				point1.spriteName="bigpointk";
				point2.spriteName="bigpointk";
			}
			else if(i==1){
				point0.spriteName="bigpointk";
				point1.spriteName="bigpoint";
				point2.spriteName="bigpointk";
			}
			else if(i==2){
				point0.spriteName="bigpointk";
				point1.spriteName="bigpointk";
				point2.spriteName="bigpoint";
			}
		}
	}
}
