/*
 * Shows a "your ranking rose" panel after a game. When enabled, it plays effects, reads the result
 * from buttonPara and picks the friend just overtaken from a ranked friend list. It then fills two
 * rows, the player's own row first and that friend's row below it. Endless big sessions rank by
 * OpiRound through QQFriendRoundManager, other sessions rank by OpiScore through QQFriendManager,
 * and each later branch repeats the same session test so the bean casts match. The invite button
 * gets the friend's opsFriendSub, and the confirm button gets a copy of the incoming parameters
 * with "up" and "nowuplevel" rewritten.
 */
using System;
using UnityEngine;
using System.Collections;

using LitJson;
using System.Collections.Generic;
using System.IO;
namespace AssemblyCSharp
{
    public class QQFriendUpShow : BasicProcess
    {
        private int index;
        private int loc;
        public GameObject list1;
        public GameObject list2;
        public GameObject list3;
        /// <summary>
        /// Handed to the confirm button as its ActiveGameObject each time the panel is enabled.
        /// </summary>
        public GameObject[] outActiveGameObj;

        //用来存储个人信息
        private string bounds = string.Empty;//本次分数

        //大小场ServerId
        private string sSmallSessionID = string.Empty; //小场次ServerId
        private string sBigSessionID = string.Empty; //大场次ServerId
        private string loopsmnum= string.Empty;

        /// <summary>
        /// Read when the confirm button's parameters are built; its value plus one is passed on as
        /// "nowuplevel".
        /// </summary>
        private int nowuplevel;

        /// <summary>
        /// Plays the "rankingup_s" sound through the UiSoundEffect component, which must sit on the
        /// same GameObject.
        /// </summary>
        void Start()
        {
            this.gameObject.GetComponent<UiSoundEffect>().soundgo("rankingup_s", 0);
        }

        /// <summary>
        /// Spawns a second copy of the fightUpPage_1 effect at another offset; OnEnable schedules
        /// it 0.3 s after the first copy.
        /// </summary>
        public void fightUpPagego()
        {
          GameObject uiroot_par1 = (GameObject)Instantiate(Resources.Load("ui_res/ui/fightUpPage_1"));
          uiroot_par1.transform.parent = transform;
          uiroot_par1.transform.localPosition = new Vector3(150, 260, -10);
          uiroot_par1.transform.localScale = new Vector3(300, 300, 0);
        }

