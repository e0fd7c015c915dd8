/*
 * Button that passes the click on only when the session's OpsSmallSessionID, parsed as an int, is
 * at least 206; otherwise it shows a tip.
 */
using UnityEngine;
namespace AssemblyCSharp{
public class hdssButton : examplebutton {
	// Use this for initialization
	void Start () {
		base.Start();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	 public void OnClick() {
		Bean tm=BeanManager.getManagerInstance("UserSessionManager").getBeanWithOutNet(GlobalGame.sUID);
		// A missing session shows the tip, and a non-numeric ID makes int.Parse throw.
		if(tm!=null&&int.Parse(((UserSession)tm).OpsSmallSessionID)>=206){
			base.OnClick();
		}else{
			GameObject.Find("ScenceMainCamera").GetComponent<Capacity>().GetCapacityName(string.Empty,"通意甲开放");
		}
    }
}

}
