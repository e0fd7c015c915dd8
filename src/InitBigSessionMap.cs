/*
 * Half a second after enable, springs the map panel to the page for the player's current big
 * session, or for the one passed in the sBigSessionID parameter, and hands the arrival to
 * InitPoint so it can update the page dots.
 */
using UnityEngine;
using LitJson;
namespace AssemblyCSharp {
	public class InitBigSessionMap : FunctionBasic {
		private Bean userSession;
		public GameObject sessionpanel;//动画panel
		public InitPoint initPoint;//小圆点
		public string sBigSessionID=string.Empty;//如果传参数，则进入该列表
		
		// Use this for initialization
		
		private void Start () {
			base.Start();
		}
		
		//mean do some init operator
		private void OnEnable () {
			userSession=BeanManager.getManagerInstance(typeof(UserSessionManager)).getBeanWithOutNet(GlobalGame.sUID);
			if(buttonPara!=null){
				// Concatenating with string.Empty turns a null parameter into an empty string,
				// which initmap treats as no override.
				sBigSessionID=buttonPara.getPara("sBigSessionID") + string.Empty;
			}
			Invoke("initmap",0.5f);
		}
		
		//init first page
		private void initmap(){
			//UserSessionmanager==null
			if(userSession==null){
				// Without a session record the panel jumps straight to the first page, so no dots
				// callback fires.
				sessionpanel.transform.localPosition=Vector3.zero;
			}else{
				string iBigSessionID=((UserSession)userSession).OpsBigSessionID;
				//假如有参数，则进入参数中指定的界面
				if(!StringDeal.isNull(sBigSessionID)){
					iBigSessionID=sBigSessionID;
				}
				//鉴别玩家当前所在地图
				if(int.Parse(iBigSessionID)<=5)
				{//第一个地图
					// Pages are 640 units apart: IDs 1–5 go to x 0, 6–10 to -640, and higher IDs
					// to -1280. For example, 7 springs to -640, which OnCenterFinished maps to dot
					// 1.
					SpringPanel.Begin(sessionpanel,new Vector3(0,0,0),8f).onFinished=initPoint.OnCenterFinished;
				}
				else if(int.Parse(iBigSessionID)<=10)
				{//第二个地图
					SpringPanel.Begin(sessionpanel,new Vector3(-640,0,0),8f).onFinished=initPoint.OnCenterFinished;
				}
				else
				{//第三个地图
					SpringPanel.Begin(sessionpanel,new Vector3(-640*2,0,0),8f).onFinished=initPoint.OnCenterFinished;
				}
			}
		}
		
	}
}
