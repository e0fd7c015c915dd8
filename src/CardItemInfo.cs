/*
 * A MonoBehaviour that holds only a public card key string.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class CardItemInfo : MonoBehaviour
    {

        public string sCardKey = string.Empty;

    }
}
