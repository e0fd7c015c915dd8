using UnityEngine;

namespace AssemblyCsharp
{
    public class TimeClock : MonoBehaviour
    {

        public UILabel label;

        // Use this for initialization
        public void Start()
        {

        }

        // Update is called once per frame
        public void Update()
        {
            // The label is optional; without it the clock does nothing.
            if (label != null)
            {
                // Uses the device's local time and culture format, rewritten every frame.
                label.text = System.DateTime.Now.ToString();
            }
        }


    }
}
