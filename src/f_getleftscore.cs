/*
 * Shows on its UILabel how many points the current user still needs for the next level; for
 * example, a threshold of 200 and a score of 150 display 50.
 */
using UnityEngine;

namespace AssemblyCSharp
{
		public class f_getleftscore:MonoBehaviour
		{
	
				public f_getleftscore ()
				{
				}	
		
				public void Start ()
				{
						BeanManager beanManager = BeanManager.getManagerInstance ("UserBeanManager");
						UserBean userBean = (UserBean)beanManager.getBean (GlobalGame.sUID);
						int iLevel = userBean.OpiLevel;
						int levelexp = UserBeanBasic.getInstance ().getLevelScore (iLevel+1);
						int iLeftScore = levelexp - userBean.OpiScore;
						gameObject.GetComponent<UILabel> ().text = iLeftScore + string.Empty;
				}
		}
}
