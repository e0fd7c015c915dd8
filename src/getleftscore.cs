/*
 * Shows how many score points the user still needs for the next level. The value is refreshed
 * through a UserBeanManager update callback that is registered on enable and removed on disable.
 */
using UnityEngine;
namespace AssemblyCSharp
{
    public class getleftscore : BasicProcess,InitPageIMP
    {
        public void Start()
        {
        }

        public void OnEnable()
        {
            this.dosthbeforeenter();
        }

        public void OnDisable()
        {
            this.dosthbeforeexit();
        }

        public override string dosthbeforeenter()
        {
            BeanManager.RegistUpdateInfo("AssemblyCSharp.UserBeanManager", new updateInfo(this.initMyInfo));

            return string.Empty;
        }

        public override void dosthbeforeexit()
        {
            BeanManager.RemoveUpdateInfo("AssemblyCSharp.UserBeanManager", new updateInfo(this.initMyInfo));
        }

        public void initMyInfo(object obj)
        {
            int levelNow = ((UserBean)obj).OpiLevel;
            int levelUp = UserBeanBasic.getInstance().getLevelScore(levelNow + 1);

            // Remaining points are the next level's score threshold minus the current score. At
            // level 3, with a level-4 threshold of 500 and a score of 420, the label shows 80.
            int scoreL = levelUp - ((UserBean)obj).OpiScore;
            this.gameObject.GetComponent<UILabel>().text = scoreL + string.Empty;

        }
    }
}
