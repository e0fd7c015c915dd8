/*
 * Each frame, turns the ScenceMainCamera AudioSource on or off from the "bg" entry in ParaMap.
 * While it is on and uisound_bg_isback is set, it loads a sound prefab once, moves that prefab's
 * clip onto the camera, and plays it.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
    public class LodingSoundManage: MonoBehaviour
    {

       /// <summary>
       /// Works as a one-shot trigger: Update clears it after starting the clip, so it must be set
       /// to true again to replay.
       /// </summary>
       public bool uisound_bg_isback;

        // Use this for initialization
       void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
            if ((bool)ParaMap.getPara("bg") == false)
            {
                GameObject.Find("ScenceMainCamera").GetComponent<AudioSource>().enabled = !true;

            }
            else {
                GameObject.Find("ScenceMainCamera").GetComponent<AudioSource>().enabled = true;
                if (uisound_bg_isback) {
                    uisound_bg_isback = false;

				// The spawned copy is used only to read its AudioSource clip and is destroyed
				// right after.
				GameObject newobj = (GameObject)UnityEngine.Object.Instantiate(ResOldBeanBasic.getAsset("ui_res/sound/uiSound/xq_sound_s"));


                    GameObject.Find("ScenceMainCamera").gameObject.GetComponent<AudioSource>().clip = newobj.GetComponent<AudioSource>().clip;

                    UnityEngine.Object.Destroy(newobj);
                    GameObject.Find("ScenceMainCamera").gameObject.GetComponent<AudioSource>().Play();
                  
                }
            }


        }
    }
}
