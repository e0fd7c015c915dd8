/*
 * Behaves like examplebutton but ignores clicks until ParaValue holds at least one element.
 */
using UnityEngine;


namespace AssemblyCSharp
{
    public class YdhdssButton : examplebutton
    {
        public GameObject listcopy2;
        // Use this for initialization
        void Start()
        {
            base.Start();
        }

        public void OnEnable()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        void OnClick()
        {
            // A null or empty ParaValue returns before the base click runs, so nothing is shown or
            // hidden.
            if (ParaValue ==null || ParaValue.Length<=0)
            {
                return;
            }
            base.OnClick();

        }
    }
}
