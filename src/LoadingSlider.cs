/*
 * Drives a loading bar. A caller sets a target fraction through OpiProcess, and each frame Update
 * steps the shown fraction 0.01 toward it through OpiNowProcess. That setter clips the tk2d
 * sprite, slides the animated sprite along iAllLength, refreshes the percentage label, and calls
 * the registered SliderOver callbacks once the fraction reaches 1. reSetSlider clears the
 * callbacks and both fractions and puts the sprite back at the position saved in Start.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class LoadingSlider : BasicProcess
    {
        public GameObject logo;
        public tk2dClippedSprite tk2dclip;
        public GameObject animatedSprite;
        public UILabel label;
        private Vector3 animatedSpriteLocal;
        private SliderOver sliderOver = null;
        private string sLabel = null;
        public int iAllLength = 0;


        private float iNowProcess = 0;
        private float iProcess = 0;

        public void setSliderOver(SliderOver sliderover)
        {
            // Callbacks accumulate with +=, so each registration adds another call on completion
            // until reSetSlider sets the delegate to null.
            this.sliderOver += sliderover;
        }

        public string OpsLabel
        {
            set
            {
                this.sLabel = value;
            }
            get
            {
                return this.sLabel;
            }
        }

        public float OpiNowProcess
        {
            get
            {
                return iNowProcess;
            }
            set
            {
                iNowProcess = value;
                if (this.tk2dclip != null)
                {
                    // The clip width takes the raw fraction. The clamp to 1 below runs only when
                    // animatedSprite is set.
                    this.tk2dclip.ClipRect = new Rect(this.tk2dclip.ClipRect.x, this.tk2dclip.ClipRect.y, iNowProcess, this.tk2dclip.ClipRect.height);
                }
                if(this.animatedSprite != null) 
                {
                if (this.iNowProcess >= 1)
                    {
                        this.iNowProcess = 1f;
                    }
                 // The offset from the start position is fraction times iAllLength; with
                 // iAllLength 400 and a fraction of 0.25 the sprite sits 100 units to the right.
                 float logolength=iNowProcess*this.iAllLength;
                 this.animatedSprite.transform.localPosition = new Vector3(this.animatedSpriteLocal.x + logolength, this.animatedSprite.transform.localPosition.y, this.animatedSprite.transform.localPosition.z);
                }

                if (label != null)
                {
                    float labelper = this.iNowProcess * 100f;
                    if (labelper >= 100f)
                    {
                        labelper = 100f;
                    }
                    // The label text changes only on even whole percentages: a value of 50
                    // rewrites it, while 51 leaves the previous text.
                    if (!StringDeal.isNull(sLabel) &&(int)labelper % 2 == 0)
                    {
                        label.text = string.Empty + sLabel + "(已完成" + (int)labelper + "%)";
                    }
                }

                // The callbacks fire on every set at or above 1, not just the first one.
                if (this.iNowProcess * 100 >= 100)
                {
                    if (this.sliderOver != null)
                    {
                        this.sliderOver();
                    }
                }
            }
        }

        public void reSetSlider()
        {
            this.sliderOver = null;
            this.iProcess = 0;
            this.iNowProcess = 0;
            this.animatedSprite.transform.localPosition = this.animatedSpriteLocal;
        }

        public float OpiProcess
        {
            set
            {
                iProcess = value;
            }
            get
            {
                return iProcess;
            }
        }



        // Use this for initialization
        void Start()
        {
            base.Start();

            if(this.animatedSprite != null)
            {
                this.animatedSpriteLocal = this.animatedSprite.transform.localPosition;
            }

            if (label != null)
            {
                label.text = "资源加载中(已完成0%)";
            }
            if(this.buttonPara != null && StringDeal.isNull(this.sLabel))
            {
                this.sLabel = this.buttonPara.getPara("sLabel") + string.Empty;
            }
            if(StringDeal.isNull(this.sLabel))
            {
                this.sLabel = "资源加载中";
            }
        }

        // Update is called once per frame
        void Update()
        {
            // A target of zero or less stops any advance. Update only steps forward, one 0.01 step
            // per frame, so going from 0 to 1 takes about 100 frames, and a target below the shown
            // value leaves the bar in place.
            if (this.OpiProcess <= 0)
            {
                return;
            }
            if (iNowProcess < OpiProcess)
            {
                OpiNowProcess = OpiNowProcess + 0.01f;
            }
        }

        
    }
}
