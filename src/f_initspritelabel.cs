/*
 * Writes the user's OpiSprite and the level's getLevelSprite maximum to its UILabel as
 * current/max, for example 30/60.
 */
using UnityEngine;

namespace AssemblyCSharp
{
		public class f_initspritelabel:MonoBehaviour
		{
	
				public f_initspritelabel ()
				{
				}
	
				public void Start ()
				{
						BeanManager beanManager = BeanManager.getManagerInstance ("UserBeanManager");
						UserBean userBean = (UserBean)beanManager.getBean (GlobalGame.sUID);
						int iLevel = userBean.OpiLevel;
						int iSprite = userBean.OpiSprite;
						int levelsprite = UserBeanBasic.getInstance ().getLevelSprite (iLevel);
			
						gameObject.GetComponent<UILabel> ().text = iSprite + "/" + levelsprite;
				}
		}
}
