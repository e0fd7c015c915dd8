/*
 * On start, downloads a streamed scene bundle from a base URL taken from GAME_RES_SERVER_URL or a
 * built-in default, then loads the ui_a scene.
 */
using UnityEngine;
using System.Collections;

public class firstObjScript : MonoBehaviour {
	
	void Start () {
		StartCoroutine(getSence()) ;
	}
	
	public IEnumerator getSence(){
		    
        WWW download = WWW.LoadFromCacheOrDownload((System.Environment.GetEnvironmentVariable("GAME_RES_SERVER_URL") ?? "http://203.0.113.41:8080/download") + "/Streamed-ui_a.unity3d", 1);
         yield return download;
	
		if (download.error != null) {
            Debug.LogError(download.error);
            } else {
                Debug.LogWarning("download over");
            	// Reading assetBundle loads the bundle, which makes its streamed scene available
            	// to LoadLevel.
            	AssetBundle bundle =download.assetBundle;
            	Application.LoadLevel("ui_a");
       			
            }
  
	}
	void Update () {
		
	}
}
