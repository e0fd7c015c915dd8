/*
 * Shows loading progress that creeps toward a target: other code raises OpiProcess, and each frame
 * Update adds 0.01 to OpiNowProcess until it catches up. Setting OpiNowProcess redraws the clipped
 * bar, slides the marker sprite and rewrites the label. At 100% it hides the version object and
 * the unactive object and shows the active one. Start must record the marker's starting position
 * before any progress is set.
 */
using UnityEngine;
namespace AssemblyCSharp
{
    public class LoadingResSlider : MonoBehaviour
    {

        public bool isStop = false;
        public tk2dClippedSprite tk2dclip;
        public GameObject animatedSprite;
        public UILabel label;

        private Vector3 animatedSpriteLocal;
        public GameObject unactive;
        public GameObject active;
        private Object o;
        public Object setO
        {
            get { return o; }
            set { o = value; }
        }
        private string sAllDataSize;
        public string OpsAllDataSize
        {
            get { return sAllDataSize; }
            set { sAllDataSize = value; }
        }
        public int iAllLength;
        /// <summary>
        /// Displayed progress as a fraction. It is capped at 1 only inside the marker branch of the
        /// setter, so with no animatedSprite it can pass 1.
        /// </summary>
        private float iNowProcess = 0;
        public float OpiNowProcess
        {
            get { return iNowProcess; }
            set
            {
                iNowProcess = value;
                if (tk2dclip != null)
                {
                    // Clip width is set to the raw progress, before the cap below is applied.
                    tk2dclip.ClipRect = new Rect(tk2dclip.ClipRect.x, tk2dclip.ClipRect.y, iNowProcess, tk2dclip.ClipRect.height);
                }

                if (animatedSprite != null)
                {
                    if (iNowProcess >= 1)
                    {
                        iNowProcess = 1;
                    }
                    // The offset is a fraction of iAllLength, measured from the position captured
                    // in Start: with iAllLength 400 and progress 0.25 the marker sits 100 units
                    // right of its start.
                    float x = iNowProcess * iAllLength;


                    animatedSprite.transform.localPosition = new Vector3(animatedSpriteLocal.x + x, animatedSprite.transform.localPosition.y, animatedSprite.transform.localPosition.z);

                }
                if (label != null)
                {
                    float fValue = iNowProcess * 100;
                    if (fValue >= 100)
                    {
                        fValue = 100;
                    }
                    // With a size set, progress 0.5 and size "12" shows 12 and 50%. Without a
                    // size, only even whole percentages rewrite the text, so odd ones leave the
                    // previous value showing.
                    if (!StringDeal.isNull(OpsAllDataSize))
                    {
                        label.text = "约" + OpsAllDataSize + "M资源加载中(已完成" + ((int)fValue) + "%)";
                    }
                    else
                    {
                        if ((int)fValue % 2 == 0)
                            label.text = (int)fValue + "%)";
                    }
                }
                // This runs on every set at or above 1, not just the first. It needs an object
                // named VersionObj in the scene and both unactive and active assigned.
                if ((iNowProcess * 100) >= 100)
                {
                    GameObject.Find("VersionObj").SetActive(false);
                    unactive.SetActive(false);
                    active.SetActive(true);
                }

            }
        }
        /// <summary>
        /// Target progress that callers raise in steps; the displayed value chases it.
        /// </summary>
        private float iProcess = 0;
        public float OpiProcess
        {
            get { return iProcess; }
            set { iProcess = value; }
        }

        void Start()
        {

            if (animatedSprite != null)
            {
                animatedSpriteLocal = animatedSprite.transform.localPosition;
            }
            if (label != null)
            {
                label.text = "0%)";
            }


        }

        void Update()
        {
            if (isStop)
            {
                return;
            }
            // Progress climbs 0.01 per frame, so going from 0 to a target of 0.34 takes about 34
            // frames. It stops once it reaches or passes the target.
            if (iNowProcess < OpiProcess)
            {
                OpiNowProcess += 0.01f;
            }
        }
    }
}
