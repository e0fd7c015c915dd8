/*
 * When enabled, plays a sound clip through the AudioSource on the scene object named yd_Sound. On
 * click, it reveals a1 to a3 and hides itself, but only once that sound has finished.
 */
using UnityEngine;


namespace AssemblyCSharp
{
    /// <summary>
    /// 角色选择界面转场动画
    /// </summary>
    public class RoleselAnim : BasicProcess {

        public GameObject a1;
        public GameObject a2;
        public GameObject a3;

    	// Use this for initialization
    	void Start () {
    		
    	}
    	void OnEnable() {
            // The loaded prefab is instantiated only to borrow its AudioSource clip. The copy is
            // destroyed once the clip has been handed to yd_Sound.
            GameObject o1 = (GameObject)Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/ydSound/star_s"));
            GameObject.Find("yd_Sound").gameObject.GetComponent<AudioSource>().clip = o1.GetComponent<AudioSource>().clip;
            GameObject.Find("yd_Sound").gameObject.GetComponent<AudioSource>().Play();
            GameObject.Destroy(o1);
        }
        void OnClick()
        {
            // Clicks that arrive while the sound is still playing are ignored.
            if (!GameObject.Find("yd_Sound").gameObject.GetComponent<AudioSource>().isPlaying)
            {

                a1.SetActive(true);
                a2.SetActive(true);
                a3.SetActive(true);

                this.gameObject.SetActive(false);
            }

        } 
    	// Update is called once per frame
    	void Update () {
    		
    	}
    }
}
