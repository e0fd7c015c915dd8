/*
 * Keeps a label in step with user data. While enabled, it registers initMyInfo with BeanManager
 * for UserBeanManager updates, and it removes it on disable. Each update starts again from the
 * template saved in Start, lets T.replacePageStr fill it using the sMethod list, and writes the
 * result to the label.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class InitUserBeanInfo : BasicProcess, InitPageIMP
    {
        public Component labelTarget;

        public string[] sMethod;

        public string strStyle = string.Empty;

        /// <summary>
        /// This copy of the template is taken in Start, so each update substitutes into the
        /// unfilled text rather than into the previous result.
        /// </summary>
        private string strStyleOld = string.Empty;

        public void Start()
        {
            this.strStyleOld = this.strStyle;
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
            this.strStyle = this.strStyleOld;
            // With no sMethod entries the label is left untouched. A labelTarget that is not a
            // UILabel changes only strStyle.
            if (this.sMethod != null && this.sMethod.Length > 0)
            {
                this.strStyle = T.replacePageStr(obj, strStyle, this.sMethod);
                if (this.labelTarget is UILabel)
                {
                    ((UILabel)this.labelTarget).text = string.Empty + this.strStyle + string.Empty;
                }
            }
        }
    }
}
