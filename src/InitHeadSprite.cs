/*
 * Shows a tk2d head sprite under this object, named by spritename or, when that is empty, by the
 * spritename button parameter; the instance is destroyed on exit.
 */
using UnityEngine;
/*
用来保存界面中的一些头像，需要挂在需要添加头像的界面上。挂上之后，该界面的“head”结点
就可以配上SPring,拖动头像。
 */
namespace AssemblyCSharp {
	public class InitHeadSprite : FunctionBasic {
		private GameObject headsprite;
		public string spritename=string.Empty;
		
		// Use this for initialization
		private void Start () {
			base.Start();
		}
		
		//mean do some init operator
		private void OnEnable () {
			InitSprite();
		}
		
		//mean now will to class destory
		public override void dosthbeforeexit (){
			base.dosthbeforeexit ();
			Destroy(headsprite);
			headsprite=null;
		}
		
		public void InitSprite(){
			// The parameter is read only while spritename is empty, so the first non-empty name
			// stays for later enables.
			if(StringDeal.isNull(spritename)&&buttonPara!=null){
				spritename=buttonPara.getPara("spritename") + string.Empty;
			}
			if(!StringDeal.isNull(spritename))
			{
				// An existing instance is reused; dosthbeforeexit nulls it, so the next call makes
				// a fresh one.
				if(headsprite==null){
					headsprite=(GameObject)Instantiate(Resources.Load("ui_res/ui/headsprite"));
				}
				headsprite.GetComponent<tk2dSprite>().SetSprite(spritename);
				// The sprite is reparented and reset to the local origin, unit scale and no
				// rotation.
				headsprite.transform.parent=this.transform as Transform;
				headsprite.transform.localPosition=Vector3.zero;
				headsprite.transform.localScale=new Vector3(1,1,1);
				headsprite.transform.localRotation=Quaternion.Euler(Vector3.zero);
			}
		}
	}
}
