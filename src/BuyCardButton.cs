/*
 * Shake-to-draw button on the card draw page. OnEnable clears the outgoing parameter arrays and
 * reads a preset card from the button parameters. A click, or a shake callback registered by
 * ChouCardAnim, copies every button parameter into key and value arrays and hands them, with the
 * card ID and draw type, to the parent's ChouCardAnim to play the opening animation. The parent
 * ShakePage's isShaking flag makes further clicks return early once it is set. A successful server
 * reply stores its resultinfo as the card ID, and dosthActive repeats the same handoff.
 */
using UnityEngine;
using System.Collections;

namespace AssemblyCSharp
{
	public class BuyCardButton:SendServerEventProcess
	{
		private string sLogicName = "ShopLogic|shopping";

		private string sGetCard = string.Empty;
		public BuyCardButton ()
		{
		}

		void Start(){
			base.Start();

		}

		void OnEnable(){
			sParaKey=null;
			ParaValue=null;
			// Concatenating with an empty string turns a missing parameter into an empty string
			// rather than null, so StringDeal.isNull decides whether a card is ready.
			sGetCard = buttonPara.getPara("sGetCard") + "";
		}

		public override void MyOnClick ()
		{
			// With no card ID there is nothing to reveal, so the click is ignored before the shake
			// flag is touched.
			if(StringDeal.isNull(sGetCard)){
				return;
			}
			if(gameObject.transform.parent.GetComponent<ShakePage>().isShaking){
				return;	
			}
			gameObject.transform.parent.GetComponent<ShakePage>().isShaking = true;
			base.MyOnClick ();
			shakedo(null);
		}

		public void shakedo(ShakePage shakePage){
			if(!StringDeal.isNull(sGetCard)){
				Hashtable table = buttonPara.getParaTable();
				// Arrays are sized to the parameter count and filled in the Hashtable's
				// enumeration order, so keys and values stay paired by index, but their order is
				// not fixed.
				int iPara = table.Count;
				sParaKey = new string[iPara];
				ParaValue = new string[iPara];
				IEnumerator tmpIDE = table.Keys.GetEnumerator();
				int i = 0;
				while(tmpIDE.MoveNext()){
					string sKey = tmpIDE.Current + "";
					string sValue = table[sKey] + "";
					sParaKey[i] = sKey;
					ParaValue[i] = sValue;
					i++;
				}
				gameObject.transform.parent.GetComponent<ChouCardAnim>().sParaKey = sParaKey;
				gameObject.transform.parent.GetComponent<ChouCardAnim>().ParaValue = ParaValue;
				gameObject.transform.parent.GetComponent<ChouCardAnim>().CardID = sGetCard;
				gameObject.transform.parent.GetComponent<ChouCardAnim>().Type = buttonPara.getPara ("sBuyCardType") + "";
				gameObject.transform.parent.GetComponent<ChouCardAnim>().AnimGo();
			}
		}
		
		public override IOData getIOData ()
		{
			IOData tmpIOData = new IOData(50, sLogicName, null);
			tmpIOData.sourceType = IOSourcetype.sourceType_NET;
			tmpIOData.dataType = IODataType.dataType_Logic;
			return tmpIOData;
		}
		public override void dealIOData (ButtonPara buttonPara, IOData iodata)
		{
			IOData tmp=iodata as IOData;
			ServerLogicReturn returnBean = (ServerLogicReturn) tmp.getO();
			if(returnBean!=null)
			{
				if("success".Equals(returnBean.getsResult()))
				{
					// The drawn card ID is read from the reply's own button parameters, not from
					// this component's buttonPara.
					sGetCard = tmp.getbuttonPara().getPara("resultinfo") + "";
				}
			}
		}
		public override void dosthActive ()
		{
			base.dosthActive ();
			// Runs only after a reply has supplied a card; otherwise the base behaviour alone
			// applies.
			if(!StringDeal.isNull(sGetCard)){
				Hashtable table = buttonPara.getParaTable();
				int iPara = table.Count;
				sParaKey = new string[iPara];
				ParaValue = new string[iPara];
				IEnumerator tmpIDE = table.Keys.GetEnumerator();
				int i = 0;
				while(tmpIDE.MoveNext()){
					string sKey = tmpIDE.Current + "";
					string sValue = table[sKey] + "";
					sParaKey[i] = sKey;
					ParaValue[i] = sValue;
					i++;
				}
				gameObject.transform.parent.GetComponent<ChouCardAnim>().sParaKey = sParaKey;
				gameObject.transform.parent.GetComponent<ChouCardAnim>().ParaValue = ParaValue;
				gameObject.transform.parent.GetComponent<ChouCardAnim>().CardID = sGetCard;
				gameObject.transform.parent.GetComponent<ChouCardAnim>().Type = buttonPara.getPara ("sBuyCardType") + "";
				gameObject.transform.parent.GetComponent<ChouCardAnim>().AnimGo();
			}
		}
	}
	
}
