/*
 * Turns the "receive all" button red and clickable or grey and inert. It is red when at least one
 * received gift is still collectable and today's limit has not been reached. It stays current by
 * registering fresh with two bean managers on enter and unregistering on exit.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
namespace AssemblyCSharp{
public class getallButton : BasicProcess {
	// Use this for initialization
	void Start () {
		base.Start();
	}
	
	public override string dosthbeforeenter()
	{
 
		// Registers for updates from both managers, then calls fresh right away so the button is
		// correct without waiting for an update.
		BeanManager.RegistUpdateInfo(typeof(QQFriendSpriteManager).FullName,new updateInfo(fresh));
		BeanManager.RegistUpdateInfo(typeof(FriendGetGiftManager).FullName,new updateInfo(fresh));
		fresh(null);
		return string.Empty;
	}
	void OnEnable(){
		base.OnEnable();
		// Runs the registration again on every enable.
		dosthbeforeenter();
	}
	public override void dosthbeforeexit()
	{
		BeanManager.RemoveUpdateInfo(typeof(QQFriendSpriteManager).FullName,new updateInfo(fresh));
		BeanManager.RemoveUpdateInfo(typeof(FriendGetGiftManager).FullName,new updateInfo(fresh));
	}
	public void fresh(System.Object obj)
	{
		List<Bean> _List=BeanManager.getManagerInstance("QQFriendSpriteManager").getListFromCollection("OpiBeforeDay",OrderType.Desc,null,null);
		// The limit and the count taken are each turned into a string and then parsed back with
		// int.Parse.
		string needgift = (((ConfigureBean)BeanManager.getManagerInstance("ConfigureManager").getBeanWithOutNet("basicconf")).OpiTopGetGift)+(string.Empty);
		// Left as it is until the logged-in player has a count entry; the update comes back then.
		Bean giftTimes = BeanManager.getManagerInstance("FriendGetGiftManager").getBeanWithOutNet(GlobalGame.sUID);
		// fresh ends here and the button is left as it is; the existing comment above says when
		// this changes.
		if(giftTimes==null) return;
		string hasget = (((FriendGetGiftTimes)giftTimes).OpiTimes)+(string.Empty);
		// For example, with a limit of 5 and 3 taken, the gifts are checked; with 5 taken, the
		// button goes grey without checking.
		if(_List.Count>0&&int.Parse(needgift)>int.Parse(hasget))
		{
			bool canget=false;
			for(int i=0;i<_List.Count;i++)
			{
				QQFriendSpriteBean qqsprite = (QQFriendSpriteBean)_List[i];
				Bean her=BeanManager.getManagerInstance("QQFriendManager").getBeanWithOutNet(qqsprite.opsMySub);
				// A gift counts only if it is not yet collected, it is addressed to the logged-in
				// QQ uid, and its sender is a known QQFriendManager entry with a non-empty key.
				if(qqsprite.OpisGet==0&&qqsprite.opsTSub.Equals( (string)GlobalGame.QQLoginTable["uid"])
					&&her!=null&&her.getKey()!=string.Empty)
				{
					canget=true;
					break;
				}
			}
			if(canget)
			{
				// The red sprite, canClick and the scale effect are switched together; each grey
				// branch turns all three off.
				this.transform.FindChild("Background").GetComponent<UISprite>().spriteName="dib_anj_hong";
				this.gameObject.GetComponent<QQFriendRecAll>().canClick=true;
				this.gameObject.GetComponent<QQFriendRecAll>().sTips="领取成功";
            	UIButtonScale bs=this.gameObject.GetComponent<UIButtonScale>();
	           	if(bs!=null){
	              	bs.enabled=true;
	           	}

			}
			else{
				this.transform.FindChild("Background").GetComponent<UISprite>().spriteName="dib_anj_hui";
				this.gameObject.GetComponent<QQFriendRecAll>().canClick=false;
				this.gameObject.GetComponent<QQFriendRecAll>().sTips="";
            	UIButtonScale bs=this.gameObject.GetComponent<UIButtonScale>();
	           	if(bs!=null){
	              	bs.enabled=false;
	           	}
			}
		}
		else{
			this.transform.FindChild("Background").GetComponent<UISprite>().spriteName="dib_anj_hui";
			this.gameObject.GetComponent<QQFriendRecAll>().canClick=false;
			this.gameObject.GetComponent<QQFriendRecAll>().sTips="";
            UIButtonScale bs=this.gameObject.GetComponent<UIButtonScale>();
           	if(bs!=null){
              	bs.enabled=false;
           	}
		}
	}
}
}
