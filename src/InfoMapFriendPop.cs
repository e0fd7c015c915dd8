/*
 * Popup showing one friend's map info: name, level, ladder floor, campaign progress, a head
 * picture and card slots. OnEnable subscribes to QQDLThread.downAllOverDele, copies six values out
 * of buttonPara and draws at once. When the delegate fires, SpriteFresh only raises a flag that
 * Update consumes to redraw. dosthbeforeexit unsubscribes and destroys tj, so each OnEnable needs
 * a matching dosthbeforeexit, or a second enable adds a second subscription.
 */
using UnityEngine;
using System;

namespace AssemblyCSharp
{
  public class InfoMapFriendPop:FunctionBasic
  {
    public string friendKey = string.Empty;
    private GameObject tj;
    private UITexture tr2d;
    private bool needFresh = false;
    private string OpsName = string.Empty;
    private string OpsSmallSessionID = string.Empty;
    private string OpsCardInfo = string.Empty;
    private string OpsSubno = string.Empty;
    private string OpiLv = string.Empty;
    private string OpiRound = string.Empty;

    public InfoMapFriendPop()
    {
      
    }

    public new void Start()
    {
      base.Start();
    }

    public void OnEnable()
    {
      QQDLThread.downAllOverDele += new DownAllOverDele(this.SpriteFresh);
      // Concatenating with "" turns a missing parameter into an empty string, so these fields are
      // never null after OnEnable.
      OpsName = this.buttonPara.getPara("OpsName") + "";
      OpsSmallSessionID = this.buttonPara.getPara("OpsSmallSessionID") + "";
      OpsCardInfo = this.buttonPara.getPara("OpsCardInfo") + "";
      OpsSubno = this.buttonPara.getPara("OpsSubno") + "";
      OpiLv = this.buttonPara.getPara("OpiLv") + "";
      OpiRound = this.buttonPara.getPara("OpiRound") + "";
      rePaint();
    }

    public void SpriteFresh()
    {
      // No drawing happens here; Update does it on its next frame, so any number of raises between
      // two frames cause one redraw.
      this.needFresh = true;
    }

    public override void dosthbeforeexit()
    {
      // A fresh delegate instance still removes the earlier subscription, because delegate
      // equality compares target and method.
      QQDLThread.downAllOverDele -= new DownAllOverDele(this.SpriteFresh);
      base.dosthbeforeexit();
      if (tj != null)
      {
        MonoBehaviour.Destroy(tj);
        tj = null;
      }
    }

    public void rePaint()
    {
      DrawLabel();
    }

    public void Update()
    {
      if(needFresh)
      {
        needFresh = false;
        DrawLabel();
      }
    }
		
