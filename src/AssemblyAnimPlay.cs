/*
 * Plays one of two legacy Animation clips named by the public fields goactive and gounactive; each
 * method does nothing when StringDeal.isNull judges its name empty.
 */
using UnityEngine;
using AssemblyCSharp;

public class AssemblyAnimPlay : BasicProcess
{
    public string goactive = string.Empty;
    public string gounactive = string.Empty;

    // Use this for initialization
    void Start()
    {
    }

    public void ActiveAnim()
    {
        if (!StringDeal.isNull(goactive))
        {
            gameObject.animation.Play(goactive);
        }

    }

    public void UnActiveAnim()
    {
        if (!StringDeal.isNull(gounactive))
        {
            gameObject.animation.Play(gounactive);
        }

    }

    void OnEnable()
    {

    }

}
