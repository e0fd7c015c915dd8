/*
 * Fills a panel with the stats, name, avatar, hit count and position of the card belonging to the
 * friend in GlobalGame.fightfriend. Each time the panel is enabled, Caculate builds a temporary
 * CardBean from the friend's card ID and level and derives HP, attack and defence from it.
 * DrawLabel then writes those values and the card-system data into the child labels. Caculate must
 * run first, because DrawLabel reads mybean.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class FriendAddInfo : FunctionBasic 
	{
		private CardBean mybean;
		private float fHp;
		private float fDef;
		private float fAtt;
		private int fLevel;
        private FriendFightBean friend = null;
		
		private string cardname = string.Empty;
		
		private static Dictionary<string,int> ii;
		public FriendAddInfo ()
		{
		}

		public void Start()
		{
			base.Start ();
		}

		public void OnEnable()
		{
			friend = GlobalGame.fightfriend;
            if (friend == null)
            {
                // With no friend set, the labels keep whatever they showed last.
                return;
            }
			rePaint ();
		}
        
		public void rePaint()
		{
			Caculate();

			DrawLabel ();
		}
		
		public void DrawLabel()
		{
			gameObject.transform.FindChild("Label_lv").GetComponent<UILabel>().text="等级："+fLevel;
			gameObject.transform.FindChild("Label-hp").GetComponent<UILabel>().text="血值："+fHp;
			gameObject.transform.FindChild("Label_attack").GetComponent<UILabel>().text="攻击："+fAtt;
			gameObject.transform.FindChild("Label_defense").GetComponent<UILabel>().text="防御："+fDef;
			gameObject.transform.FindChild("Label_name").GetComponent<UILabel>().text=cardname;

			gameObject.transform.FindChild("Label_friendname").GetComponent<UILabel>().text="" +friend.opsName;
			CardSysBean tempCardSys = (CardSysBean)BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(this.mybean.OpsCardID);

			Texture2D t = new Texture2D(100,100);
			if(GlobalGame.QQSpriteTable.ContainsKey(friend.OpsSubno))
			{
				byte[] cache = (byte[])GlobalGame.QQSpriteTable[friend.OpsSubno];
				if (t.LoadImage(cache))
				{
					// If the image fails to load, is 8 pixels wide or has a zero side, the
					// existing sprite stays in place.
					if (t.width != 8 && t.width != 0 && t.height != 0)
					{
						Sprite s = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));

						float scaleWidth = 100f;
						float scaleHeight = 100f;
						float scaleZ = 1f;
						// Scale is inversely proportional to the image size, so every avatar
						// covers the same area: a 50×50 image gets scale 200, 200, 1 and a 200×200
						// image gets 50, 50, 1.
						gameObject.transform.FindChild("panel").FindChild("Sprite (frame_light1)").localScale = new Vector3(scaleWidth * (100f / (float)t.width), scaleHeight * (100f / (float)t.height), scaleZ);
						gameObject.transform.FindChild("panel").FindChild("Sprite (frame_light1)").GetComponent<SpriteRenderer>().sprite = s;

					}
				}
			}

			gameObject.transform.FindChild("Label_price").GetComponent<UILabel>().text="碰撞次数："+CardSysBasic.getInstance().getINum(tempCardSys);

			string tempSLoc = CardSysBasic.getInstance().getCardLoc(tempCardSys);
			string showSLoc = string.Empty;
			// Maps the card's location key to a position label; any other key leaves the label
			// empty.
			switch(tempSLoc)
			{
			case "dark":
				showSLoc = "边锋";
				break;
			case "fire":
				showSLoc = "前锋";
				break;
			case "land":
				showSLoc = "后卫";
				break;
			case "light":
				showSLoc = "门将";
				break;
			case "water":
				showSLoc = "后腰";
				break;
			case "wind":
				showSLoc = "中场";
				break;
			}
			gameObject.transform.FindChild("Label_loc").GetComponent<UILabel>().text="" +showSLoc;
		}
		
		public string getCardSprite(Bean cardBean)
		{
			if(cardBean == null)
			{
				// A null bean yields the sprite name "0" and no lookup is made.
				return "0";
			}
			return CardSysBasic.getInstance().getCardSprite((CardBean)cardBean);
		}
		
		public void Caculate()
		{
			CardSysBean mSys = (CardSysBean)BeanManager.getManagerInstance("CardSysManager").getBeanWithOutNet(friend.OpsCardID);

				// This bean exists only to feed the friend's card ID and level to the CardBasic
				// stat formulas.
				mybean = new CardBean("temp");
				mybean.OpiLevel = friend.OpiCardLevel;
				mybean.OpsCardID = friend.OpsCardID;
			fHp = CardBasic.getInstance().getCardHP(mybean);
			fAtt = CardBasic.getInstance().getCardAtt(mybean);
			fLevel = mybean.OpiLevel;
			fDef = CardBasic.getInstance().getCardDef(mybean);


			cardname = mSys.OpsCardName;
		}
	}
}
