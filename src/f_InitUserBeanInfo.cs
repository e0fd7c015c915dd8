/*
 * Fills its UILabel with the text that T.replacePageStr returns for the current user's bean, the
 * strStyle template and sMethod; when sMethod is null or empty, the label is left unchanged.
 */
using UnityEngine;

namespace AssemblyCSharp
{
		public class f_InitUserBeanInfo:MonoBehaviour
		{
				public string[] sMethod;
				public string strStyle = string.Empty;
				private string strStyleOld = string.Empty;
		
				public f_InitUserBeanInfo ()
				{
				}
		 
				public void Start ()
				{
						strStyleOld = strStyle; 
						strStyle = strStyleOld;
						BeanManager beanManager = BeanManager.getManagerInstance ("UserBeanManager");
						UserBean userBean = (UserBean)beanManager.getBean (GlobalGame.sUID);
						if (sMethod != null && sMethod.Length > 0) {
								strStyle = T.replacePageStr (userBean, strStyle, sMethod); 
								gameObject.GetComponent<UILabel> ().text = strStyle; 
						}
				}
		}
}
