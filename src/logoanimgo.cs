using UnityEngine;

/// <summary>
/// Plays the sprite animation once each time logo_isback is set.
/// </summary>
public class logoanimgo : MonoBehaviour
{
    public bool logo_isback;
    // Use this for initialization
    void Start()
    {
     
        logo_isback = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Cleared before playing so the animation starts once per signal.
        if (logo_isback)//判断如果得到了返回接口的值，马上将bool变量改为false
        {
     
            logo_isback = false;
            gameObject.GetComponent<tk2dSpriteAnimator>().Play();

        }
    }
}
