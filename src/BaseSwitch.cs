/*
 * Each frame, mirrors the active state of every homeObj entry onto the sprite of the "anim" child
 * of the baseObj entry at the same index. Sprite "11" is set when the entry is active and "12"
 * when it is not.
 */
using AssemblyCSharp;
using UnityEngine;

public class BaseSwitch : MonoBehaviour
{
    public GameObject[] homeObj;
    public GameObject[] baseObj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The arrays are paired by index, so baseObj needs at least as many entries as homeObj.
        for (int i = 0; i < homeObj.Length; i++)
        {
            if (homeObj[i].active)
            {
                baseObj[i].transform.FindChild("anim").GetComponent<tk2dSprite>().SetSprite("11");
            }
            else
            {
                baseObj[i].transform.FindChild("anim").GetComponent<tk2dSprite>().SetSprite("12");
            }
        }
	}
}
