/*
 * Writes the user's level to this label whenever UserBeanManager reports an update, and in Start
 * loads the user's avatar into the head sprite. The avatar comes from image bytes cached in
 * QQSpriteTable for the logged-in uid when present. Otherwise it comes from the image URL of that
 * uid's QQFriendManager bean, downloaded with WWW before Start resumes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

namespace AssemblyCSharp
{
    public class initUserLv : BasicProcess,InitPageIMP
    {
        public GameObject head;
        /// <summary>
        /// Returning IEnumerator makes Unity run Start as a coroutine, so the yield on the download
        /// pauses only this method.
        /// </summary>
        public IEnumerator Start()
        {
            Bean mybean = BeanManager.getManagerInstance("QQFriendManager").getBeanWithOutNet((string)(GlobalGame.QQLoginTable["uid"]));

            if (GlobalGame.QQSpriteTable != null && GlobalGame.QQSpriteTable.ContainsKey((string)(GlobalGame.QQLoginTable["uid"])))
            {
                // LoadImage replaces the 50x50 size with the size of the decoded image.
                Texture2D t = new Texture2D(50, 50);
                t.LoadImage((byte[])(GlobalGame.QQSpriteTable[(string)(GlobalGame.QQLoginTable["uid"])]));

                // A texture 8 pixels wide, or one with a zero dimension, is skipped and the head
                // sprite stays as it was.
                if (t.width != 8 && t.width != 0 && t.height != 0)
                {

                    Sprite sp = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));

                    float sx = 88f;
                    float sy = 88f;
                    float sz = 1;

                    // The scale is 88 × 100 / size, so with Sprite.Create's default 100 pixels per
                    // unit the sprite always spans 88 units per side. A 100×100 image gets scale
                    // 88, and a 200×200 one gets 44.
                    head.transform.localScale = new Vector3(sx * (100f / t.width), sy * (100f / t.height), sz);

                    head.transform.GetComponent<SpriteRenderer>().sprite = sp;
                }
            }
            else if (mybean != null)
            {
                QQFriendBean myQQ = (QQFriendBean)mybean;

                string url = myQQ.opsImgUrl;

                // Reached only when no cached bytes exist for the uid; with neither cache nor
                // bean, Start ends without touching the head.
                WWW www = new WWW(url);

                yield return www;

                if (www.texture.width != 8 && www.texture.width != 0 && www.texture.height != 0)
                {

                    Sprite sp = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0.5f, 0.5f));

                    float sx = 88f;
                    float sy = 88f;
                    float sz = 1;

                    head.transform.localScale = new Vector3(sx * (100f / www.texture.width), sy * (100f / www.texture.height), sz);

                    head.transform.GetComponent<SpriteRenderer>().sprite = sp;
                }
            }




        }

        public void OnEnable()
        {
            this.dosthbeforeenter();
        }

        public void OnDisable()
        {
            this.dosthbeforeexit();
        }

        public override string dosthbeforeenter()
        {
            BeanManager.RegistUpdateInfo("AssemblyCSharp.UserBeanManager", new updateInfo(this.initMyInfo));

            return string.Empty;
        }

        public override void dosthbeforeexit()
        {
            BeanManager.RemoveUpdateInfo("AssemblyCSharp.UserBeanManager", new updateInfo(this.initMyInfo));
        }

        public void initMyInfo(object obj)
        {
            // The level label is written first, so it updates even when the card lookups below
            // return early.
            this.gameObject.GetComponent<UILabel>().text = ((UserBean)obj).OpiLevel + string.Empty;

            // These lookups use card fight "1|uid|1" and are skipped when it is not cached; their
            // results are not used.
            CardFight cf = (CardFight)(BeanManager.getManagerInstance("CardFightManager").getBeanWithOutNet("1|" + GlobalGame.sUID + "|1"));
            if (cf == null) return;

            CardBean cb = (CardBean)BeanManager.getManagerInstance("CardManager").getBean(cf.OpsCardId);


            CardSysBean cb2 = (CardSysBean)BeanManager.getManagerInstance("CardSysManager").getBean(cb.OpsCardID);
        }
    }
}
