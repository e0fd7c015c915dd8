/*
 * Waits for a set of Animation components to stop playing, then enables this object's Animator and
 * lets a click swap the start animation for role selection. While any element plays, Update
 * returns early. The first time element 8 is seen playing, a star sound is instantiated, its clip
 * is copied onto the yd_Sound AudioSource and played, and the temporary instance is destroyed.
 */
using UnityEngine;
using AssemblyCSharp;

public class FirstAnimatorControl : MonoBehaviour
{
    public GameObject Rolesel;

    public GameObject startanima;

    public GameObject[] AnimatOBJ;

    /// <summary>
    /// Set once no element is playing; from then on Update does nothing and OnClick is allowed to
    /// switch screens.
    /// </summary>
    private bool isAllOver = false;

    private bool isStarSoundPlayed = false;

    public GameObject Lab;

    public GameObject Black_db;


    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (isAllOver)//完成的时候
        {
            return;
        }


        if (AnimatOBJ == null || AnimatOBJ.Length <= 0)
        {
            return;
        }
        // Returning at the first playing element means the Animator is enabled only in a frame
        // where none of them plays. Every element needs an Animation component.
        for (int i = 0; i < AnimatOBJ.Length; i++)
        {
            if (AnimatOBJ[i].GetComponent<Animation>().isPlaying)
            {
                // While element 8 plays, the overlay and label are shown and the sound is
                // started once.
                if (i == 8)
                {
                    Black_db.SetActive(true);
                    Lab.SetActive(true);


                    if (!isStarSoundPlayed)
                    {
                        isStarSoundPlayed = true;
                    GameObject res3 = (GameObject)GameObject.Instantiate(ResOldBeanBasic.getAsset("fight_res/sound/ydSound/star_s"));
                    GameObject.Find("yd_Sound").gameObject.GetComponent<AudioSource>().clip = res3.GetComponent<AudioSource>().clip;
                    GameObject.Find("yd_Sound").gameObject.GetComponent<AudioSource>().Play();
                    GameObject.Destroy(res3);
                    }
                }
                return;
            }
        }

        GetComponent<Animator>().enabled = true;
        this.isAllOver = true;
    }

    private void OnClick()
    {
        if (isAllOver)
        {
            Rolesel.SetActive(true);
            startanima.SetActive(false);
        }
    }
}
