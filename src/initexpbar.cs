/*
 * Sets a UISlider to the user's progress within the current level whenever UserBeanManager reports
 * an update. The callback is registered on enable and removed on disable.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class initexpbar : BasicProcess,InitPageIMP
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
            int levelThis = UserBeanBasic.getInstance().getLevelScore(levelNow);

            int scoreL = levelUp - levelThis;

            // Progress is (score − current threshold) / (next threshold − current threshold),
            // clamped to 0..1. With thresholds 200 and 500 and a score of 350, the slider reads
            // 0.5. Both operands are cast to float first, so the fraction is not truncated to 0.
            float barStage = (float)(((UserBean)obj).OpiScore - levelThis) / (float)scoreL;
            barStage = barStage > 1 ? 1 : barStage;
            barStage = barStage < 0 ? 0 : barStage;

            this.gameObject.GetComponent<UISlider>().sliderValue = barStage;


        }
    }
}
