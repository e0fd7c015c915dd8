/*
 * When enabled, loads all cards ordered by OpiStar and OpiLevel and moves those whose card system
 * attack type contains score to the front. It stores the first card's key and merge cost as
 * sChooseCardID and sMoney, and keeps that card as upCard. A click writes upCard's required money
 * and supplied score into labels under material_choose_linshi, changes the btn-qd background
 * sprite and switches objects. getCardSprite and getCardKey look a card up by key and return 0
 * when it is missing.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace AssemblyCSharp
{
	public class ydjingyanka : SendServerEventProcess
	{
		public GameObject material_choose_linshi;
		public bool isUsingShow = false;
		public string sCardSelfID;
		public GameObject[] ActiveObj;
		public GameObject[] UnActiveObj;
		public GameObject[] ActiveAnim;
		public GameObject[] UnActiveAnim;
		public GameObject[] UsingActiveObj;
		public GameObject[] UsingUnActiveObj;
		private string cardid;
		private CardBean upCard;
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
			material_choose_linshi.gameObject.transform.FindChild ("Label-money").GetComponent<UILabel> ().text = "所需金钱:" + CardBasic.getInstance().getMergeNeedMoney(upCard) + "";
			material_choose_linshi.gameObject.transform.FindChild ("Label-score").GetComponent<UILabel> ().text = "提供经验:" + CardBasic.getInstance().supplyScore(upCard) + "";

			material_choose_linshi.gameObject.transform.FindChild ("btn-qd").FindChild ("Background").GetComponent<UISprite> ().spriteName = "dib_anj_fight";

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
			// Two entries, one for each sort field, left at the enum's default value.
			orderTypes = new OrderType[2];
			
							
			List<Bean> mybeanlist = ((CardManager)BeanManager.getManagerInstance ("CardManager")).getListFromCollection (new string[]{"OpiStar","OpiLevel"}, orderTypes, null);
			
			   List<Bean> mybeanlist1 = new List<Bean>();
				// tempbean is the same list object as mybeanlist, so removing from it also removes
				// from mybeanlist.
				List<Bean> tempbean = mybeanlist;
				 
			// Walking backwards keeps RemoveAt from shifting entries that are still to be visited,
			// but it collects score cards in reverse order.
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
			 
			int len=mybeanlist1.Count;
			for(int i=0;i<tempbean.Count;i++)
			{
				mybeanlist1.Add(tempbean[i]);
			}
			mybeanlist.Clear();
			// Reversing the first len entries restores the original order: A, B(score), C,
			// D(score) gives B, D, A, C.
			for(int i=len-1;i>=0;i--)
			{
				mybeanlist.Add(mybeanlist1[i]);
			}
			for(int i=len;i<mybeanlist1.Count;i++)
			{
				mybeanlist.Add(mybeanlist1[i]);
			}
			
			// An empty list returns here and leaves the parameters as they were.
			if (mybeanlist == null || mybeanlist.Count <= 0)
				return;
			CardEvent cardevent = base.gameObject.GetComponent<CardEvent>();			
				
				    int first = 0;
			{
				
				this.sParaKey = new string[] { 
				"sChooseCardID",
				 "sMoney"
                    };
				
				// The value order must match the keys: card key first, then its merge cost as
				// text.
				this.ParaValue = new string[] { 
				 	mybeanlist[first].getKey(),
					CardBasic.getInstance().getMergeNeedMoney((CardBean)mybeanlist[first])+""
                };
				
				upCard = (CardBean)mybeanlist[first];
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
