/*
 * Pushes the user bean to the page. On enter it registers initPageInfo as the update callback for
 * UserBeanManager, and on exit it removes that same callback, so the two calls must pair.
 * initPageInfo broadcasts initMyInfo with the bean, and getAllData describes the data to load
 * under the current user ID.
 */
using UnityEngine;
using System.Collections;
using AssemblyCSharp;

public class LoginFunction : FunctionBasic
{
    Bean userbean = null;
    bool isInit = false;

    // Use this for initialization
    void Start()
    {
        base.Start();
    }

    public override string dosthbeforeenter()
    {
        BeanManager.RegistUpdateInfo("AssemblyCSharp.UserBeanManager", initPageInfo);
        return string.Empty;

    }
    public override void dosthbeforeexit()
    {
        BeanManager.RemoveUpdateInfo("AssemblyCSharp.UserBeanManager", initPageInfo);

    }
    // Update is called once per frame
    void Update()
    {
        if (!isInit&&userbean!=null)
        {
            isInit = true;
            initPageInfo(userbean);
        }
    }
    public void initPageInfo(object bean)
    {
        // DontRequireReceiver lets the broadcast pass without error when no object handles
        // initMyInfo.
        ProcessManager.BroadcastMessage("initMyInfo", bean,SendMessageOptions.DontRequireReceiver, gameObject);
    }

    public override Hashtable getAllData()
    {
        Hashtable hashtable = new Hashtable(5);
        TempData<string[]> tmpData = new TempData<string[]>(true);
        tmpData.setTValue(new string[] { "userbean", "UserBeanManager" });
        // The table is keyed by GlobalGame.sUID, so sUID must be set before this is called.
        hashtable.Add(GlobalGame.sUID, tmpData);
        return hashtable;
    }
}
