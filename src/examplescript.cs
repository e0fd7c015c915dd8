using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
   /// 脚本示例
   /// </summary>
    public class examplescript:BasicProcess {

    	// Use this for initialization
    	void Start () {
            // Calls base.Start so the base class setup still runs.
            base.Start();
    		
    	}
    	
    	// Update is called once per frame
    	void Update () {
    		
    	}
        /// <summary>
        /// 进入场景时进行判断
        /// </summary>
        /// <returns>The can enter.</returns>
        public override TempData<Object> canenter()
        {
            // Template overrides: entry and exit are always allowed, dosthbeforeenter returns
            // nothing, and dosthbeforeexit does nothing.
            return new TempData<Object>(true);
        }
        /// <summary>
        /// 退出场景时对对象进行判断
        /// </summary>
        /// <returns>The can exit.</returns>
        public override TempData<Object> canexit()
        {
            return new TempData<Object>(true);
        }
        /// <summary>
        /// 进入场景前执行(new_go资源执行位置)
        /// </summary>
        /// <returns></returns>
        public override string dosthbeforeenter()
        {
            return string.Empty;
        }
        /// <summary>
        /// 退出场景前执行(old_go资源执行位置)
        /// </summary>
        public override void dosthbeforeexit()
        {
        }
         
    }
}
