/*
 * Sets its UISlider to the user's progress within the current level: points above this level's
 * threshold divided by the span to the next threshold.
 */
using UnityEngine;

namespace AssemblyCSharp
{
		public class f_initexpbar:MonoBehaviour
		{
	
				public f_initexpbar ()
				{
				}
	
				public void Start ()
				{
						BeanManager beanManager = BeanManager.getManagerInstance ("UserBeanManager");
						UserBean userBean = (UserBean)beanManager.getBean (GlobalGame.sUID);
						int iLevel = userBean.OpiLevel;
						int levelexp = UserBeanBasic.getInstance ().getLevelScore (iLevel + 1);
						int initexp = UserBeanBasic.getInstance ().getLevelScore (iLevel);
						int thisLevelExp = levelexp - initexp;
						// For example, thresholds of 100 and 200 with a score of 150 give 0.5.
						float bili = ((float)(userBean.OpiScore - UserBeanBasic.getInstance ().getLevelScore (iLevel))) / thisLevelExp;
						gameObject.GetComponent<UISlider> ().sliderValue = bili;
				}
		}
}
