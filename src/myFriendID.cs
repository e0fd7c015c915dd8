/*
 * Shows the logged-in player's OpiOnline ID in the label each time the object is enabled.
 */
using UnityEngine;
namespace AssemblyCSharp
{
    public class MyFriendID : BasicProcess
    {
        public UILabel label;
        void OnEnable()
        {
            if (label != null)
            {
                // This uses getBean rather than getBeanWithOutNet, and the text is refreshed on
                // every enable.
                label.text = "您的ID：" + ((UserBean)(BeanManager.getManagerInstance("UserBeanManager").getBean(GlobalGame.sUID))).OpiOnline;
            }
        }
        public override string dosthbeforeenter()
        {
            return string.Empty;
        }
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
