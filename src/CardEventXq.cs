/*
 * A tapped card only receives the two return object lists as extra parameters on its clickbutton,
 * under the names returnactivegameobject and returnunactivegameobject; no server call is made.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class CardEventXq : CardEvent
    {
        public GameObject[] returnactivegameobject;
        public GameObject[] returnunactivegameobject;
        public string key = string.Empty;

        Vector3 oldposition;

        // Use this for initialization
        void Start()
        {
            base.Start();
        }

        public override void ClickCardChoose(GameObject gameObject) {
            gameObject.GetComponent<clickbutton>().addElsePara("returnactivegameobject", returnactivegameobject);
            gameObject.GetComponent<clickbutton>().addElsePara("returnunactivegameobject", returnunactivegameobject);
        }


    }
}
