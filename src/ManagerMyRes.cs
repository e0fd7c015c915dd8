/*
 * Shares atlas prefabs between UI objects. Each atlas is loaded once, kept as an inactive child of
 * the "ResManager" object, and handed to each requester through a callback. Requests that arrive
 * during a load wait in ReadyAddRef, and setmyobj serves them when the load finishes. removeRef
 * drops a path's reference and destroys the copy that path stored once no references remain.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;
using System;
public class ManagerMyRes : MonoBehaviour {
    public static int initnum = 0;
    //存储对象引用的Hashtable
    Hashtable ResRefTable = new Hashtable();
	/// <summary>
	/// ResRefTable maps atlas name to a table of object path to either a pending callback or the
	/// loaded GameObject; ReadyAddRef maps atlas name to the callbacks still waiting for a load.
	/// </summary>
	Hashtable ReadyAddRef=new Hashtable();	
	public void addRef(string gameobjPath,string sObjName,setMyObj o)
	{
		//找到对应加载图集的hash
		Hashtable imagehash=new Hashtable();
		// The entry is taken out here and put back further down, after the path has been recorded.
		if(this.ResRefTable.ContainsKey(sObjName)){
			imagehash=(Hashtable)this.ResRefTable[sObjName];
			ResRefTable.Remove(sObjName);
		}
		GameObject gameobj=null;
		//如果图集不加载的时候赋值图片ingname值
		if(!imagehash.ContainsKey(gameobjPath)){
			imagehash.Add(gameobjPath,o);
		}else if(imagehash[gameobjPath].GetType().Equals(typeof(GameObject))){
			gameobj=(GameObject)imagehash[gameobjPath];
			o(gameobj,0);
			return;
		}
		ResRefTable.Add(sObjName,imagehash);
		// An atlas already under ResManager is served at once without loading it again.
		GameObject resmanager=GameObject.Find("ResManager");
		Transform sobj=resmanager.transform.FindChild(sObjName);
		if(sobj!=null){
			o(sobj.gameObject,0);
			return;
		}
		
		lock(ReadyAddRef){
			Hashtable curtable=null;
			//将对象放入请求hash中
			if(ReadyAddRef.ContainsKey(sObjName)){
				curtable=(Hashtable)ReadyAddRef[sObjName];
				ReadyAddRef.Remove(sObjName);
			}else{
				curtable=new Hashtable();
			}			
			if(!curtable.ContainsKey(gameobjPath)){
				curtable.Add(gameobjPath,o);
			}
			ReadyAddRef.Add(sObjName,curtable);
		}
		// Only the first path recorded for an atlas starts a load; later requesters just wait in
		// ReadyAddRef.
		if(imagehash.Count<=1){
			try{
		        //加载资源的prefab
				 ResOldBean res=ResOldBeanBasic.getInstance().getprepareAsset("AtlasPrefab/"+sObjName,setmyobj,gameobjPath+"|"+sObjName);
		        StartCoroutine(ResOldBeanBasic.getInstance().getRes(res,setmyobj,gameobjPath+"|"+sObjName));
			}catch(System.Exception){
				// If the asynchronous path throws, the prefab is loaded from Resources
				// synchronously and handed straight to setmyobj.
				setmyobj(Resources.Load("AtlasPrefab/"+sObjName),gameobjPath+"|"+sObjName);
			}
		}
    } 
    public void setmyobj(UnityEngine.Object o,object i){
		// The tag has the form "path|atlas"; for example, "Root/Panel/Icon|CommonAtlas" gives
		// "CommonAtlas".
		string[] pathname=(i+(string.Empty)).Split('|');
		string sObjName=pathname[1];
		GameObject ResManager=GameObject.Find("ResManager");
		Transform sobj=ResManager.transform.FindChild(sObjName);
		GameObject gameobj=null;
		// A new copy is named after the atlas so FindChild can find it, kept inactive under
		// ResManager, and counted in initnum.
		if(sobj==null){
			if(o==null){
				gameobj=(GameObject)UnityEngine.Object.Instantiate(Resources.Load("AtlasPrefab/"+sObjName));
			}else{
				gameobj=(GameObject)UnityEngine.Object.Instantiate(o);
			}
			gameobj.name=sObjName;
			gameobj.transform.parent=ResManager.transform;
			gameobj.SetActive(false);
			initnum++;
			
		}
		else{
			gameobj=sobj.gameObject;
		}
		
		lock(ReadyAddRef){
			Hashtable imagehash=new Hashtable();
			if(ReadyAddRef.ContainsKey(sObjName)){
				bool destroyornot=false;
				imagehash=(Hashtable)ReadyAddRef[sObjName];
				foreach(object objname in imagehash.Keys){
					string strname=objname+(string.Empty);
					setMyObj setFunc=(setMyObj)imagehash[strname];
					setFunc(gameobj,0);
					Hashtable chashtable=null;
					// If no entry is left, or it is empty, every requester dropped its reference
					// during the load: the copy is destroyed and the remaining callbacks are
					// skipped.
					if(ResRefTable.ContainsKey(sObjName)){
						chashtable=(Hashtable)ResRefTable[sObjName];
						if(chashtable.Count<=0){
							destroyornot=true;
							break;
						}
					}else{
						destroyornot=true;
						break;
					}
					// Replacing the callback with the GameObject lets a later addRef for this path
					// return it directly.
					if(chashtable.ContainsKey(strname)){
						chashtable.Remove(strname);
						chashtable.Add(strname,gameobj);
						ResRefTable.Remove(sObjName);
						ResRefTable.Add(sObjName,chashtable);
					}
				}
				if(destroyornot){
					UnityEngine.Object.Destroy(gameobj);
				}
				ReadyAddRef.Remove(sObjName);
			}
		}
	}
	public void removeRef(string gameobjPath,string sObjName)
	{
		//移除图集
		if (ResRefTable.ContainsKey(sObjName))
		{
			Hashtable imagehash=(Hashtable)ResRefTable[sObjName];
			ResRefTable.Remove(sObjName);
			GameObject gameobj=null;
			if(imagehash.ContainsKey(gameobjPath)){
				if(imagehash[gameobjPath].GetType().Equals(typeof(GameObject))){
					gameobj=(GameObject)imagehash[gameobjPath];
				}
				imagehash.Remove(gameobjPath);
			}
			
			// Destroys the GameObject stored for this path only when it was the atlas's last
			// reference.
			if(imagehash.Count<=0){
				ResRefTable.Remove(sObjName);
				if(gameobj!=null){
					UnityEngine.Object.Destroy(gameobj);
				}
			}else{
				ResRefTable.Add(sObjName,imagehash);
			}
		}
	}
}
