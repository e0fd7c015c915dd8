/*
 * Shows the result screen of a card compound: the card name, old and new stats, the star row, and
 * either a small card or a large card carrying a boss sprite. A caller fills the public fields and
 * calls StartRun, which plays the animation and writes the labels and card at once, then plays a
 * sound at 1.5 s and lights the stars at 2.5 s. CompoundSx and CompoundTs read starnum, valueGoNum
 * and the value fields from this component. Each of them ends by calling CompoundOver, which
 * resets the screen and raises the compoundOver event with this component.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class CompoundManage : MonoBehaviour
    {
 

        #region  public GameObject 
        public GameObject cardmax;      //最大星的卡牌
        public GameObject cardmin;      //最小星的卡牌
        public GameObject cardm;        //为了判断赋值的卡牌
        public GameObject cardmaxanim;  //最大星的动画卡牌
        public GameObject cardminanim;  //最小星的动画卡牌
        public CompoundOver compoundOver; //结束的事件
        public GameObject fy;
        public GameObject fy_old;
        public GameObject gj;
        public GameObject gj_old;
        public GameObject sj;
        public GameObject sj_old;
        public GameObject xz;
        public GameObject xz_old;
        public GameObject star;
        public GameObject label_name;//卡牌名字

        #endregion


        #region public string
        /// <summary>
        /// Card value before the compound, shown with the 万 suffix; CompoundSx parses it and
        /// valueAll as floats.
        /// </summary>
        public string MyValueOld = string.Empty;
        public string valueAll=string.Empty;
        public string att=string.Empty;
        public string dif=string.Empty;
        public string sil=string.Empty;
        public string newatt=string.Empty;
        public string newdif=string.Empty;
        public string newsil=string.Empty;
        #endregion


        #region  public int
       
        public int starnum;   //卡牌的起始星数
        public int valueGoNum;//增星的数目
        public float valueStartNum;//经验播放的起始数值
        public float valueOverNum;//经验播放的结束数值
        public string cardID = string.Empty;//卡牌的cardsyskey
        public string animcardID = string.Empty;//卡牌的cardsyskey
        public int MaxOrMin;//0-小卡牌 1-大卡牌
        #endregion

        public GameObject boss;//boss
        void Start()
        {
            
        }
        
        
       
        public void StartRun()
        {
            animation.Play();
            Invoke("playsound", 1.5f);
            Invoke("drawmystar", 2.5f);
            css();
          

        }


        public void playsound()
        {
            gameObject.GetComponent<UiSoundEffect>().soundgo("composeanim_s", 0);
        }
        /// <summary>
        /// Lights the first starnum sprites, named s1 upward, at full alpha; the row is expected to
        /// hold s1 to s6, the six that CompoundOver clears.
        /// </summary>
        public void drawmystar()
        {
            star.SetActive(true);
            for (int i = 0; i < starnum; i++)
            {
                star.transform.FindChild("s" + (i + 1)).GetComponent<UISprite>().color = new Vector4(1, 1, 1, 1);
            }
        }
        

        /// <summary>
        /// 卡牌
        /// </summary>
        public void drawmycard()
        {

            // cardID must name an existing card definition; its name labels the screen whichever
            // card is shown.
            Bean cardSysBean = BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(cardID);
            label_name.GetComponent<UILabel>().text = ((CardSysBean)cardSysBean).OpsCardName;
           
            // A MaxOrMin other than 0 or 1 shows neither card.
            if (MaxOrMin == 0)
            {
                //最小卡牌
                cardmin.SetActive(true);
                cardmin.GetComponent<AutoAddCardPrefab>().sCardSysID = cardSysBean.getKey() ;
                cardminanim.GetComponent<AutoAddCardPrefab>().sCardSysID = animcardID;
            }
            else if (MaxOrMin == 1)
            {
                //最大卡牌
                cardmax.SetActive(true);
                // The boss prefab and its tk2d sprite share the OpsBossPic name; the prefab sits
                // at z -10 inside cardmax's boss child, which CompoundOver empties.
                boss=(GameObject)(Instantiate(Resources.Load("fight_res/monster/" + ((CardSysBean)cardSysBean).OpsBossPic)));
                boss.name = ((CardSysBean)cardSysBean).OpsBossPic;
                boss.transform.parent = cardmax.transform.FindChild("boss").transform;
                boss.transform.localPosition = new Vector3(0, 0, -10);
                boss.transform.localScale = Vector3.one;
                boss.GetComponent<tk2dSprite>().SetSprite(((CardSysBean)cardSysBean).OpsBossPic);
                cardmaxanim.GetComponent<AutoAddCardPrefab>().sCardSysID = animcardID;
            }
        }
	
        public void labelgo()
        {

            gj_old.GetComponent<UILabel>().text = "[93B4D5]攻击：[ffffff]" + att;
            fy_old.GetComponent<UILabel>().text = "[93B4D5]防御：[ffffff]" + dif;
            xz_old.GetComponent<UILabel>().text = "[93B4D5]血值：[ffffff]" + sil;
            sj_old.GetComponent<UILabel>().text = "[93B4D5]身价：[ffffff]" + MyValueOld + "万";
            gj.GetComponent<UILabel>().text = "[00ff00]" +newatt;
            fy.GetComponent<UILabel>().text = "[00ff00]" +newdif;
            xz.GetComponent<UILabel>().text = "[00ff00]" +newsil;
            sj.GetComponent<UILabel>().text = "[00ff00]" + valueAll + "万";



        }

        /// <summary>
        /// Writes the star count into the card prefab instance placed under cardmin, only while the
        /// small card is shown; CompoundTs calls it with the new total.
        /// </summary>
        public void UpDataCardStar(string star)
        {
            if (cardmin.active)
            {
                cardmin.transform.FindChild("playerimg(Clone)").transform.FindChild("l_xx").GetComponent<UILabel>().text = star;
            }
        }

        public void CompoundOver()
        {
            // Destroy takes effect at the end of the frame, so childCount stays fixed while this
            // loop walks the children.
            for (int i = 0; i < cardmax.transform.FindChild("boss").childCount; i++)
            {
                Destroy(cardmax.transform.FindChild("boss").GetChild(i).gameObject);
            }
            star.SetActive(false);
            for (int j = 0; j < 6; j++)
            {
                star.transform.FindChild("s" + (j + 1)).GetComponent<UISprite>().color = new Vector4(1, 1, 1,0);
            }
            cardmax.SetActive(false);
            cardmin.SetActive(false);
            cardm.SetActive(false);
            // GetComponentsInChildren returns only active panels by default, so this hides the
            // panels still showing.
            UIPanel[] uipels = transform.GetComponentsInChildren<UIPanel>();
            if (uipels != null && uipels.Length > 0)
            {
                for (int i = 0; i < uipels.Length; i++)
                {
                    uipels[i].gameObject.SetActive(false);
                }
            }
            // Hands control back to whoever set compoundOver, which must be assigned before this
            // runs.
            compoundOver(this);
        }

        /// <summary>
        /// Writes the labels before the card; StartRun calls it directly.
        /// </summary>
        public void css()
        {
            labelgo();
		    drawmycard();
        }


    }
}
