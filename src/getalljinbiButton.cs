/*
 * Turns the "collect all coins" button red and clickable whenever FriendPrizeManager holds any
 * prize, and grey otherwise. It refreshes itself through an update registration made on enter and
 * removed on exit.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
namespace AssemblyCSharp{
public class getalljinbiButton : BasicProcess {
	// Use this for initialization
	void Start () {
		base.Start();
	}
	
	public override string dosthbeforeenter()
	{
		BeanManager.RegistUpdateInfo(typeof(FriendPrizeManager).FullName,new updateInfo(fresh));
		// Calls fresh right away so the button is correct before any update arrives.
		fresh(null);
		return string.Empty;
	}
	void OnEnable(){
		base.OnEnable();
		dosthbeforeenter();
	}
	public override void dosthbeforeexit()
	{
		BeanManager.RemoveUpdateInfo(typeof(FriendPrizeManager).FullName,new updateInfo(fresh));
	}
	public void fresh(System.Object obj)
	{
		List<Bean> _List=BeanManager.getManagerInstance("FriendPrizeManager").getListFromCollection("OpiAddMoney",OrderType.Desc,
		                                                                                            null,null);
		// Any entry at all enables the button; the prize amounts are not checked.
		if(_List.Count>0){
			this.transform.FindChild("Background").GetComponent<UISprite>().spriteName="dib_anj_hong";
			this.gameObject.GetComponent<FriendPrizeGetAll>().canClick=true;
			this.gameObject.GetComponent<FriendPrizeGetAll>().sTips="领取成功";
			UIButtonScale bs=this.gameObject.GetComponent<UIButtonScale>();
			if(bs!=null){
				bs.enabled=true;
			}
		}
		else{
			this.transform.FindChild("Background").GetComponent<UISprite>().spriteName="dib_anj_hui";
			this.gameObject.GetComponent<FriendPrizeGetAll>().canClick=false;
			this.gameObject.GetComponent<FriendPrizeGetAll>().sTips="";
			UIButtonScale bs=this.gameObject.GetComponent<UIButtonScale>();
			if(bs!=null){
				bs.enabled=false;
			}
		}
	}
}
}
