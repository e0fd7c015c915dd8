/*
 * Gives this object's UISprite the atlas named by sObjName each time it is enabled. It takes the
 * atlas from a matching child of "ResManager", or asks ManagerMyRes to load it and return it
 * through setmyobj. Disabling or destroying the object clears the atlas.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
using System;
   
public class InitPageRes : MonoBehaviour {
	public static Hashtable ResRefTable = new Hashtable();
	private GameObject ResManager;
	public string sObjName=string.Empty;
	public string sPrefabName=string.Empty;
   	string gameobjPath=string.Empty;
	void Start () {
		ResManager = GameObject.Find("ResManager");
	}
	public void setmyobj(UnityEngine.Object o,object i){
		gameobjPath=ResOldBeanBasic.getPath(this.gameObject);
		// If the object was deactivated before the load finished, the atlas is cleared instead of
		// assigned.
		if(this.gameObject.activeInHierarchy){
			GameObject spritemo=(GameObject)o;
			gameObject.GetComponent<UISprite>().atlas=spritemo.GetComponent<UISprite>().atlas;
		}else{
			this.destroyJurge();
		}
	}
	void OnEnable()
    {
		ResManager = GameObject.Find("ResManager");
        if (StringDeal.isNull(sObjName))
            return;
		gameobjPath=ResOldBeanBasic.getPath(this.gameObject);
		Transform resChild = null;
        // For example, "Atlas/Common" is looked up first as "Common", then under the full name,
        // then by an exact-name scan of the children.
        if (sObjName.IndexOf('/') >= 0)
            resChild = ResManager.transform.FindChild(sObjName.Split('/')[1]);
		if (resChild == null)
			resChild = ResManager.transform.FindChild(sObjName);
		if (resChild == null)
		{
			for (int i = 0; i < ResManager.transform.childCount; i++)
			{
				if (ResManager.transform.GetChild(i).name.Equals(sObjName))
					resChild = ResManager.transform.GetChild(i);
			}
		}
		if (resChild != null)
		{
				gameObject.GetComponent<UISprite>().atlas = resChild.GetComponent<UISprite>().atlas;
		}
		else
		{
			// No loaded copy was found, so the request is queued with ManagerMyRes, which calls
			// setmyobj once the atlas is ready.
			ResManager.GetComponent<ManagerMyRes>().addRef(gameobjPath,sObjName,setmyobj);
		}
    }
    public void OnDisable()
    {
		destroyJurge();
    }
    public void OnDestroy()
    {
		destroyJurge();
    }
	
	public void destroyJurge(){
		gameObject.GetComponent<UISprite>().atlas=null;
	}
}
