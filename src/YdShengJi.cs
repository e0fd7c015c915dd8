/*
 * On enable, builds a card list from cards ordered by OpiStar and OpiLevel. Cards whose card
 * system attack type contains score are dropped, and so are cards that checkIsUsing reports. What
 * remains is appended after a CardFightManager list whose first five entries are replaced by the
 * cards in fight slots 1 to 5 of the current user. The first card of the combined list supplies
 * all four parameters. A click only switches the active and inactive objects.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace AssemblyCSharp
{
	public class ydshengji : SendServerEventProcess
	{
		public bool isUsingShow = false;
		public GameObject[] ActiveObj;
		public GameObject[] UnActiveObj;
		public GameObject[] ActiveAnim;
		public GameObject[] UnActiveAnim;
		public GameObject[] UsingActiveObj;
		public GameObject[] UsingUnActiveObj;
		private void Start ()
		{
			base.Start ();
		}
		
		private void OnEnable ()
		{
			addPara ();
		}
		
		private void OnDisable ()
		{
		}
		
		private void Update ()
		{
		}
		
		private void OnClick ()
		{
			setUnActiveObj ();
			setActiveObj ();
		}

		public override string dosthbeforeenter ()
		{
			return string.Empty;
		}
		
		public override void dosthbeforeexit ()
		{
                               
		}
		
		private void addPara ()
		{
			 
			OrderType[] orderTypes = null;
			orderTypes = new OrderType[2];
			
							
			List<Bean> mybeanlist = ((CardManager)BeanManager.getManagerInstance ("CardManager")).getListFromCollection (new string[]{"OpiStar","OpiLevel"}, orderTypes, null);
			
			   List<Bean> mybeanlist1 = new List<Bean>();
				// tempbean and tempBeans below are the same list object as mybeanlist, so their
				// removals change mybeanlist directly.
				List<Bean> tempbean = mybeanlist;
				 
			for (int i = mybeanlist.Count-1; i >=0 ; i--)
			{
								
				CardSysBean cardsysbean = (CardSysBean)BeanManager.getManagerInstance(typeof(CardSysManager)).getBeanWithOutNet(((CardBean)mybeanlist[i]).OpsCardID);
				
				string cardsysAttType = cardsysbean.OpsCardAttType;
				if(cardsysAttType.IndexOf("score")>=0)
				{
					mybeanlist1.Add(tempbean[i]);
					tempbean.RemoveAt(i);
				}
				
			}
			
			List<Bean> beans = BeanManager.getManagerInstance("CardFightManager").getListFromCollection( "OpiLevel", OrderType.Desc, null);
			List<Bean> tempBeans = mybeanlist;
			// Slot keys have the form slot|uid|1, e.g. 1|42|1 for slot 1 of user 42; beans needs
			// at least five entries for these writes.
			for (int i = 0 ; i < 5; i++){
				CardFight cardFight = (CardFight)BeanManager.getManagerInstance("CardFightManager").getBeanWithOutNet(
					(i+1)+"|"+GlobalGame.sUID+"|1");
				Bean card = BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(cardFight.OpsCardId);
				beans[i]=card;
			}
			// Iterating backwards lets RemoveAt drop in-use cards without skipping the next entry.
			for (int i = mybeanlist.Count-1; i >=0 ; i--){
				bool isUsing = CardBasic.getInstance().checkIsUsing((CardBean)mybeanlist[i] );
				if(isUsing){
					tempBeans.RemoveAt(i);
				}
			}
			for (int i = 0 ; i <mybeanlist.Count ;i++){
				beans.Add(mybeanlist[i]);
			}
			mybeanlist.Clear();
			// beans is a separate list, so clearing mybeanlist first does not lose the entries
			// being copied back.
			mybeanlist.AddRange(beans);		
			
			if (mybeanlist == null || mybeanlist.Count <= 0)
				return;
			
	
			

			CardEvent cardevent = base.gameObject.GetComponent<CardEvent>();			
			
			// The loop breaks after its first pass, so only index 0 supplies the parameters.
			for(int i=0;i<mybeanlist.Count;i++)
			{

			    this.sParaKey = new string[] { 
				"sChooseCardID",
                    "sCardUserID",
                    "cardsysID",
                    "xqcardfightID"
                    };
				
				// The key fills both id slots and the card's OpsCardID fills both remaining slots,
				// each looked up again through CardManager.
				this.ParaValue = new string[] { 
				 	mybeanlist[i].getKey(),
					mybeanlist[i].getKey(),
				    ((CardBean)((CardManager)BeanManager.getManagerInstance ("CardManager")).getBeanWithOutNet(mybeanlist[i].getKey())).OpsCardID,
					((CardBean)((CardManager)BeanManager.getManagerInstance ("CardManager")).getBeanWithOutNet(mybeanlist[i].getKey())).OpsCardID
                };
				break;
			}		
			
		}
		public string getCardSprite (Bean cardFightBean1)
		{
			Bean carbean = BeanManager.getManagerInstance ("CardManager").getBeanWithOutNet (cardFightBean1.getKey ());
			
			if (carbean == null)
				return "0";
			
			return CardSysBasic.getInstance ().getCardSprite ((CardBean)carbean);
		}
		
		public string getCardKey (Bean cardFightBean1)
		{
			Bean carbean = BeanManager.getManagerInstance ("CardManager").getBeanWithOutNet (cardFightBean1.getKey ());
			if (carbean == null)
				return "0";
			return ((CardBean)carbean).getKey () + "";
		}
	}
}
