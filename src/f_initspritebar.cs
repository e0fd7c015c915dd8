/*
 * Sets its UISlider to the user's OpiSprite divided by the level's getLevelSprite value; the float
 * cast keeps 30 of 60 at 0.5 instead of 0.
 */
using UnityEngine;

namespace AssemblyCSharp
{
		public class f_initspritebar:MonoBehaviour
		{
				
				public f_initspritebar ()
				{
				}
				
				public void Start ()
				{
						BeanManager beanManager = BeanManager.getManagerInstance ("UserBeanManager");
						UserBean userBean = (UserBean)beanManager.getBean (GlobalGame.sUID);
						int iLevel = userBean.OpiLevel;
						int iSprite = userBean.OpiSprite;
						int levelsprite = UserBeanBasic.getInstance ().getLevelSprite (iLevel);
						float bili = ((float)iSprite) / levelsprite;
						gameObject.GetComponent<UISlider> ().sliderValue = bili;
				}
		}
}
