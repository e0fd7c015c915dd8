/*
 * Tab-like button that drives the friend-list view through its state number and also records the
 * result of a server request. A click at state 2 or below swaps the configured active and inactive
 * objects. At state 2 it also moves this button to state 3, gives it its clicked sprite and text,
 * turns off its scale effect and resets each button in renewButton to state 2 with that button's
 * own sprite and text. OnEnable reapplies the clicked look when bt_state is 3, and OnDisable
 * restores the saved look.
 */
using System;
using UnityEngine;

namespace AssemblyCSharp
{
	public class FriendListRequest : SendServerEventProcess
	{
		public string key = string.Empty;
		private string oldSprite = string.Empty;
		private string oldText = string.Empty;
		private bool finish;

		public FriendListRequest ()
		{
		}

	    void OnEnable()
		{
			// State is reloaded from bt_state on every enable, so a state set by a click does not
			// survive disabling and re-enabling.
			state = bt_state;
			if(state == 3)
			{
				if(renewSprite!= null && renewSprite.Length != 0)
				{
					oldSprite = gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName;
					gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName = clickSprite;
				}
				if(renewText != null && renewText.Length != 0)
				{
					string temp = clickText;
					gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = temp;
					oldText = temp;
					gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = clickText;
				}
                UIButtonScale btn = this.gameObject.GetComponent<UIButtonScale>();
                if (btn != null)
                {
                    btn.enabled = true;
                }
			}
		}
		void OnDisable()
		{
			// The saved sprite and text are restored only if something was saved; an empty string
			// means no change was recorded.
			if(renewSprite != null && oldSprite != string.Empty)
			{
				gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName = oldSprite;
			}
			if(renewText != null && oldText !=string.Empty)
			{
				gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = oldText;
			}
            UIButtonScale btn = this.gameObject.GetComponent<UIButtonScale>();
            if (btn != null)
            {
                btn.enabled = true;
            }
		}

		public override void dosthActive ()
		{
			setActiveObj ();
		}
		public override void MyOnClick()
		{
			// Buttons at state 3 or above ignore clicks, so the selected tab does not react to
			// repeat presses.
			if (state <= 2)
			{
				setUnActiveObj();
				setActiveObj();
				if (state == 2)
				{
					state = 3;
					if (this.renewSprite != null && this.renewSprite.Length != 0)
					{
						this.oldSprite = this.gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName;
						this.gameObject.transform.FindChild("Background").GetComponent<UISprite>().spriteName = this.clickSprite;
					}
					if (renewText != null && renewText.Length != 0) 
					{
						this.oldText = this.gameObject.transform.FindChild("Label").GetComponent<UILabel>().text;
						this.gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = this.clickText;
					}
                    UIButtonScale btn = this.gameObject.GetComponent<UIButtonScale>();
                    if (btn != null)
                    {
                        // The selected button loses its press scaling, and the reset buttons below
                        // get theirs back.
                        btn.enabled = false;
                    }

					if(renewButton != null){
						if(renewSprite != null || renewText != null)
						{
							// renewButton[i] takes renewSprite[i] and renewText[i]; a shorter array
							// skips the missing entries.
							for(int i = 0;i < renewButton.Length;i++)
							{
								if(renewSprite != null && renewSprite.Length > i)
								{
									renewButton[i].transform.FindChild("Background").GetComponent<UISprite>().spriteName = renewSprite[i];
								}
								if(renewText != null && renewText.Length > i)
								{
									renewButton[i].transform.FindChild("Label").GetComponent<UILabel>().text = renewText[i];
								}
								renewButton[i].GetComponent<MyButtonBasicProcess>().state = 2; //设置button的state为2，可点击状态
                                UIButtonScale renewBtn = renewButton[i].gameObject.GetComponent<UIButtonScale>();
                                if (renewBtn != null)
                                {
                                    renewBtn.enabled = true;
                                }
							}
						}
					}
				}
			}
		}

		public override  void dealIOData(ButtonPara buttonPara, IOData iodata)
		{
            ServerLogicReturn sr = (ServerLogicReturn)iodata.getO();
			if(sr.getsResult().Equals("success"))
			{
				// Only success sets finish; a failure just logs.
				finish = true;
			}
			else
			{
				Debug.LogError("fight no");
			}
		}		
		public override IOData getIOData ()
		{
            return new IOData(50, key, null) { sourceType = IOSourcetype.sourceType_NET, dataType = IODataType.dataType_Logic };
		}
	}
}
