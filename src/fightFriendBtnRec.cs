/*
 * Reads the session IDs and type from buttonPara before the scene is entered. It copies them onto
 * the fightFriendBtn on the child named btn-back, which uses them when clicked.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class fightFriendBtnRec : examplebutton {
        public string sBigSessionID = string.Empty;
        public string sSmallSessionID = string.Empty;
        public string sSessionType = string.Empty;
    	// Use this for initialization
    	void Start () {
            base.Start();
    	}
        /// <summary>
        /// 进入场景前执行(new_go资源执行位置)
        /// </summary>
        /// <returns>string.Empty</returns>
        public override string dosthbeforeenter()
        {
            // Null parameters become "" through the concatenation, as in fightFriendBtn.
            sBigSessionID = buttonPara.getPara("sBigSessionID") + string.Empty;
            sSmallSessionID = buttonPara.getPara("sSmallSessionID") + string.Empty;
            sSessionType = buttonPara.getPara("sSessionType") + string.Empty;

           // The null test covers a btn-back child that has no fightFriendBtn component.
           fightFriendBtn temp = this.gameObject.transform.FindChild("btn-back").GetComponent<fightFriendBtn>();
            if( temp!= null)
            {
                temp.sBigSessionID = sBigSessionID;
                temp.sSmallSessionID = sSmallSessionID;
                temp.sSessionType = sSessionType;
            }
            return string.Empty;
        }
    }
    
}
