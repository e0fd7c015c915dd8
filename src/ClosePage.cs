/*
 * Deactivates the assigned closeObj when clicked; with no closeObj set, a click does nothing.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class ClosePage : BasicProcess
    {
        public GameObject closeObj;

        public void Start()
        {
            base.Start();
        }

        public void OnClick()
        {
            if (closeObj != null)
            {
                closeObj.SetActive(false);
            }
        }
    }
}
