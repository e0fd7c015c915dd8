/*
 * Closes a panel on click. Before hiding closeObj, it clears isStop on the LoadingResSlider under
 * the Loading object and sets canLogin on the login object's FirstScript.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class CancelUpdate : BasicProcess
    {
        public GameObject closeObj;
        public void Start()
        {
            base.Start();
        }

        public void OnClick()
        {
            // With no closeObj assigned, a click does nothing at all.
            if (closeObj != null)
            {

                GameObject LoadingResSlider = GameObject.Find("Loading").transform.FindChild("LodingRes").gameObject;
                if(LoadingResSlider!=null ){
                    LoadingResSlider.GetComponent<LoadingResSlider>().isStop=false;
                }

            GameObject.Find("login").GetComponent<FirstScript>().canLogin = true;
                closeObj.SetActive(false);

            }
        }
    }
}
