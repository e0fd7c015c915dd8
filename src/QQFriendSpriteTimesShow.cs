/*
 * Shows the label text "remaining/top" for gift counts. "remaining" is OpiTimes of the
 * FriendGetGiftTimes bean for GlobalGame.sUID, and "top" is OpiTopGetGift from the "basicconf"
 * configuration bean. OnEnable registers initMyInfo for FriendGetGiftManager updates and fills the
 * label once, and OnDisable removes the registration.
 */
using UnityEngine;

namespace AssemblyCSharp
{
		public class QQFriendSpriteTimesShow : BasicProcess,InitPageIMP
		{
		
			public GameObject times;
			
			public void Start ()
				{
				}
				
				public void OnEnable ()
				{
						dosthbeforeenter();
						// Read before the null check, so the configuration bean must exist even
						// when the count entry does not.
						string top = "" + ((ConfigureBean)BeanManager.getManagerInstance ("ConfigureManager").getBeanWithOutNet ("basicconf")).OpiTopGetGift;
						// Left unfilled until the logged-in player has a count entry; the update fills it then.
						FriendGetGiftTimes giftTimes = (FriendGetGiftTimes)BeanManager.getManagerInstance ("FriendGetGiftManager").getBeanWithOutNet (GlobalGame.sUID);
						if (giftTimes == null) {
								return;
						}
						string rem = "" + giftTimes.OpiTimes;
						times.GetComponent<UILabel> ().text = "" + rem + "/" + top;
				}
		
				public void OnDisable ()
				{
						dosthbeforeexit();
				}
		
				    public override string dosthbeforeenter()
			    {
			        BeanManager.RegistUpdateInfo("AssemblyCSharp.FriendGetGiftManager", initMyInfo);
			        return string.Empty;
				}
		
				public override void dosthbeforeexit ()
				{
						BeanManager.RemoveUpdateInfo("AssemblyCSharp.FriendGetGiftManager", initMyInfo);
				}
		
		
				/// <summary>
				/// Update callback that ignores its argument and rebuilds the text from the current
				/// beans. A count of 3 with a top of 5 shows "3/5".
				/// </summary>
				public void initMyInfo (object obj)
				{
						string top = "" + ((ConfigureBean)BeanManager.getManagerInstance ("ConfigureManager").getBeanWithOutNet ("basicconf")).OpiTopGetGift;
						string rem = "" + ((FriendGetGiftTimes)BeanManager.getManagerInstance ("FriendGetGiftManager").getBeanWithOutNet (GlobalGame.sUID)).OpiTimes;
						times.GetComponent<UILabel> ().text = "" + rem + "/" + top;
				}
		}
}
