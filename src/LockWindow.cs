/*
 * A MyButtonBasicProcess subclass that adds no members of its own.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class LockWindow :MyButtonBasicProcess
    {
    }
}