    public void DrawLabel()
    {
      this.gameObject.transform.FindChild("Label_name").GetComponent<UILabel>().text = OpsName;
      // A null bean, for an unknown session ID, makes Label_2 show only its prefix.
      Bean bean = BeanManager.getManagerInstance("SmallSessionManager").getBeanWithOutNet(OpsSmallSessionID);
      if (OpiLv != null)
      {
        this.gameObject.transform.FindChild("Label_lv").GetComponent<UILabel>().text = "玩家等级：" + OpiLv;
      }
      this.gameObject.transform.FindChild("Label_1").GetComponent<UILabel>().text = "天梯层数：" + OpiRound;
      if (bean != null)
      {
        this.gameObject.transform.FindChild("Label_2").GetComponent<UILabel>().text = "征战进度：" + ((SmallSessionBean)bean).OpsName;
      }
      else
      {
        this.gameObject.transform.FindChild("Label_2").GetComponent<UILabel>().text = "征战进度:";
      }

      // The template is instantiated only to borrow its SpriteRenderer sprite as the fallback
      // head, and is destroyed after whichever branch runs.
      GameObject tmpGameObject = (GameObject)MonoBehaviour.Instantiate(ResOldBeanBasic.getAsset("ui_res/ui/oldQQHead"));
      Texture2D tx = new Texture2D(100, 100);
      // The head bytes come from GlobalGame.QQSpriteTable under OpsSubno; a missing entry, an
      // image that fails to load, one 8 pixels wide or one with a zero side all get the template
      // sprite.
      if (GlobalGame.QQSpriteTable.ContainsKey(OpsSubno))
      {
        byte[] bytes = (byte[])GlobalGame.QQSpriteTable[OpsSubno];
        if (tx.LoadImage(bytes))
        {
          if (tx.width != 8 && tx.width != 0 && tx.height != 0)
          {
            Sprite tmpSprite = Sprite.Create(tx, new Rect(0, 0, tx.width, tx.height), new Vector2(0.5f, 0.5f));
            float targetPanelSize_x = 100;
            float targetPanelSize_y = 100;
            float float_pictureScale = 1f;
            // Each axis scale is 100 divided by the texture side, times 100, so a 200 by 100 image
            // gives (50, 100, 1).
            this.gameObject.transform.FindChild("Sprite (frame_light1)").localScale = new Vector3(targetPanelSize_x / tx.width * 100, targetPanelSize_y / tx.height * 100, float_pictureScale);
            this.gameObject.transform.FindChild("Sprite (frame_light1)").GetComponent<SpriteRenderer>().sprite = tmpSprite;
          }
          else
          {
            this.gameObject.transform.FindChild("Sprite (frame_light1)").GetComponent<SpriteRenderer>().sprite = tmpGameObject.GetComponent<SpriteRenderer>().sprite;
          }
        }
        else
        {
          this.gameObject.transform.FindChild("Sprite (frame_light1)").GetComponent<SpriteRenderer>().sprite = tmpGameObject.GetComponent<SpriteRenderer>().sprite;
        }
      }
      else
      {
        this.gameObject.transform.FindChild("Sprite (frame_light1)").GetComponent<SpriteRenderer>().sprite = tmpGameObject.GetComponent<SpriteRenderer>().sprite;
      }
      MonoBehaviour.Destroy(tmpGameObject);
      if (!string.IsNullOrEmpty(OpsCardInfo))
      {
        this.gameObject.transform.FindChild("card_boss").gameObject.SetActive(true);
        // Each '&'-separated entry is "level,cardSysID", and slot numbers follow the entry's
        // position, so "5,1001&&7,1002" fills mykp1 and mykp3 and leaves mykp2 untouched.
        string[] cards = OpsCardInfo.Split('&');
        for (int j=0;j<cards.Length;j++)
        {
          if(StringDeal.isNull(cards[j])){
            continue;
          }
          string[] oneCardInfo = cards[j].Split(',');
          this.gameObject.transform.FindChild("card_boss").FindChild("mykp" + (j + 1)).GetComponent<AutoAddCardPrefab>().sCardSysID = oneCardInfo[1];
          Bean cardSysBean = BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(oneCardInfo[1]);
          // A null bean, for an unknown card ID, leaves the name label empty.
          this.gameObject.transform.FindChild("card_boss").FindChild("mykp" + (j + 1)).FindChild("l_name").GetComponent<UILabel>().text = cardSysBean != null ? ((CardSysBean)cardSysBean).OpsCardName : string.Empty;
          this.gameObject.transform.FindChild("card_boss").FindChild("mykp" + (j + 1)).FindChild("l_Lv").GetComponent<UILabel>().text = "Lv:" + oneCardInfo[0];
        }
      }
    }

    /// <summary>
    /// Returns "0" for a null bean, otherwise casts it to CardBean and hands it to CardSysBasic.
    /// </summary>
    public string getCardSprite(Bean cardBean)
    {
      if (cardBean == null)
      {
        return "0";
      }

      return CardSysBasic.getInstance().getCardSprite((CardBean)cardBean);
    }

  }
}
