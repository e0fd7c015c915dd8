/*
 * A tab-style button that requests the help-fight gift list and switches its own look. A click
 * with state 2 or lower empties the FriendPrizeManager cache and sends getAllHelpFightGiftList.
 * From state 2 the click also moves the button to state 3. It swaps in clickSprite and clickText
 * and turns off its scale effect. Every related button in renewButton is reset to state 2. On a
 * successful reply, Update runs setUnActiveObj and setActiveObj. OnEnable reapplies the selected
 * look when bt_state is 3, and OnDisable puts back the saved originals.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
    public class FriendPrizeListRequest : SendServerEventProcess
    {
        public string key = string.Empty;
        bool finish = false;

        //记忆原始的背景名，与当前替换的背景名，在切换时做判断
        string oldSprite = string.Empty;
        /// <summary>
        /// oldSprite and oldText hold the look replaced at selection; an empty value means there is
        /// nothing to restore.
        /// </summary>
        string oldText = string.Empty;
        /* 接收到从派发按钮激活后，需要做一个转换 */
        void OnEnable()
        {

            // state is reloaded from bt_state on every enable.
            state = bt_state;
           
                if (state == 3)
                {
                    // The swap happens only when renewSprite has entries, and the replaced name is
                    // saved for OnDisable.
                    if (renewSprite != null && renewSprite.Length > 0)
                    {
                        oldSprite = gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName;
                        gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName = clickSprite;
                    }
                    if (renewText != null && renewText.Length > 0)
                    {
                        oldText=gameObject.transform.FindChild("Label").GetComponent<UILabel>().text;
                        gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = clickText;
                    }
                    UIButtonScale bs = gameObject.GetComponent<UIButtonScale>();
                    if (bs != null)
                    {
                        bs.enabled = false;
                    } 
                }
            
           
        }

        void OnDisable()
        {
            // A value is restored only if a swap saved one.
            if (renewSprite != null && oldSprite!=string.Empty)
            {
                gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName = oldSprite;
            }
            if (renewText != null && oldText!=string.Empty)
            {
                gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = oldText;
            }
            // The scale effect is turned back on whatever the state was.
            UIButtonScale bs = gameObject.GetComponent<UIButtonScale>();
            if (bs != null)
            {
                bs.enabled = true;
            } 
            
            
        }

        // Update is called once per frame
        public void Update()
        {
            // finish is set in dealIOData; clearing it here makes the screen switch run once per
            // reply.
            if (finish)
            {
                finish = false;
                setUnActiveObj();
                setActiveObj();
            }

        }


        public override void MyOnClick()
        {
            // State 3 ignores clicks. State 2 sends the request and becomes selected. States 0 and
            // 1 send the request without changing the look.
            if (state <= 2)
            {
                key = "FriendLogic|getAllHelpFightGiftList";
                bool result = this.LockWindow(key);
              
                if (result)
                {
                    // The cache is emptied only once the lock succeeds, so entries from an earlier
                    // fetch do not remain beside the new reply.
                    BeanManager.getManagerInstance("FriendPrizeManager").removeAll();
                    SendServerDele sc = new SendServerDele(sendToServer);
                    sc.BeginInvoke(null, null);

             
                    if(state==2)
                    {
                        state = 3;
                        //替换背景
                        if (renewSprite != null && renewSprite.Length > 0)
                        {
                            oldSprite = gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName;
                            gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName = clickSprite;
                        }
                        //替换文字
                        if (renewText != null && renewText.Length > 0)
                        {
                            oldText = gameObject.transform.FindChild("Label").GetComponent<UILabel>().text;
                            gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = clickText;
                        }
                        UIButtonScale bs = gameObject.GetComponent<UIButtonScale>();
                        if (bs != null)
                        {
                            bs.enabled = false;
                        } 
                        //替换其它关联按钮的背景与文字
                        if (renewButton != null)
                        {
                            if (renewSprite != null || renewText != null)
                            {
                                for (int i = 0; i < renewButton.Length; i++)
                                {
                                    if (renewSprite != null && renewSprite.Length > i)
                                    {
                                        // renewSprite and renewText are read by the same index as
                                        // renewButton; a shorter array skips the missing entries.
                                        renewButton[i].transform.FindChild("Background").GetComponent<UISprite>().spriteName = renewSprite[i];
                                    }
                                    if (renewText != null && renewText.Length > i)
                                    {
                                        renewButton[i].transform.FindChild("Label").GetComponent<UILabel>().text = renewText[i];
                                    }
                                    // Setting each related button to state 2 lets it accept a
                                    // click again, and its scale effect is turned back on.
                                    renewButton[i].GetComponent<MyButtonBasicProcess>().state = 2;
                                    UIButtonScale rbs = renewButton[i].gameObject.GetComponent<UIButtonScale>();
                                    if (rbs != null)
                                    {
                                        rbs.enabled = true;
                                    } 
                                }

                            }
                            
                           
                        }

                    }          
                }



            } 
        }



        public override void dealIOData(ButtonPara buttonPara, IOData iodata)
        {
            ServerLogicReturn rb = (ServerLogicReturn)iodata.getO();
            if (rb.getsResult().Equals("success"))
            {
               finish = true;
            }
            else
            {
                // On failure finish stays false, so the screens are not switched.
                Debug.LogError("confirm list request ");
            }
        }

        public override IOData getIOData()
        {
            IOData iodata = new IOData(50, key, null);
            iodata.sourceType = IOSourcetype.sourceType_NET;
            iodata.dataType = IODataType.dataType_Logic;


            return iodata;
        }
    }
}
