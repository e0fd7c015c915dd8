/*
 * Base for card-selection handlers: ClickCardChoose is an empty hook that subclasses override to
 * react to a tapped card, and Start only calls the base class.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class CardEvent : SendServerEventProcess
    {
        public virtual void ClickCardChoose(GameObject gameObject)
        {

        }

        // Use this for initialization
        public void Start()
        {
            base.Start();
        }
    }
}
