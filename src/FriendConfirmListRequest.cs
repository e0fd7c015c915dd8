/*
 * Tab-style button that fetches the pending friend-request list. Its state field drives the
 * behaviour: states above 2 ignore clicks. A click in state 2 sends FriendLogic|getApplyList,
 * moves this button to state 3 with its clicked sprite, clicked label and scale effect off, and
 * puts every button in renewButton back into state 2 with its own sprite and text. Before each
 * send it empties FriendConfirmManager. OnEnable reloads state from bt_state and applies the
 * clicked look for state 3, and OnDisable restores the saved look.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class FriendConfirmListRequest : SendServerEventProcess
    {
        private bool finish;
        public string key = string.Empty;
        private string oldSprite = string.Empty;
        private string oldText = string.Empty;

        public FriendConfirmListRequest()
        {
        }

        private void OnEnable()
        {
            // state is reset from bt_state on every enable, so changes made by clicks do not
            // survive a disable and enable.
            state = bt_state;
            if (state == 3)
            {
                // The sprite changes only when renewSprite is non-empty, and the label only when
                // renewText is non-empty.
                if (renewSprite != null && renewSprite.Length > 0)
                {
                    oldSprite = gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName;
                    gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName = clickSprite;
                }
                if (renewText != null && renewText.Length > 0)
                {
                    string text = (oldText = clickText);
                    gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = text;
                    gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = clickText;
                }
                UIButtonScale buttonScale = gameObject.GetComponent<UIButtonScale>();
                if (buttonScale != null)
                {
                    buttonScale.enabled = false;
                }
            }
        }

        private void OnDisable()
        {
            // An empty saved value means nothing was replaced, so nothing is restored.
            if (renewSprite != null && oldSprite != string.Empty)
            {
                gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName = oldSprite;
            }
            if (renewText != null && oldText != string.Empty)
            {
                gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = oldText;
            }
            // The scale effect is turned back on whenever the button is disabled, whatever its
            // state.
            UIButtonScale buttonScale = gameObject.GetComponent<UIButtonScale>();
            if (buttonScale != null)
            {
                buttonScale.enabled = true;
            }
        }

        public override void dosthActive()
        {
            setUnActiveObj();
            setActiveObj();
        }

        //发送服务器请求的重载方法
        public override void MyOnClick()
        {
            // State 3, set below after a click, and anything higher return at once, so a selected
            // tab cannot resend.
            if (state > 2)
            {
                return;
            }
            key = "FriendLogic|getApplyList";
            if (LockWindow(key))
            {
                // Every stored request is removed before sending, so the list rebuilt from the
                // reply holds no entries from an earlier fetch.
                BeanManager.getManagerInstance("FriendConfirmManager").removeAll();
                SendServerDele dele = new SendServerDele(sendToServer);
                dele.BeginInvoke(null, null);
                // Only state 2 changes the look. For example, a click in state 1 still sends the
                // request, but state stays 1 and nothing is restyled.
                if (state == 2)
                {
                    state = 3;
                    if (renewSprite != null && renewSprite.Length > 0)
                    {
                        // The current sprite is saved before it is replaced so OnDisable can put
                        // it back.
                        oldSprite = gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName;
                        gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName = clickSprite;
                    }
                    if (renewText != null && renewText.Length > 0)
                    {
                        oldText = gameObject.transform.FindChild("Label").GetComponent<UILabel>().text;
                        gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = clickText;
                    }
                    UIButtonScale buttonScale = gameObject.GetComponent<UIButtonScale>();
                    if (buttonScale != null)
                    {
                        buttonScale.enabled = false;
                    }
                    if (renewButton != null && (renewSprite != null || renewText != null))
                    {
                        // renewButton and renewSprite/renewText are matched by index; a shorter
                        // array skips the missing entries.
                        for (int i = 0; i < renewButton.Length; i++)
                        {
                            if (renewSprite != null && renewSprite.Length > i)
                            {
                                renewButton[i].transform.FindChild("Background").GetComponent<UISprite>().spriteName = renewSprite[i];
                            }
                            if (renewText != null && renewText.Length > i)
                            {
                                renewButton[i].transform.FindChild("Label").GetComponent<UILabel>().text = renewText[i];
                            }
                            // Each renewButton must carry a MyButtonBasicProcess component;
                            // setting its state to 2 makes it clickable again under the rule
                            // above.
                            renewButton[i].GetComponent<MyButtonBasicProcess>().state = 2;
                            UIButtonScale renewButtonScale = renewButton[i].gameObject.GetComponent<UIButtonScale>();
                            if (renewButtonScale != null)
                            {
                                renewButtonScale.enabled = true;
                            }
                        }
                    }
                }
            }
        }

        //服务器传来数据的处理
        public override void dealIOData(ButtonPara buttonPara, IOData iodata)
        {
            ServerLogicReturn serverLogicReturn = (ServerLogicReturn)iodata.getO();
            if (serverLogicReturn.getsResult().Equals("success"))
            {
                // finish is set only on a "success" result.
                finish = true;
            }
            else
            {
                Debug.LogError("confirm list request ");
            }
        }

        //所有的发送sever请求都需要复写的方法
        public override IOData getIOData()
        {
            // Built from the key set in MyOnClick, marked as a network logic request.
            return new IOData(50, key, null)
            {
                sourceType = IOSourcetype.sourceType_NET,
                dataType = IODataType.dataType_Logic
            };
        }
    }
}
