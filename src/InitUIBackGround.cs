/*
 * Loads the big-session background prefab by path on enable, builds one instance of it from
 * Update, and on exit destroys it and unloads unused assets.
 */
using UnityEngine;
/*
用来拉取背景上传

 */
namespace AssemblyCSharp {
	public class InitUIBackGround : FunctionBasic {
		public Object prefabobj;
		private GameObject backGround;
		private bool isStopLoad=false;
		private bool isInit=false;//最后的控制变量，用于控制每帧一定操作一次;
		public string sBigSessionID=string.Empty;
		
		// Use this for initialization
		public void Start () {
			base.Start();
		}
		
		//将接受数据放在这     数据接受
		public void setmyobj(Object o,int i){
			// Once exit has run, deliveries are ignored and prefabobj stays null.
			if(isStopLoad)return;
			prefabobj=o;
		}
		
		//mean do some init operator
		public void OnEnable () {
			//变量初始化
			isStopLoad=false;
			isInit=false;
			// The path is background followed by sBigSessionID, e.g. background3; if
			// Resources.Load finds nothing, prefabobj stays null and Update never builds the
			// background.
			prefabobj=Resources.Load("ui_res/ui/map/background"+sBigSessionID);
		}
		
		
		public override void dosthbeforeexit(){
			base.dosthbeforeexit();
			if(backGround!=null){
				Destroy(backGround);
				backGround=null;
				}
			if(prefabobj!=null){
				isStopLoad=true;
				prefabobj=null;
				Resources.UnloadUnusedAssets();
		}
		}
		// Update is called once per frame
		public void Update () {
			// isInit limits creation to one instance per enable, and OnEnable resets it.
			if(!isInit&&prefabobj!=null){
				isInit=true;
				createBackGround();

			}
			
			
		}
		
		//create prefab
		public void createBackGround(){
			backGround=(GameObject)Instantiate(prefabobj); 
			backGround.name="background";
			backGround.transform.parent=base.gameObject.transform as Transform;
			backGround.transform.localPosition=Vector3.zero;
			backGround.transform.localScale=Vector3.one;
		}
		
	}
}
