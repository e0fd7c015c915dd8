using UnityEngine;

/// <summary>
/// Shows the login object once another script sets login_isback.
/// </summary>
public class logoManage : MonoBehaviour
{
    public GameObject login;
    public bool login_isback;
    // Use this for initialization
    void Start()
    {
        login_isback = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Reset first so the login object is activated only once per signal.
        if (login_isback)//判断如果得到了返回接口的值，马上将bool变量改为false
        {
            login_isback = false;
            login.SetActive(true);
        }
    }
}
