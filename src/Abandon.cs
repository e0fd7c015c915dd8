/*
 * Sends the "ShakeLogic|abandon" logic event to the server when the button is clicked, then runs a
 * follow-up animation. A click takes the window lock under that name and, only if the lock is
 * granted, calls sendToServer asynchronously; getIOData gives the request descriptor that the call
 * uses.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class Abandon : SendServerEventProcess
	{
		

		public  GameObject db_bg;

		private string sLogicName = "ShakeLogic|abandon";
		public Abandon()
		{
		}

		// Use this for initialization
		void Start (){
			base.Start ();
		}
		
		
		public override void MyOnClick ()
		{
			// Nothing is sent when LockWindow refuses, so clicks while the window is locked are
			// ignored.
			if(LockWindow(sLogicName))
			{
				SendServerDele dele = new SendServerDele(sendToServer);
				dele.BeginInvoke(null, null);
			}
		}
		
		public override IOData getIOData ()
		{
			return new IOData (50, sLogicName, null){
					sourceType = IOSourcetype.sourceType_NET,
					dataType = IODataType.dataType_Logic
				};
		}
		

		public override void dealIOData (ButtonPara buttonPara, IOData iodata)
		{
		}

		public void BonuceGo()
		{
			setActiveObj();
			setUnActiveObj();
		}

		public override void dosthActive ()
		{

			// Shows the background and bonus button and plays Button-next-1 through Button-next-8,
			// since the loop stops before 9.
			db_bg.SetActive(true);
			GameObject sw = this.gameObject.transform.parent.gameObject;
			sw.transform.FindChild("Button-bonuce").gameObject.SetActive(true);
			for(int i = 1;i< 9;i++)
			{
				sw.transform.FindChild("Button-next-"+i).animation.Play();
			}
			// Runs BonuceGo once after one second.
			Invoke("BonuceGo",1f);

			base.dosthActive ();
		}
	}
}