        /// <summary>
        /// Runs on every activation, so each showing adds fresh effect instances as children. The
        /// "up" parameter must parse as an int and fall inside the ranked list, or the parse or the
        /// lookup throws and the rest of the panel stays unfilled.
        /// </summary>
        void OnEnable()
        {
            GameObject uiroot_par1 = (GameObject)Instantiate(Resources.Load("ui_res/ui/fightUpPage_1"));
            uiroot_par1.transform.parent = transform;
            uiroot_par1.transform.localPosition = new Vector3(-180, 55, -10);
            uiroot_par1.transform.localScale = new Vector3(300, 300, 0);

            GameObject uiroot_par2 = (GameObject)Instantiate(Resources.Load("ui_res/ui/fightUpPage_2"));
            uiroot_par2.transform.parent = transform;
            uiroot_par2.transform.localPosition = new Vector3(0, 120, -2);
            uiroot_par2.transform.localScale = new Vector3(500, 500, 0);
            Invoke("fightUpPagego", 0.3f);

            Bean friend = null; //用来存储当前选择的QQ好友信息
            string up = (string)buttonPara.getPara("up");
            // Appending string.Empty turns a missing parameter into an empty string instead of
            // null.
            bounds = buttonPara.getPara("bounds") + string.Empty;
            sSmallSessionID = buttonPara.getPara("sSmallSessionID") + string.Empty;
            sBigSessionID = buttonPara.getPara("sBigSessionID") + string.Empty;
            loopsmnum=buttonPara.getPara("loopsmnum") + string.Empty;

            List<Bean> blist = null;

            // This session test decides the bean type, QQFriendRoundBean for endless big sessions
            // and QQFriendBean otherwise; the casts below rely on the same choice.
            if (UserEndlessSessionBasic.getInstance().isEndLessBigSession(sBigSessionID))
            {
                blist = BeanManager.getManagerInstance("QQFriendRoundManager").getListFromCollection("OpiRound", OrderType.Desc);
            }
            else
            {
                blist = BeanManager.getManagerInstance("QQFriendManager").getListFromCollection("OpiScore", OrderType.Desc);
            }

            int upIndex = int.Parse(up);
            index = Convert.ToInt32((string)buttonPara.getPara("index"));

            // The list is in descending order, so entry upIndex is the friend now directly below
            // the player; for example, up "2" picks the third entry and the rows show ranks 3 and
            // 4.
            friend = blist[upIndex];
            //控制邀请按钮信息
            QQInviteWithConf qint = (QQInviteWithConf)gameObject.transform.FindChild("button_tell").GetComponent(typeof(QQInviteWithConf));
            // The invite button may have no parameter table yet, so one is created before sTSub is
            // set.
            if (qint.buttonPara == null)
            {
                qint.buttonPara = new ButtonPara();
            }
            if (UserEndlessSessionBasic.getInstance().isEndLessBigSession(sBigSessionID))
            {
                qint.buttonPara.setPara("sTSub", ((QQFriendRoundBean)friend).opsFriendSub);
            }else {
                qint.buttonPara.setPara("sTSub", ((QQFriendBean)friend).opsFriendSub);
            }
            //控制确定按钮信息
            ((examplebutton)this.gameObject.transform.FindChild("button_qd").GetComponent(typeof(examplebutton))).ActiveGameObject = this.outActiveGameObj;

            // Copies every parameter except "up" and "nowuplevel" into parallel key and value
            // arrays, then appends those two keys, so each appears exactly once with its new
            // value.
            Hashtable htab = buttonPara.getParaTable();
            int i = htab.Count;
            // Ten spare slots leave room for the two appended keys. With 5 incoming parameters
            // including "up", the arrays get 15 slots: 4 copied pairs, 2 appended, and 9 left
            // null.
            String[] keyarray = new String[i + 10];
            String[] valuearray = new String[i + 10];
            IDictionaryEnumerator enumerator = htab.GetEnumerator();
            int j = 0;
            while (enumerator.MoveNext())
            {
                string fori = enumerator.Key + string.Empty;
                string forv = enumerator.Value + string.Empty;
                if (fori.Equals("up") || fori.Equals("nowuplevel"))
                {
                    continue;
                }
                keyarray[j] = fori;
                valuearray[j] = forv;
                j++;
            }
            keyarray[j] = "up";
            valuearray[j] = up;
            j++;

            keyarray[j] = "nowuplevel";
            valuearray[j] = (nowuplevel + 1)+string.Empty;
            j++;

            ((examplebutton)this.gameObject.transform.FindChild("button_qd").GetComponent(typeof(examplebutton))).sParaKey = keyarray;
            ((examplebutton)this.gameObject.transform.FindChild("button_qd").GetComponent(typeof(examplebutton))).ParaValue = valuearray;
            ((UILabel)this.gameObject.transform.FindChild("l_up").GetComponent(typeof(UILabel))).text = "您的排名上升了";
            // The player's own row takes rank upIndex + 1, and the overtaken friend is drawn one
            // place below at upIndex + 2.
            drawlist(friend, list1, upIndex + 1, true);
            drawlist(friend, list2, upIndex + 2, false);
        }

