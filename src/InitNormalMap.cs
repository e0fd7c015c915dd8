/*
 * Attaches a prefab, named by spritename and loaded from Resources, as a child of this object each
 * time it is enabled. It also resets the child's local transform. On exit it destroys the child
 * and unloads unused assets.
 */
using UnityEngine;
namespace AssemblyCSharp{
public class InitNormalMap : FunctionBasic {
	private GameObject normalsprite;
	public string spritename=string.Empty;
	// Use this for initialization
	void Start () {
		base.Start();
	}
	void OnEnable(){
		InitSprite();
	}
	public override void dosthbeforeexit() {
		base.dosthbeforeexit();
		Object.Destroy(normalsprite);
		normalsprite=null;
		Resources.UnloadUnusedAssets();
	}
	public void InitSprite(){
		// buttonPara is read only while the field is empty; once set, the name stays the same
		// across later enables.
		if(StringDeal.isNull(spritename)&&buttonPara!=null){
			spritename=buttonPara.getPara("spritename")+(string.Empty);
		}
		if(!StringDeal.isNull(spritename)){
			// The instance is reused across enables until dosthbeforeexit destroys it and sets it
			// to null, after which it is rebuilt.
			if(normalsprite==null){
				normalsprite=(GameObject)Object.Instantiate(Resources.Load("ui_res/ui/match/"+spritename));
			}
			normalsprite.transform.parent=this.transform;
			normalsprite.transform.localPosition=Vector3.zero;
			normalsprite.transform.localScale=new Vector3(1,1,1);
			normalsprite.transform.localRotation=Quaternion.Euler(Vector3.zero);
		}
		
		
	}
	
}
}
