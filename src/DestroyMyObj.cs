using UnityEngine;

public class DestroyMyObj : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// 播放完动画后会调用改函数
    /// </summary>
    public void DestroySDDown(bool down)
    {
        // This destroys the whole object, whatever value is passed in.
        Destroy(base.gameObject);
    }
}
