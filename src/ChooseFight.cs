/*
 * Reads a slot order and a card ID from the button parameters in Start; ChooseFightDo looks that
 * card up and, only when it is found, passes it to CardFightBasic.changeCardFight with that order.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class ChooseFight : FunctionBasic
	{
		string sChangeCardOrder = "";
		string sCardID = "";
		public ChooseFight ()
		{
		}

		void Start()
		{
			sChangeCardOrder = buttonPara.getPara("iChangeCardOrder")+"";
			sCardID = buttonPara.getPara("sCardID")+"";
		}

		void Update()
		{

		}

		public void ChooseFightDo()
		{
			Bean card = BeanManager.getManagerInstance("CardManager").getBean(sCardID);
			if(card!=null)
				CardFightBasic.getInstance().changeCardFight((CardBean)card, sChangeCardOrder, 1);
		}
	}
}
