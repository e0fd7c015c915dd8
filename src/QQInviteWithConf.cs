/*
 * A button that shares to a chosen friend. It uses the title, image and download link set in the
 * inspector, or the game-wide defaults.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class QQInviteWithConf:MyButtonBasicProcess
	{
		//分享的标题
		public string title = string.Empty;
		public string imageurl = string.Empty;
		public string downloadurl = string.Empty;
		public string info = string.Empty;//分享描述语
		public string receiver = string.Empty;//好友openId
	
		public QQInviteWithConf ()
		{
			
		}

		// Use this for initialization
		void Start ()
		{
			base.Start ();
			// An empty title brings in the global title, image and download link. The receiver is
			// read from the button parameter sTSub. All four are replaced together, so values set
			// in the inspector are overwritten when the title is left empty.
			if (StringDeal.isNull (title)) {
				title = GlobalGame.sGameTitle;
				imageurl = GlobalGame.sGameImageurl;
				downloadurl = GlobalGame.sGameDownloadurl;
				receiver = buttonPara.getPara ("sTSub") + "";
			}

		}
		// Update is called once per frame
		void Update ()
		{
	
		}

		public override void MyOnClick ()
		{
			setUnActiveObj ();
			//邀请语句
			if (StringDeal.isNull (info)) {
				// An empty description falls back to the configured win text. The text stays in
				// info, so later clicks reuse it without reading the configuration again.
				string showwinwords = ((ConfigureBean)(BeanManager.getManagerInstance ("ConfigureManager").getBeanWithOutNet ("basicconf"))).Opshowwinwords;
				info = showwinwords;
			}
			// The receiver is added on top of the fields that QQInvite sends.
			string para = "title=" + title + "&amp;imageurl=" + imageurl + "&amp;downloadurl=" + downloadurl + "&amp;info=" + info + "&amp;receiver=" + receiver + "";
			object[] _parm = new object[2]{null,para};
			Tencent.AddShare (_parm);
		}
	}
}
