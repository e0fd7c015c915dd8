/*
 * Toggle-style button built on MyButtonBasicProcess. A click hides and shows the configured
 * objects. Pressed from state 2, the button becomes selected (state 3), and the buttons in
 * renewButton are reset to state 2 with their own sprites and texts. Selecting swaps the
 * Background sprite to clickSprite and the Label text to clickText and disables UIButtonScale;
 * OnDisable restores them. If sCapacityInfo is set, clicks go to the Capacity component instead.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// 通用按钮（点击后寻找点击物体父级的子物体，数组中的对象显示，点击的隐藏，$父类节点下的共性物体只有两种状态）
    /// </summary>
    public class examplebutton:MyButtonBasicProcess {

        /// <summary>
        /// The name of the o back sprite.
        /// </summary>
        private string oldSprite = string.Empty;
        /// <summary>
        /// The name of the o text.
        /// </summary>
        private string oldText = string.Empty;

        /// <summary>
        /// The capacity information.
        /// </summary>
        public string sCapacityInfo = string.Empty;

    	// Use this for initialization
    	void Start () {
            base.Start();
        }

        /// <summary>
        /// The state is reloaded from bt_state on every enable, so a selection made by clicking
        /// does not survive a disable and re-enable unless bt_state is 3.
        /// </summary>
        void OnEnable()
        {
            //初始化按钮状态
            state = bt_state;
            if (state==3)
            {
                // renewSprite only decides whether a swap happens; the sprite actually written is
                // clickSprite.
                if (renewSprite != null && renewSprite.Length != 0)
                {
                    // The previous sprite name is saved so that OnDisable can put it back.
                    oldSprite = this.gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName;
                    this.gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName = clickSprite .Trim();
                }
                
                if (renewText != null && renewText.Length != 0)
                {
                    oldText = this.gameObject.transform.FindChild("Label").GetComponent<UILabel>().text;
                    this.gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = clickText;
                }
                // With scaling turned off, the selected button no longer scales on hover or press.
                UIButtonScale buttonScale = this.gameObject.GetComponent<UIButtonScale>();
                if (buttonScale!=null)
                {
                    buttonScale.enabled=false;
                }
            }

        }

        void OnDisable()
        {
            // Restores only when a value was saved. A button that was never selected keeps its
            // current sprite and text.
            if (renewSprite != null && oldSprite != string.Empty)
            {
                this.gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName =oldSprite ;
            }
            if (renewText != null && oldText != string.Empty)
            {
                this.gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = oldText;
            }
            // Scaling is re-enabled even if this button was never selected.
            UIButtonScale buttonScale = this.gameObject.GetComponent<UIButtonScale>();
            if (buttonScale != null)
            {
                buttonScale.enabled = true;
            }
        }

    	// Update is called once per frame
    	void Update () {
    		
    	}

        public void OnClick()
        {
            // With sCapacityInfo set, the click only reports this button's name and that info to
            // Capacity on ProcessManager and skips all state handling.
            if (!StringDeal.isNull(sCapacityInfo))
            {
                this.ProcessManager.gameObject.GetComponent<Capacity>().GetCapacityName(this.gameObject.transform.name, sCapacityInfo);
                return;
            }

            // Any state up to 2 toggles the objects, so state 0 toggles them without any renew
            // handling, while state 3 leaves them alone.
            if(state <= 2)
            {
                setUnActiveObj();
                setActiveObj();					
            }
            if(state == 2)//说明在显示状态点击可以设置按钮renewButton的状态
            {
                // Once the state is 3, a repeat click matches no branch and changes nothing.
                state =3;

                if(renewSprite!= null && renewSprite.Length!= 0)
                {
                    // The old look is saved the same way as in OnEnable, so OnDisable can undo a
                    // selection made by a click.
                    oldSprite = this.gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName;
                    this.gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName = clickSprite.Trim();
                }
                
                if(renewText!= null && renewText.Length!= 0)
                {
                    oldText = this.gameObject.transform.FindChild("Label").GetComponent<UILabel>().text;
                    this.gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = clickText;
                }

                UIButtonScale buttonScale = this.gameObject.GetComponent<UIButtonScale>();
                if (buttonScale != null)
                {
                    buttonScale.enabled=false;
                }

                if (renewButton !=null)
                {
                    // When both renewSprite and renewText are null, the other buttons are left
                    // alone and are not even reset to state 2.
                    if(renewSprite != null || renewText !=null)
                    {
                        for(int i = 0; i < renewButton.Length; i++)
                        {
                            // Here renewSprite and renewText share the index i of renewButton; a
                            // shorter array skips the missing entries.
                            if(renewSprite!= null && renewSprite.Length > i)
                            {
                                renewButton[i].transform.FindChild("Background").GetComponent<UISprite>().spriteName = renewSprite[i];
                            }
                            if(renewText!= null && renewText.Length > i && !StringDeal.isNull(renewText[i]))
                            {
                                renewButton[i].transform.FindChild("Label").GetComponent<UILabel>().text =renewText[i];
                            }
                            // Each listed button drops to state 2, so it can be selected next.
                            // Every renewButton entry must carry a MyButtonBasicProcess.
                            renewButton[i].GetComponent<MyButtonBasicProcess>().state =2;

                            UIButtonScale button_Scale = renewButton[i].gameObject.GetComponent<UIButtonScale>();
                            if (button_Scale != null)
                            {
                                button_Scale.enabled = true;
                            }
                        }
                    }
                }
            }
            else if(state ==1 && renewButton != null)//当点击未激活时需要变成激活状态
            {
                // From state 1, the listed buttons get the same reset as above, even when both
                // arrays are null. This button stays in state 1 and keeps its look.
                for(int i = 0; i < renewButton.Length; i++)
                {
                    if(renewSprite!= null && renewSprite.Length >i)
                    {
                        renewButton[i].transform.FindChild("Background").GetComponent<UISprite>().spriteName = renewSprite[i];
                    }
                    if(renewText!= null && renewText.Length > i && !StringDeal.isNull(renewText[i]))
                    {
                        renewButton[i].transform.FindChild("Label").GetComponent<UILabel>().text =renewText[i];
                    }
                    renewButton[i].GetComponent<MyButtonBasicProcess>().state =2;

                    //处理HoverButton、 UIButtonScale兼容
                    UIButtonScale button_Scale = renewButton[i].gameObject.GetComponent<UIButtonScale>();
                    if (button_Scale != null)
                    {
                        button_Scale.enabled =true;
                    }
                }
            }
        }
    }
}