        //画列表
        private void drawlist(Bean friend, GameObject list, int iOrder, bool isMyself)
        {
            // For the player's own row, the friend argument is replaced by the player's cached
            // bean, looked up by the login uid, and the score comes from this game's result rather
            // than the bean. Other rows show the bean's stored score. The head image and name then
            // come from whichever bean the row ended with.
            list.gameObject.SetActive(true);

            //如果是自己的头像 获得头像 //设置背景颜色//
            if (isMyself)
            {
                //先更新自己从缓存里面取
                if (UserEndlessSessionBasic.getInstance().isEndLessBigSession(sBigSessionID))
                {
                    // In endless sessions the score shown is loopsmnum minus one, so "12" displays
                    // 11; loopsmnum must be numeric or Convert.ToInt32 throws.
                    friend = (QQFriendRoundBean)BeanManager.getManagerInstance("QQFriendRoundManager").getBeanWithOutNet((string)GlobalGame.QQLoginTable["uid"]);
                    ((UILabel)list.transform.FindChild("Label_score").GetComponent(typeof(UILabel))).text = (Convert.ToInt32(loopsmnum) - 1) + string.Empty;
                }
                else
                {
                    // Outside endless sessions the score is this game's bounds string as received.
                    friend = (QQFriendBean)BeanManager.getManagerInstance("QQFriendManager").getBeanWithOutNet((string)GlobalGame.QQLoginTable["uid"]);
                    ((UILabel)list.transform.FindChild("Label_score").GetComponent(typeof(UILabel))).text = bounds;
                }
                ((UISprite)list.transform.FindChild("bg").GetComponent(typeof(UISprite))).spriteName = "dib_huodss_1";
            }else
            {
                if (UserEndlessSessionBasic.getInstance().isEndLessBigSession(sBigSessionID)){
                ((UILabel)list.transform.FindChild("Label_score").GetComponent(typeof(UILabel))).text = ((QQFriendRoundBean)friend).OpiRound.ToString();
                }else
                {
                ((UILabel)list.transform.FindChild("Label_score").GetComponent(typeof(UILabel))).text = ((QQFriendBean)friend).OpiScore.ToString();
                }
            }
            //加载人物头像
            Texture2D t = new Texture2D(100, 100);
            // Avatars are raw image bytes in GlobalGame.QQSpriteTable, keyed by the bean key; with
            // no entry or undecodable bytes, the head keeps its existing sprite.
            if (GlobalGame.QQSpriteTable.ContainsKey(friend.getKey()))
            {
                Byte[] bb = (Byte[])GlobalGame.QQSpriteTable[friend.getKey()];
                if (t.LoadImage(bb))
                {
                    // Textures 8 pixels wide or with a zero dimension are skipped, leaving the
                    // current sprite in place.
                    if (t.width != 8 && t.width != 0 && t.height != 0)
                    {
                        Sprite s = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
                        float tt_x = 72;
                        float tt_y = 72;
                        float tt_z = 1;
                        // Scale is 72 × 100 / size, so with Sprite.Create's default of 100 pixels
                        // per unit the head is always 72 units across: a 200-pixel image gets
                        // scale 36, a 50-pixel one 144.
                        list.transform.FindChild("head").localScale = new Vector3(tt_x * (100.0f / t.width), tt_y * (100.0f / t.height), tt_z);
                        ((SpriteRenderer)list.transform.FindChild("head").GetComponent(typeof(SpriteRenderer))).sprite = s;
                    }
                }
            }
            if (iOrder <= 0)
            {
                iOrder = 1;
            }
            //设置姓名
            if (UserEndlessSessionBasic.getInstance().isEndLessBigSession(sBigSessionID))
            {
                ((UILabel)list.transform.FindChild("Label_name").GetComponent(typeof(UILabel))).text = ((QQFriendRoundBean)friend).opsName;
            }
            else
            {
                ((UILabel)list.transform.FindChild("Label_name").GetComponent(typeof(UILabel))).text = ((QQFriendBean)friend).opsName;
            }
        }



        /// <summary>
        /// Empty per-frame hook; the panel does all its work in OnEnable.
        /// </summary>
        void Update()
        {
        }
    }
}
