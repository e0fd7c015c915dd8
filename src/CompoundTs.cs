/*
 * Plays the success stage of a compound. On enable it writes the final star count, starnum plus
 * valueGoNum, onto the small card. The first Update shows the success label, plays the star
 * animation for that count and, after 0.5 s per star beyond the first, shows compound_db and plays
 * its own animation. isEndAnima turns true 3 s after enabling, and TsOver closes the screen
 * through CompoundManage.
 */
using UnityEngine;
namespace AssemblyCSharp
{
    public class CompoundTs : BasicProcess
    {
        #region public GameObject
        public GameObject star;
        public GameObject Label_sxcg;
        public GameObject compound_db;
        #endregion

        #region public bool
        public bool star_isback;
        public bool label_isback;
        
        #endregion
        
        #region public int
        public int stargonum;
        #endregion

        public bool isEndAnima;
        void Start()
        {

        }

        private void OnEnable()
        {
            base.Invoke("OverStatus",3);
            isEndAnima = false;
            star_isback = true;
            label_isback = true;
            stargonum = transform.parent.GetComponent<CompoundManage>().starnum + transform.parent.GetComponent<CompoundManage>().valueGoNum;
            gameObject.transform.parent.GetComponent<CompoundManage>().UpDataCardStar(stargonum + "");
        }

        public void OverStatus()
        {
            isEndAnima = true;
        }

        public void TsOver()
        {
            compound_db.SetActive(false);
            Label_sxcg.SetActive(false);
            transform.parent.GetComponent<CompoundManage>().CompoundOver();
        }



        public void MyAnimGo()
        {
            compound_db.SetActive(true);
            gameObject.animation.Play();
        }
        void Update()
        {
           
            if (label_isback)
            {
                label_isback = false;//图片变化完成 开始动画播放
                Label_sxcg.SetActive(true);


                
            }
            if (star_isback)
            {
                star_isback = false;
                // Clip names count from stargo0; a total of 4 stars plays stargo3 and waits 1.5 s.
                star.animation.Play("stargo" + (stargonum - 1));
                Invoke("MyAnimGo", 0.5f * (stargonum - 1));
             
            }
        }
    }
}
