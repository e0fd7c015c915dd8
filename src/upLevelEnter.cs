/*
 * On enable, reads iAddScore and copies every button parameter into the key/value arrays. On
 * click, it shows fightWinPage and hides its own parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class upLevelEnter : SendServerEventProcess
	{
		private int iScore;

		public int iAddScore;
		
		public GameObject[] fightWinPage;

		public upLevelEnter()
		{
		}
		
		private void Start()
		{
		}

		private void OnEnable()
		{
			// int.Parse throws if iAddScore is missing or not a whole number, since a missing
			// value becomes an empty string here.
			this.iAddScore = int.Parse(this.buttonPara.getPara("iAddScore") + string.Empty);
			Hashtable paraTable = buttonPara.getParaTable();
			int _count = paraTable.Count;
			this.sParaKey = new string[_count];
			this.ParaValue = new string[_count];
			IEnumerator enumerator = ((IEnumerable)paraTable.Keys).GetEnumerator();
			int _index = 0;
			while (enumerator.MoveNext())
			{
				string sKey = enumerator.Current + string.Empty;
				string sValue = paraTable[sKey] + string.Empty;
				this.sParaKey[_index] = sKey;
				this.ParaValue[_index] = sValue;
				_index++;
			}
		}
		
		public override void MyOnClick()
		{
			// Both branches activate fightWinPage and hide the parent, so iAddScore does not
			// change the result. Activation runs before hiding.
			if (this.iAddScore > 0)
			{
				this.ActiveGameObject = this.fightWinPage;
                this.UnActiveGameObject = new GameObject[] { transform.parent.gameObject };
			}
			else
			{
				this.ActiveGameObject = this.fightWinPage;
				this.UnActiveGameObject = new GameObject[]{
					base.gameObject.transform.parent.gameObject
				};
			}
			this.setActiveObj();
			this.setUnActiveObj();
		}

		public override string dosthbeforeenter()
		{
			return string.Empty;
		}
		
	}
}
