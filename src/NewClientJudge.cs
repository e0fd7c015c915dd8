/*
 * On Start, compares GlobalGame.ClientVersion with OpsClientVersion from the "basicconf" config
 * record. If the first or second dot-separated part differs, the panel is moved and cancel is
 * hidden, so the update can't be dismissed. If only later parts differ, cancel is shown. Equal
 * versions change nothing. A click opens GlobalGame.sGameDownloadurl.
 */
using System;
using System.IO;
using UnityEngine;

namespace AssemblyCSharp
{
    public class NewClientJudge: MyButtonBasicProcess
    {
        public static String Path = GlobalGame.persistentDataPath + "/jjsjb2014";

        public GameObject cancel;

        // Use this for initialization
        void Start()
        {
                ConfigureBean jConfig = (ConfigureBean)BeanManager.getManagerInstance("ConfigureManager").getBeanWithOutNet("basicconf");
                String OpsClientVersion = jConfig.OpsClientVersion;

                if (!GlobalGame.ClientVersion.Equals(OpsClientVersion))
                {
                        String[] recordinfoos = OpsClientVersion.Split('.');
                        String[] globalgames = GlobalGame.ClientVersion.Split('.');
                        // For example, "1.2.3" against "1.2.5" shows cancel, while "1.3.0" against
                        // "1.2.5" forces the update. Both versions need at least two dot-separated
                        // parts.
                        if (!recordinfoos[0].Equals(globalgames[0]) || !recordinfoos[1].Equals(globalgames[1]))
                        {
                                //强制更新
                                gameObject.transform.localPosition = new Vector3(0, -41, 0);
                                cancel.SetActive(false);
                        }
                        else
                        {
                                cancel.SetActive(true);
                        }
                }
        }

        void Update()
        {

        }

        public override void MyOnClick()
        {
                Application.OpenURL(GlobalGame.sGameDownloadurl);//系统方法
        }

    }
}
