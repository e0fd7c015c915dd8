/*
 * Writes the user's energy against the level's energy value, as current/needed, into this label
 * whenever UserBeanManager reports an update. The callback is registered on enable and removed on
 * disable.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class initspritelabel : BasicProcess, InitPageIMP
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
            int level = ((UserBean)obj).OpiLevel;
            int isprite = ((UserBean)obj).OpiSprite;

            int iNeed = UserBeanBasic.getInstance().getLevelSprite(level);

            // The text is wrapped in an NGUI colour tag closed by [-]; with 3 energy and a level
            // value of 5 it reads 3/5 in that colour.
            this.gameObject.GetComponent<UILabel>().text = "[8b3a6a]"+isprite+"/"+iNeed+"[-]";
        }
    }
}
