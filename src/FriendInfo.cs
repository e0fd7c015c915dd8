/*
 * When enabled, reads the friend search result from the search manager. If there is one, it builds
 * a temporary card from that result's card ID and card level to compute attack, defence and HP,
 * then sets the tishi child's label to a prompt asking to add that player as a friend.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class FriendInfo : MonoBehaviour
	{
		private int fAtt;
		
		private int fDef;
		
		private int fHP;
		
		public FriendInfo()
		{
		}
		
		private void OnEnable()
		{
			FriendSearchBean friendSearchBean = ((FriendSearchManager)BeanManager.getManagerInstance("FriendSearchManager"))
					.getSerchFriendID();
			if (friendSearchBean != null)
			{
			CardSysBean cardSysBean = (CardSysBean)BeanManager.getManagerInstance("CardSysManager").getBean(friendSearchBean.OpsCardID);
			CardBean cardBean = new CardBean("temp");
			cardBean.OpsCardID = friendSearchBean.OpsCardID;
            cardBean.OpiLevel = friendSearchBean.OpiCardLevel;
            this.fAtt = CardBasic.getInstance().getCardAtt(cardBean);
            this.fDef = CardBasic.getInstance().getCardDef(cardBean);
            this.fHP = CardBasic.getInstance().getCardHP(cardBean);
            
			gameObject.transform.FindChild("tishi").GetComponent<UILabel>().text
				= "添加玩家："+friendSearchBean.opsName+"为好友？";
			}
		}
	}
}
