/*
 * Sets up the reward page. Eight prize slots, Button-next-1 to Button-next-8, are drawn from the
 * player's box records. The Button-bonuce slot and the Label-cardinfo text show the reward from
 * the player's shake record. Start caches the slots and their local positions. dosthbeforeenter
 * uses that cache to reactivate each slot, restore its position with scale 1, hide the db_bg
 * sprite and redraw.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class initBonucePage:BasicProcess
	{
		public List<GameObject> bon ;

		public List<UnityEngine.Vector3> bonvector ;

		public initBonucePage ()
		{
		}

		public void Start ()
		{
			base.Start ();
			// Capacity is 9, but only eight slots are added, at indices 0 to 7 for slot numbers 1
			// to 8.
			bon = new List<GameObject> (9);
			bonvector = new List<UnityEngine.Vector3> (9);
			for (int i=1; i<9; i++) {
				bon.Add (transform.FindChild ("Button-next-"+i).gameObject);
				bonvector.Add (transform.FindChild ("Button-next-"+i).gameObject.transform.localPosition);
			}
			this.initPage ();
		}

		/// <summary>
		/// dosthbeforeenter
		/// </summary>
		public override string dosthbeforeenter ()
		{
			base.dosthbeforeenter ();
			if (bon != null) {
				// Guards against running before Start has filled the lists; slot i maps to index i
				// - 1.
				if (bon.Count >= 8) {
					for (int i=1; i<9; i++) {
						bon [i - 1].SetActive (true);
						transform.FindChild ("Button-next-" + i).localPosition = bonvector [i - 1];
						transform.FindChild ("Button-next-" + i).localScale = Vector3.one;
					}
					gameObject.transform.FindChild ("Sprite (db_bg)").gameObject.SetActive (false);
				}
			}
			this.initPage ();
			return string.Empty;
		}
		
		private void OnEnable () 
		{
			
			// Two copies of the effect are placed at fixed local positions (-180,55) and
			// (150,260), at z = -10 and scale 300, on every enable.
			GameObject fp1 = UnityEngine.Object.Instantiate (Resources.Load ("ui_res/ui/fightUpPage_1"))as GameObject;
			fp1.transform.parent = transform;
			fp1.transform.localPosition = new Vector3(-180,55,-10);
			fp1.transform.localScale = new Vector3(300,300,0);
			
			GameObject fp2 = UnityEngine.Object.Instantiate (Resources.Load ("ui_res/ui/fightUpPage_1"))as GameObject;
			fp2.transform.parent = transform;
			fp2.transform.localPosition = new Vector3(150,260,-10);
			fp2.transform.localScale = new Vector3(300,300,0);

			// The base OnEnable runs only after both effects have been added.
			base.OnEnable ();
		}

		public void initPage(){

			BoxUserBeanBasic m_boxUserBeanBasic = BoxUserBeanBasic.getInstance ();
			BoxUserBeanManager m_BoxUserBeanManager = (BoxUserBeanManager)BeanManager.getManagerInstance (typeof(BoxUserBeanManager));
			for (int i = 1; i < 9; i++) {
				
				// Box records are keyed as the slot number, a pipe, then the player's UID.
				BoxUserBean m_boxUserBean = (BoxUserBean)m_BoxUserBeanManager.getBeanWithOutNet (i+"|"+GlobalGame.sUID);
				
				Transform buttonBonuce = gameObject.transform.FindChild("Button-next-"+i);
				// Each slot's AutoAddCardPrefab gets all three picture names before drawCardObject
				// builds the card from them.
				buttonBonuce.GetComponent<AutoAddCardPrefab>().cardname = m_boxUserBeanBasic.getBouncePicName(m_boxUserBean);
				buttonBonuce.GetComponent<AutoAddCardPrefab>().back = m_boxUserBeanBasic.getBouncePicLocName(m_boxUserBean);
				buttonBonuce.GetComponent<AutoAddCardPrefab>().wbk = m_boxUserBeanBasic.getBouncePicybkName(m_boxUserBean);
				buttonBonuce.GetComponent<AutoAddCardPrefab>().drawCardObject();
			}

			Bean  m_ReceiveBonuceUserBean = (Bean)BeanManager.getManagerInstance(typeof(ShakeBeanManager)).getBeanWithOutNet(GlobalGame.sUID);

			// Without a shake record, the reward slot and label keep whatever they last showed.
			if(m_ReceiveBonuceUserBean != null)
			{
				Transform buttonBonuce = gameObject.transform.FindChild("Button-bonuce");
				// The same picture helpers accept the ShakeBean, so the reward slot is drawn like
				// a box slot.
				buttonBonuce.GetComponent<AutoAddCardPrefab>().cardname = m_boxUserBeanBasic.getBouncePicName((ShakeBean)m_ReceiveBonuceUserBean);
				buttonBonuce.GetComponent<AutoAddCardPrefab>().back = m_boxUserBeanBasic.getBouncePicLocName((ShakeBean)m_ReceiveBonuceUserBean);
				buttonBonuce.GetComponent<AutoAddCardPrefab>().wbk = m_boxUserBeanBasic.getBouncePicybkName((ShakeBean)m_ReceiveBonuceUserBean);
				buttonBonuce.GetComponent<AutoAddCardPrefab>().drawCardObject();

				//显示接收到的奖品内容
				string strname =string.Empty;
				ShakeBean sbean = (ShakeBean)m_ReceiveBonuceUserBean;
				strname = sbean.OpsName;
				gameObject.transform.FindChild ("Label-cardinfo").GetComponent<UILabel>().text = strname;

			}
		}
	}
}
