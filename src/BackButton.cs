/*
 * Builds a back button's parameters and its show and hide lists from the ButtonPara of a parent
 * BasicProcess. They are rebuilt on Start and on every enable, so the button picks up the parent's
 * current parameters each time it is shown. A click first deactivates and then activates the
 * objects taken from that ButtonPara.
 */
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
    public class BackButton : MyButtonBasicProcess
    {

        public GameObject parent;
        void Start()
        {
            base.Start();
            this.initBack();
        }

        public void OnEnable()
        {
            this.initBack();
        }

        public void initBack()
        {
            if (this.parent.GetComponent<BasicProcess>() != null)
            {
                ButtonPara tempbp = this.parent.GetComponent<BasicProcess>().buttonPara;
                if (tempbp != null)
                {

                    // Every entry of the parent's table is copied into parallel key and value
                    // arrays sized one larger than the table. The spare last slot takes the
                    // carddetailback flag, so a table of 3 entries puts the flag at index 3.
                    Hashtable h = tempbp.getParaTable();
                    int j = h.Keys.Count;
                    string[] tsParaKey = new string[j+1];
                    string[] tParaValue = new string[j+1];
                    int k = 0;
                    foreach (DictionaryEntry entry in h)
                    {
                        tsParaKey[k] = entry.Key+string.Empty;
                        tParaValue[k] = entry.Value + string.Empty;
                        k++;
                    }

                    tsParaKey[j] = "carddetailback";
                    tParaValue[j] = "true";

                    this.sParaKey = tsParaKey;
                    this.ParaValue = tParaValue;
                    // These casts need the stored values to be GameObject arrays; a stored value
                    // of another type makes the cast throw.
                    this.ActiveGameObject = (GameObject[])tempbp.getPara("returnactivegameobject");

                    this.UnActiveGameObject = (GameObject[])tempbp.getPara("returnunactivegameobject");
                }
            }
        }


        // Update is called once per frame
        void Update()
        {


        }

        private void OnClick()
        {
            this.setUnActiveObj();
            this.setActiveObj();
        }
    }
}
