/*
 * Card-event screen for one fight slot. Start passes the current slot on under the same
 * sCardFightSeq key. Entering reports UITiledSprite2's name, and exiting destroys every child of
 * this object. A clicked card button gets the enter key "tv", the exit key "untv" and the two
 * object arrays as extra parameters.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    class CardEventinfo : CardEvent
    {
        Vector3 oldposition;
        public GameObject itemCamera;
        public GameObject UITiledSprite1;
        public GameObject UITiledSprite2;
        public GameObject[] returnactivegameobject;
        public GameObject[] returnunactivegameobject;

        new void Start()
        {
            base.Start();
            // base.Start runs first. The slot value is read as a string, so a missing parameter
            // becomes an empty string.
            this.sParaKey = new string[] { "sCardFightSeq" };
            this.ParaValue = new string[] { buttonPara.getPara("sCardFightSeq") + string.Empty };
        }
		public override string dosthbeforeenter(){
			return UITiledSprite2.name;
		}
        public override void dosthbeforeexit()
        {
            destroyall(this.gameObject);
        }
        public void destroyall(GameObject obj)
        {
            // Destroy only takes effect at the end of the frame, so childCount stays fixed during
            // the loop and every child is covered.
            for (int i = 0; i < obj.transform.transform.childCount; i++)
            {
                Destroy(obj.transform.transform.GetChild(i).gameObject);
            }
        }
        public override void ClickCardChoose(GameObject gameObject)
        {
            gameObject.GetComponent<clickbutton>().enterinto = "tv";
            gameObject.GetComponent<clickbutton>().getout = "untv";
            gameObject.GetComponent<clickbutton>().addElsePara("returnactivegameobject", returnactivegameobject);
            gameObject.GetComponent<clickbutton>().addElsePara("returnunactivegameobject", returnunactivegameobject);
        }
    }
}
