/*
 * Fills the last-login panel's "Button_enter" with the area the player entered last, so one click
 * logs in through the same Areabutton flow as the area list. dosthbeforeenter calls initPanel on
 * each entry to the page. initPanel reads the "LastLoginInfo" bean and resolves its area in
 * AreaBeanManager, and it leaves the button untouched if either lookup fails.
 */
namespace AssemblyCSharp
{
    using System.Net.Sockets;
    using UnityEngine;

    public class InitLastLoginPanel : BasicProcess
    {
        public UIPanel lastLoginPanel;
        public GameObject startanima;

        public override string dosthbeforeenter()
        {
            this.initPanel();
            return string.Empty;
        }

        public void initPanel()
        {
            if (this.lastLoginPanel != null)
            {
                // Read under the fixed key "LastLoginInfo" from the local collection, without a
                // network call.
                Bean bean = BeanManager.getManagerInstance(typeof(LastLoginInfoManager)).getBeanWithOutNet("LastLoginInfo");
                if (bean == null)
                {
                    UnityEngine.Debug.Log("LastLoginInfo null");
                }
                else
                {
                    LastLoginInfo info = (LastLoginInfo) bean;
                    string opsLastLoginArea = info.opsLastLoginArea;
                    Bean lastArea = BeanManager.getManagerInstance(typeof(AreaBeanManager)).getBeanWithOutNet(opsLastLoginArea);
                    if (lastArea == null)
                    {
                        UnityEngine.Debug.Log("LastLoginInfo bean is null=" + opsLastLoginArea);
                    }
                    else
                    {
                        AreaBean areaBean = (AreaBean) lastArea;
                        GameObject enterButton = this.lastLoginPanel.transform.FindChild("Button_enter").gameObject;
                        enterButton.transform.FindChild("Label_name").GetComponent<UILabel>().text = string.Empty + areaBean.opsAreaName + string.Empty;
                        // The number label shows opsAreaInfo from the last-login record, whereas
                        // the area list shows opsAreaID.
                        enterButton.transform.FindChild("Label_number").GetComponent<UILabel>().text = string.Empty + info.opsAreaInfo + string.Empty;
                        // Same request settings that AreaListPage gives each row; the shared
                        // GameObject arrays and panels are not set here, so the button keeps
                        // whatever it already has.
                        enterButton.GetComponent<Areabutton>().sAreaKey = areaBean.getKey();
                        enterButton.GetComponent<Areabutton>().sLogicName = "enter|LoginButton";
                        enterButton.GetComponent<Areabutton>().LoadScenceName = "ui_a";
                        enterButton.GetComponent<Areabutton>().startanima = this.startanima;
                        enterButton.GetComponent<Areabutton>().sParaKey = new string[] { "uid", "sSessionKey", "sUserName" };
                        enterButton.GetComponent<Areabutton>().ParaValue = new string[] { GlobalGame.QQLoginTable["uid"] + string.Empty, GlobalGame.QQLoginTable["sid"] + string.Empty, GlobalGame.QQLoginTable["nickname"] + string.Empty };
                    }
                }
            }
        }

        public void Start()
        {
            base.Start();
        }
    }
}
