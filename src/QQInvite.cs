/*
 * A button that shares a game invite through Tencent.AddShare. It uses the invite text from the
 * "basicconf" configuration.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class QQInvite:MyButtonBasicProcess
	{
		public string sInvokeMethodName = string.Empty;

		public QQInvite ()
		{
			
		}
		// Use this for initialization
		void Start ()
		{
			base.Start ();

		}

		// Update is called once per frame
		void Update ()
		{
	
		}

		public override void MyOnClick ()
		{
			setUnActiveObj ();
			setActiveObj ();
			// Reads the text fresh on each click, so configuration changes take effect without a
			// restart.
			string invitewords = ((ConfigureBean)(BeanManager.getManagerInstance ("ConfigureManager").getBeanWithOutNet ("basicconf"))).Opinvitewords;

			//邀请语句
			string para = "title=" + GlobalGame.sGameTitle + "&amp;imageurl=" + GlobalGame.sGameImageurl + "&amp;downloadurl=" + GlobalGame.sGameDownloadurl + "&amp;info=" + invitewords + "&amp;type=onShareSuccess";
			// The first element is null and the second holds the key=value parameter string passed
			// to the Android share call.
			object[] _parm = new object[2]{null,para};
			Tencent.AddShare (_parm);
		}
	}
}
