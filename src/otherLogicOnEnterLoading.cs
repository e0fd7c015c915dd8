/*
 * Runs extra work when the loading scene starts, before ScenceManager prepares the next scene's
 * resources. For "regedit" it registers a server callback and sends a login logic request in the
 * background. On a successful reply it records the user id and game status. dosthActive then
 * advances the loading slider and resumes preparation. Any other value resumes preparation
 * immediately.
 */
using System;
using UnityEngine;
using com.ellaro.pokerclub.common;
namespace AssemblyCSharp
{
public class otherLogicOnEnterLoading:SendServerEventProcess
	{
		private string sLogicName=string.Empty;
		ScenceManager scenceManager;
		// Use this for initialization
		 void Start () {
			base.Start();
			this.LoadingSlider=GameObject.Find("Loding").GetComponent<LoadingSlider>();
			this.scenceManager=GameObject.Find("ScenceManager").GetComponent<ScenceManager>();
		}
		private LoadingSlider LoadingSlider;
		public void DoOtherLogic(string str)
		{
			if("regedit".Equals(str))
			{
				// buttonPara and sLogicName are set first because unLockWindow copies buttonPara
				// and getIOData reads sLogicName.
				buttonPara = new ButtonPara();
                buttonPara.setPara("uid", GlobalGame.QQLoginTable["uid"]);
                buttonPara.setPara("sid", GlobalGame.QQLoginTable["sid"]);
				sLogicName="enter|LoginButton";
				unLockWindow (sLogicName);
				SendServerDele d=new SendServerDele(sendToServer);
				// BeginInvoke runs sendToServer asynchronously, so DoOtherLogic returns at once.
				d.BeginInvoke(null,null);
			}
			else
			{
				scenceManager.afterOtherLogicOnEnterLoading();
			}
		}
		public override IOData getIOData()
		{
			IOData iOData = new IOData (50, sLogicName, null);
			iOData.sourceType = IOSourcetype.sourceType_NET;
			iOData.dataType = IODataType.dataType_Logic;
			return iOData;
		}
		public override void dealIOData(ButtonPara buttonPara, IOData iodata)
		{
			IOData resultData = iodata;
			ServerLogicReturn sr= (ServerLogicReturn)resultData.getO ();
			if(sr!=null&&"success".Equals(sr.getsResult()))

			{
				string sUID=(resultData.getbuttonPara().getPara("sUID")+string.Empty);
				setGlobalInfo( sUID);
				// DoLogin returns false if running DosthBeforeLogin for LoginIMP throws, and the
				// status then stays at Login.
				if(DoLogin())
				{
					AfterLogin(null);
				}
				else
				{
					Debug.LogError("Error:login data load fail");
				}
			}
		}
		private bool DoLogin()
		{
			try
			{
				Type t =typeof(LoginIMP);
				T.excuteAllIMPMethod(t, "DosthBeforeLogin", null, null, null);
			}
			catch(Exception e)
			{
				e.ToString();
				return false;
			}
			return true;
		}
		public void AfterLogin(IAsyncResult ar){
			GlobalGame.Game_Status = GlobalGame.Game_Status_Game;
			
		}

		private void setGlobalInfo( string sUID)
		{
			GlobalGame.Game_Status = GlobalGame.Game_Status_Login;
			GlobalGame.sUID =sUID;
		}

		public override void dosthActive ()
		{
			base.dosthActive ();
			// Reached from the base Update after any non-null reply, whether or not the login
			// succeeded.
			this.LoadingSlider.OpiProcess += scenceManager.fStartbit;
			scenceManager.afterOtherLogicOnEnterLoading();
		}
	}
}
