using UnityEngine;
/*
上传UP背景.
 */
namespace AssemblyCSharp {
	/// <summary>
	/// Applies the sprite named spritename from the uppic atlas to this object's UISprite, and
	/// unloads the atlas on exit.
	/// </summary>
	public class InitUpPic : FunctionBasic {
		public Object prefabobj;
		private GameObject backGround;
		private bool isStopLoad=false;
		private bool isInit=false;
		public string  spritename;//背景名字
		private UIAtlas tu;
		private Material ma;
		
		// Use this for initialization
		public void Start () {
			base.Start();
		}
		
		public void setmyobj(Object o,int i){
			if(isStopLoad)return;
			prefabobj=o;
		}
		
		//mean do some init operator
		public void OnEnable () {
			//变量初始化
			isStopLoad=false;
			isInit=false;
			tu=Resources.Load("ui_res/ui/uppic",typeof(UIAtlas)) as UIAtlas;
		}
		
		
		public override void dosthbeforeexit(){
			base.dosthbeforeexit();
			if(backGround!=null){
				Destroy(backGround);
				backGround=null;
				}
			if(tu!=null){
				isStopLoad=true;
				// The sprite's atlas link is cleared first, so UnloadUnusedAssets can
				// free the texture; the shared atlas keeps its material.
				Material keptMaterial=tu.spriteMaterial;
				tu.spriteMaterial=null;
				gameObject.GetComponent<UISprite>().atlas=null;
				tu.spriteMaterial=keptMaterial;
				
				tu=null;
				
				Resources.UnloadUnusedAssets();
		}
		}
		// Update is called once per frame
		public void Update () {
			// The sprite is assigned once per enable, on the first Update after the atlas loaded.
			if(!isInit&&tu!=null){
				isInit=true;
				createBackGround();
			}	
		}
		
		//create prefab
		public void createBackGround(){
			gameObject.GetComponent<UISprite>().atlas=tu;
			gameObject.GetComponent<UISprite>().spriteName=spritename;
		}
	}
}
