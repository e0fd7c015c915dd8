/*
 * Shows the user's energy as five heart sprites plus a timer label, refreshed through a
 * UserBeanManager update callback while the object is enabled.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class initspritebar : BasicProcess,InitPageIMP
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
            int isprite = ((UserBean)obj).OpiSprite;

            initHeart(isprite);

            // At exactly 5 the label reads MAX, and above 5 it shows the excess, so 7 gives +2.
            // Below 5 this label's text is left as it was.
            if (isprite == 5)
            {
                gameObject.transform.FindChild("Label_SpriteTimer").GetComponent<UILabel>().text = "MAX";
            }
            else if (isprite > 5)
            {
                gameObject.transform.FindChild("Label_SpriteTimer").GetComponent<UILabel>().text = "+"+(isprite-5);
            }
        }

        /// <summary>
        /// Children Sprite1(energy) to Sprite5(energy) are switched on up to the count. With 3,
        /// hearts 1–3 show and 4–5 hide, and any count of 5 or more shows all five.
        /// </summary>
        private void initHeart(int iSprite)
        { 
            for(int i=1;i<=5;i++)
            {
                if(i<=iSprite)
                {
                    gameObject.transform.FindChild("Sprite" + i+ "(energy)").active = true;
                }
                else
                {
                    gameObject.transform.FindChild("Sprite" + i + "(energy)").active = false;
                  
                }
            }
        }
    }
}
