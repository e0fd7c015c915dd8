/*
 * Animates the value and experience bars after a compound. dosthbeforeenter copies the progress
 * figures from the parent CompoundManage. Each Update frame then advances the experience slider by
 * 1/200 while the value label climbs by StarPriceStep. While stars remain to be gained (num > 0)
 * the bar fills from num1 to full and upnum starts the next star from empty; once num is 0 the bar
 * fills from 0 to num2. The sequence ends by showing card_ts or by calling
 * CompoundManage.CompoundOver, and a click skips straight to that end.
 */
using UnityEngine;
namespace AssemblyCSharp
{
    public class CompoundSx : BasicProcess
    {

        #region public GameObject
        public GameObject spr_sjts;
        public GameObject card_ts;
        public GameObject value;
        public GameObject label_ms;
        public GameObject label_b;
        #endregion




        #region public float
        /// <summary>
        /// Start and end fractions of the bar; num1 is zeroed after the first bar.
        /// </summary>
        public float num1;
        public float num2;
        #endregion

        #region public int
        /// <summary>
        /// Stars still to gain, counted down by upnum.
        /// </summary>
        public int num;
         #endregion



        #region public bool
        public bool isback;
        #endregion



        #region private int
        /// <summary>
        /// Frames elapsed on the current bar.
        /// </summary>
        private int i;
        #endregion
        #region private bool
        private bool label_ms_isback;
        #endregion
        #region private  int
        private int ms_i;
        #endregion
        #region private float
        private float ms_numall;
        #endregion

        #region private bool
        /// <summary>
        /// True once at least one star has been gained; this decides whether the last bar ends on
        /// card_ts or on CompoundOver.
        /// </summary>
        private bool ts_isback;
        #endregion

        #region private float
        /// <summary>
        /// Amount the value label grows each frame.
        /// </summary>
        private float StarPriceStep;
        #endregion


        #region public string
        public string num_sj=string.Empty;
        public string num_sj2=string.Empty;
        public string numall=string.Empty;
        #endregion

        /// <summary>
        /// Frames for a full bar: the slider moves 1/v per frame.
        /// </summary>
        float v = 200f;
        public override string dosthbeforeenter()
        {
            num_sj = transform.parent.GetComponent<CompoundManage>().MyValueOld;
            num_sj2 = transform.parent.GetComponent<CompoundManage>().valueAll;
            num1 = transform.parent.GetComponent<CompoundManage>().valueStartNum;
            num2 = transform.parent.GetComponent<CompoundManage>().valueOverNum;
            num = transform.parent.GetComponent<CompoundManage>().valueGoNum;
            numall = transform.parent.GetComponent<CompoundManage>().valueAll;
            ms_numall = float.Parse(num_sj);
            int allPrice;
            int starnum = this.transform.parent.GetComponent<CompoundManage>().starnum;
            // When stars will be gained, the label aims at StarAllPrice for the starting star
            // count; otherwise it aims at valueAll.
            allPrice = CompoundBasic.getInstance().StarAllPrice(starnum);
            int priceGap;
            if (num > 0)
            {
                priceGap = allPrice - (int)float.Parse(num_sj);
            }
            else
            {

                priceGap = (int)float.Parse(numall) - (int)float.Parse(num_sj);
            }
            

            // Spreads the gap over 200 frames. Example: an old value of 300, valueAll of 500 and
            // num 0 give a gap of 200 and a step of 1 per frame.
            StarPriceStep = priceGap /200f;

          
            return "";
            
        }

        void Start()
        {



        }
        private void OnEnable()
        {
            gameObject.GetComponent<UiSoundEffect>().soundgo("expgo_s",1);
            label_ms_isback = true;
            isback = true;
            base.OnEnable();
        }

        /// <summary>
        /// Called when a bar fills while stars remain. It counts one star, sets the step to the
        /// price for the star count reached so far divided by 200, empties the slider and restarts
        /// the fill.
        /// </summary>
        public void upnum()
        {
            ts_isback = true;
            num--;
            StarPriceStep = CompoundBasic.getInstance().StarAllPrice((this.transform.parent.GetComponent<CompoundManage>().starnum + (this.transform.parent.GetComponent<CompoundManage>().valueGoNum - num))) / 200f;
            value.GetComponent<UISlider>().sliderValue = 0;
            isback = true;
        }
        public void qiehuango()
        {
        }

        /// <summary>
        /// Skips the animation: with no stars left it ends the compound at once, otherwise it jumps
        /// to card_ts as if a star had been gained.
        /// </summary>
        public void OnClick()
        {
            
            if (num == 0)
            {
                gameObject.GetComponent<UiSoundEffect>().SoundStop();
                //最后一颗星
                SxOver();
                gameObject.SetActive(false);
            }
            else
            {
                //等级增加
                gameObject.GetComponent<UiSoundEffect>().SoundStop();
                ts_isback = false;
                spr_sjts.SetActive(false);
                card_ts.SetActive(true);
                gameObject.SetActive(false);

            }
        }

        public void SxOver()
        {
            spr_sjts.SetActive(false);
            transform.parent.GetComponent<CompoundManage>().CompoundOver();

        }
        void Update()
        {
            if (num == 0)
            {//最后一颗星
                if (isback)
                {
                    i++;
                    value.GetComponent<UISlider>().sliderValue = i /v;

                    // The percentage label is written only on even percents.
                    if ((int)(((i / (v))) * 100) % 2 == 0)
                    {
                        label_b.GetComponent<UILabel>().text = (int)((i / (v)) * 100) + "%";
                    }
                    // Ends when i reaches num2 * 200 frames; for example, num2 0.5 ends after 100
                    // frames at 50%.
                    if (i/(num2*v) >= 1)
                    {
                        isback = false;
                        i = 0;
                        gameObject.GetComponent<UiSoundEffect>().SoundStop();
                        if (ts_isback)
                        {
                            ts_isback = false;
                            spr_sjts.SetActive(false);
                            card_ts.SetActive(true);
                            gameObject.SetActive(false);
                        }
                        else
                        {
                            
                            spr_sjts.SetActive(true);
                            // No star was gained, so the hint stays visible for 1.6 s before the
                            // screen closes.
                            Invoke("SxOver", 1.6f);
                        }
                        gameObject.GetComponent<UiSoundEffect>().soundgo("labelgo_s", 0);

                    }
                }
            }
            else//增加星级
            {
                if (isback)
                {
                    i++;
                    value.GetComponent<UISlider>().sliderValue = num1 + (float)i / v;
                    if ((int)(((i / (v)) + num1) * 100) % 2 == 0)
                    {
                        label_b.GetComponent<UILabel>().text = (int)(((i / (v)) + num1) * 100) + "%";
                    }
                    // Starting at num1 0.75, the bar is full after 50 frames.
                    if ((i + num1*v) /(v) >= 1)
                    {
                        // The next star's bar starts from empty.
                        num1 = 0;
                        i = 0;
                        isback = false;
                        upnum();
                    }
                }
            }

            if (label_ms_isback)
            {
                ms_i++;
                ms_numall = ms_numall + StarPriceStep;
                // Clamps at valueAll and stops the label; until then the label is written only
                // when its integer part is even.
                if (ms_numall > float.Parse(numall))
                {
                    ms_numall = float.Parse(numall);
                    label_ms_isback = false;
                }
                if ((int)ms_numall % 2 == 0)
                {
                    label_ms.GetComponent<UILabel>().text = "" + (int)ms_numall + "";
                }
            }

        }
    }
}
