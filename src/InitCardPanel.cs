/*
 * Shows the combined stats of the player's five fight slots. Each OnEnable calls rePaint, which
 * fetches the slot beans; Caculate then sums HP, defence and per-attribute attack through
 * CardFightBasic, and DrawLabel writes the results to child labels. The fetch must come before the
 * calculation, and the calculation before drawing. drawAtt is a separate helper that formats a
 * single attack value.
 */
using UnityEngine;
namespace AssemblyCSharp
{
	public class InitCardPanel : FunctionBasic
	{
		private Bean[] cardFightBean = new Bean[5];
		private float fAllHp = 0;
		private float fAllDef = 0;

		private float fwindAtt = 0;
		private float ffireAtt = 0;
		private float fwaterAtt = 0;
		private float fdarkAtt = 0;
		private float flandAtt = 0;
		private float flightAtt = 0;
		private string sOldStr = "";

		public InitCardPanel ()
		{
		}
		
		public void Start ()
		{


			base.Start();
		}


		public void OnEnable(){
			rePaint();
		}


		public void rePaint(){
			for(var i = 0;i < cardFightBean.Length;i++){
				// Slot keys have the form "slot|uid|1", with slots numbered from 1; for example,
				// index 2 requests "3|" + GlobalGame.sUID + "|1".
				cardFightBean[i] = BeanManager.getManagerInstance("CardFightManager").getBean((i+1) + "|" + GlobalGame.sUID + "|1");
			}
			Caculate();
			DrawLabel();
		}

		public void DrawLabel(){
			// HP and defence are truncated to whole numbers, so 1234.7 shows as "1234"; attack
			// values are printed as floats.
			gameObject.transform.FindChild("Label-defence").GetComponent<UILabel>().text = "" + (int)fAllDef;
        
			gameObject.transform.FindChild("Label-hp").GetComponent<UILabel>().text = "" + (int)fAllHp;
        
			// The attribute-to-label pairing is fixed: fire, wind, water, dark, light and land go
			// to the qianfeng, zhongchang, houyao, bianfeng, menjiang and houwei labels
			// respectively.
			gameObject.transform.FindChild("Label-attack-qianfeng").GetComponent<UILabel>().text = "" + ffireAtt;
        
			gameObject.transform.FindChild("Label-attack-zhongchang").GetComponent<UILabel>().text = "" + fwindAtt;
        
			gameObject.transform.FindChild("Label-attack-houyao").GetComponent<UILabel>().text = "" + fwaterAtt;
        
			gameObject.transform.FindChild("Label-attack-bianfeng").GetComponent<UILabel>().text = "" + fdarkAtt;
        
			gameObject.transform.FindChild("Label-attack-menjiang").GetComponent<UILabel>().text = "" + flightAtt;
        
			gameObject.transform.FindChild("Label-attack-houwei").GetComponent<UILabel>().text = "" + flandAtt;
		}

		public void drawAtt(float newatt){
			// A zero value is wrapped in NGUI colour markup [ff0000] (red) and any other value in
			// [feef00]; [-] closes the colour.
			if(newatt == 0){
				gameObject.transform.FindChild("Label-attack-dark").GetComponent<UILabel>().text = "攻击力:         [ff0000]" + newatt + "[-]";
			}else{
				gameObject.transform.FindChild("Label-attack-dark").GetComponent<UILabel>().text = "攻击力:         [feef00]" + newatt + "[-]";
			}
		}

		public void Caculate(){
			fAllHp = CardFightBasic.getInstance().getAllCardHp(cardFightBean);
			fAllDef = CardFightBasic.getInstance().getAllCardDef(cardFightBean);

			fwindAtt = CardFightBasic.getInstance().getAttributeAttack(cardFightBean,"wind");
			ffireAtt = CardFightBasic.getInstance().getAttributeAttack(cardFightBean,"fire");
			fwaterAtt = CardFightBasic.getInstance().getAttributeAttack(cardFightBean,"water");
			fdarkAtt = CardFightBasic.getInstance().getAttributeAttack(cardFightBean,"dark");
			flandAtt = CardFightBasic.getInstance().getAttributeAttack(cardFightBean,"land");
			flightAtt = CardFightBasic.getInstance().getAttributeAttack(cardFightBean,"light");
		}
	}
}
