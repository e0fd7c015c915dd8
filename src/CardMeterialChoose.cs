/*
 * Totals the money cost and experience yield of the material cards checked in listmaterialchoose,
 * and enables the confirm button only when at least one card counts. dosthbeforeenter loads the
 * card being upgraded from sCardSelfID, and OnEnable greys the button. updateInfo, which
 * CardListShow calls after each draw, recomputes the totals from each tile's Sprite (cs_chark)
 * mark.
 */
using UnityEngine;

namespace AssemblyCSharp
{
public class CardMeterialChoose : FunctionBasic {

		public GameObject listmaterialchoose;

		public static readonly int MAX_CHOOSE_CARD=5;
		public CardBean upCard;
		public string sCardSelfID=string.Empty;

		public void Start () {
			base.Start();

		}
		private void OnEnable(){
			transform.FindChild("btn-qd").FindChild("Background").GetComponent<UISprite>().spriteName="dib_anj_hui";
			transform.FindChild("btn-qd").GetComponent<UIButtonScale>().enabled=false;
		}
		public override string dosthbeforeenter ()
		{
			sCardSelfID=(string)buttonPara.getPara("sCardSelfID");
			if(!StringDeal.isNull(sCardSelfID))
			{
				upCard=(CardBean)BeanManager.getManagerInstance("CardManager").getBeanWithOutNet(sCardSelfID);
			}
			return string.Empty;
		}

		public void updateInfo(){
			int money=0;
			int score=0;

			int childCount=listmaterialchoose.transform.childCount;
			bool isSelect=false;
			BeanManager bm=BeanManager.getManagerInstance("CardManager");
			for(int i=0;i<childCount;i++)
			{

				GameObject itemObj=listmaterialchoose.transform.GetChild(i).gameObject;
				itemObj=itemObj.transform.FindChild("card_item_btn").gameObject;

				//如果被选中的
				if(itemObj.transform.FindChild("Sprite (cs_chark)").gameObject.activeSelf){

					string sCardKey=itemObj.GetComponent<CardItemInfo>().sCardKey;
					Bean child=bm.getBeanWithOutNet(sCardKey);
					if(child==null)
						continue;

					isSelect=true;
					money+=CardBasic.getInstance().getMergeNeedMoney((CardBean)child);
					score+=CardBasic.getInstance().supplyScore((CardBean)child);


				}

			}

			transform.FindChild("Label-money").GetComponent<UILabel>().text="所需金钱:"+money;
			transform.FindChild("Label-score").GetComponent<UILabel>().text="提供经验:"+score;

			// With nothing counted, both totals read 0 and the button stays grey with scaling off.
			if(isSelect){
				transform.FindChild("btn-qd").FindChild("Background").GetComponent<UISprite>().spriteName="dib_anj_fight";
				transform.FindChild("btn-qd").GetComponent<UIButtonScale>().enabled=true;
			}else{
				transform.FindChild("btn-qd").FindChild("Background").GetComponent<UISprite>().spriteName="dib_anj_hui";
				transform.FindChild("btn-qd").GetComponent<UIButtonScale>().enabled=false;
			}
		}
		
	}

}
