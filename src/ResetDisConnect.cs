/*
 * A click calls UnitySocket.clearReConnectTime; Start only calls BasicProcess's Start.
 */
using UnityEngine;
using AssemblyCSharp;

namespace AssemblyCSharp
{
    public class ResetDisConnect : BasicProcess
    {
        // Use this for initialization
        void Start()
        {
            base.Start();
        }

        public void OnClick() {
            UnitySocket.clearReConnectTime();
        }
        

    }
}
