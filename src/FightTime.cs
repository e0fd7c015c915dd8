/*
 * Shows a running minutes:seconds clock on this object's tk2dTextMesh, counted from Start in steps
 * of fireRate seconds. Update redraws it, and TimeStop can pause redrawing.
 */
using UnityEngine;

public class FightTime : MonoBehaviour
{

    int sec, hour, minute, second;

    public  float fireRate = 0.5f;
    public  float nextFire = 1f;
    private float startTime;
    /// <summary>
    /// While false, Update skips all work, but Time.time keeps advancing, so the clock jumps ahead
    /// when it resumes.
    /// </summary>
    public bool timestop_isback = true;
    // Use this for initialization
    void Start()
    {
        timestop_isback = true;
        startTime = Time.time;
    }

    public void TimeStop(bool isback) {
        timestop_isback = isback;
    }

    // Update is called once per frame
    void Update()
    {
        if (timestop_isback && Time.time - startTime > nextFire)
        {

            // nextFire is the next due time relative to startTime, so it also serves as the
            // elapsed seconds shown. For example, at 45.2 s elapsed with fireRate 0.5 it becomes
            // 45.7 and displays "0:45".
            nextFire = Time.time + fireRate - startTime;
            // Once the seconds part would pass 59, second takes the whole elapsed count, so the
            // later display restarts its seconds at 0 while getminute carries the minutes.
            if ((int)nextFire - second > 59)
            {
                second = (int)nextFire;
            }
            else
            {
                gameObject.GetComponent<tk2dTextMesh>().text = getminute((int)nextFire) + ":" + ((int)nextFire - second);
                gameObject.GetComponent<tk2dTextMesh>().Commit();
            }


        }
    }


    public int gethour(int s)
    {
        if (getminute(s) < 60)
        {
            return 0;
        }
        else if (getminute(s) / 60 < 60)
        {
            return s / 60;
        }
        else if (getminute(s) / 60 > 60)
        {
            return (getminute(s) / 60 ) - 60;

        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Turns whole seconds into minutes: 125 gives 2, anything under 60 gives 0, exactly 3600–3659
    /// gives 0, and above that 60 is subtracted.
    /// </summary>
    public int getminute(int s)
    {
        if (s < 60)
        {
            return 0;
        }
        else if (s / 60 < 60)
        {
            return s / 60;
        }
        else if (s / 60 > 60)
        {
            return (s / 60) - 60;

        }
        else
        {
            return 0;
        }
    }
}
