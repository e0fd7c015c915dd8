/*
 * Session-picking button that reads its session IDs and type from buttonPara before the scene is
 * entered. On click, it picks which objects and animations to show from the session type and
 * whether the big session is endless. The chosen arrays replace the base class's ActiveGameObject
 * and animation fields. The base hide and show steps then run with the session values set as
 * temporary parameters.
 */
using UnityEngine;


namespace AssemblyCSharp
{
    public class fightFriendBtn : examplebutton {
        public GameObject[] ASmallActiveGameObject;
        public GameObject[] NSmallActiveGameObject;

        public GameObject[] EndlessActiveGameObject;
        public GameObject[] EndlessUnActiveAnim;
        public GameObject[] EndlessActiveAnim;

        public GameObject[] AActiveAnim;
        public GameObject[] NActiveAnim;
        public GameObject match_page;

        public string sBigSessionID = string.Empty;
        public string sSmallSessionID = string.Empty;
        public string sSessionType = string.Empty;

        
        // Use this for initialization
        void Start()
        {
            base.Start();
        }

        /// <summary>
        /// 进入场景前执行(new_go资源执行位置)
        /// </summary>
        /// <returns>string.Empty</returns>
        public override string dosthbeforeenter()
        {
            if (buttonPara != null)
            {
                // Appending string.Empty turns a null parameter into "", so the later Equals call
                // does not throw.
                sBigSessionID = buttonPara.getPara("sBigSessionID")+string.Empty;
                sSmallSessionID = buttonPara.getPara("sSmallSessionID") + string.Empty;
                sSessionType = buttonPara.getPara("sSessionType") + string.Empty;
            }
            return string.Empty;
        }

        void OnClick()
        {
            // Keys and values pair up by index and are set only for the duration of this click.
            sParaKey = new string[] { "sBigSessionID", "sSmallSessionID", "sSessionType" };
            ParaValue = new string[] { sBigSessionID, sSmallSessionID, sSessionType };

            // Only the exact text "active" takes this branch; anything else, including an empty
            // type, goes to the normal or endless handling.
            if (sSessionType.Equals("active"))
            {
                if (ASmallActiveGameObject != null && ASmallActiveGameObject.Length != 0)
                {
                    ActiveGameObject = ASmallActiveGameObject;
                }

                if (AActiveAnim != null && AActiveAnim.Length != 0)
                {
                    ActiveAnim = AActiveAnim;
                }
            }
            else
            {
                if (NSmallActiveGameObject != null && NSmallActiveGameObject.Length != 0)
                {
                    // For a non-endless big session, the first slot becomes the match_page child
                    // named normalSmall plus the ID. For example, ID 3 uses normalSmall3.
                    if (!UserEndlessSessionBasic.getInstance().isEndLessBigSession(sBigSessionID))
                    {
                        // This overwrites element 0 of the inspector array itself, so the change
                        // carries into later clicks.
                        NSmallActiveGameObject[0] = match_page.transform.FindChild("normalSmall"+sBigSessionID).gameObject;
                        ActiveGameObject = NSmallActiveGameObject;
                        if (NActiveAnim != null && NActiveAnim.Length != 0)
                        {

                            ActiveAnim = NActiveAnim;
                        }
                    }
                    else
                    {
                        // Endless sessions are reached only when NSmallActiveGameObject is
                        // non-empty. UnActiveAnim is replaced only together with ActiveAnim.
                        ActiveGameObject = EndlessActiveGameObject;
                        if (EndlessActiveAnim != null && EndlessActiveAnim.Length != 0)
                        {
                            ActiveAnim = EndlessActiveAnim;
                            UnActiveAnim = EndlessUnActiveAnim;
                        }
                    }
                }
            }
            
            
            // If no branch assigned new arrays, the ones left from earlier clicks or from the
            // inspector are used.
            setUnActiveObj();
            setActiveObj();

            // Cleared so the session parameters do not carry past this click.
            sParaKey = null;
            ParaValue = null;
        }
    }
}
