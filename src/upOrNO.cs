/*
 * After a fight, decides whether the player climbed the friend ranking and, if so, shows upObjects
 * with the new and old positions added as parameters. Start copies the parameters and runs the
 * score check for normal big sessions or the round check for endless ones. It then sets the
 * sprites and states of the menu_zr and menu_jh buttons. Both checks share iSiteparakey, the next
 * free slot in the parameter arrays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class upOrNO : MyButtonBasicProcess
	{
		public GameObject[] upObjects;

		private string state = string.Empty;

		private int up;

		private string bounds=string.Empty;
		
		private string loopsmnum=string.Empty;

		private int iSiteparakey;

		public upOrNO()
		{
		}
		
		private void Start()
		{
			base.Start();
			this.state = this.buttonPara.getPara("sState") + string.Empty;
			bounds = buttonPara.getPara("bounds") + string.Empty;
			loopsmnum = buttonPara.getPara("loopsmnum") + string.Empty;
			string sSmallsessionID = buttonPara.getPara("sSmallSessionID") + string.Empty;
			string sBigsessionID = buttonPara.getPara("sBigSessionID") + string.Empty;

			Hashtable paraTable = this.buttonPara.getParaTable();
			int _count = paraTable.Count;
            // Ten spare slots leave room for the up and index pairs appended later; iSiteparakey
            // ends at the first free slot.
            this.sParaKey = new string[_count + 10];
            this.ParaValue = new string[_count + 10];
            IEnumerator enumerator = ((IEnumerable)paraTable.Keys).GetEnumerator();
			while (enumerator.MoveNext())
			{
				string sKey = enumerator.Current + string.Empty;
				string sValue = paraTable[sKey] + string.Empty;
				this.sParaKey[iSiteparakey] = sKey;
				this.ParaValue[iSiteparakey] = sValue;
				iSiteparakey++;
			}

			// In an endless small session, both win and fail are checked. Elsewhere only a win is
			// checked, and other states just apply the current objects.
			if (UserEndlessSessionBasic.getInstance().isEndLessSmallSession(sSmallsessionID))
			{
				if (this.state.Equals("fail") || this.state.Equals("win"))
				{
					if (UserEndlessSessionBasic.getInstance().isEndLessBigSession(sBigsessionID))
					{
						upOrNOEndless();
					}
					else
					{
						upOrNONormal();
					}
					
				}
				else
				{
					this.setUnActiveObj();
					this.setActiveObj();
				}
			}
			else
			{
				if (this.state.Equals("win"))
				{
					if (UserEndlessSessionBasic.getInstance().isEndLessBigSession(sBigsessionID))
					{
						upOrNOEndless();
					}
					else
					{
						upOrNONormal();
					}
					
				}
				else
				{
					this.setUnActiveObj();
					this.setActiveObj();
				}
			}
			GameObject.Find("menu_zr").transform.FindChild("Background")
				.GetComponent<UISprite>().spriteName="tub_qiud";
				GameObject.Find("menu_zr").GetComponent<examplebutton>().bt_state=2;
			GameObject.Find("menu_zr").GetComponent<examplebutton>().state=2;
			GameObject.Find("menu_jh").transform.FindChild("Background")
				.GetComponent<UISprite>().spriteName="tub_sais2";
				GameObject.Find("menu_jh").GetComponent<examplebutton>().bt_state=3;
		}

		public void upOrNONormal()
		{
			Bean qqfriendbase = BeanManager.getManagerInstance("QQFriendManager").getBeanWithOutNet((string)GlobalGame.QQLoginTable["uid"]);
			IList<Bean> list = BeanManager.getManagerInstance("QQFriendManager").getListFromCollection("OpiScore", OrderType.Desc,
					null,null);
			// Friends sorted by OpiScore, highest first; j is the player's index, or -1 if not
			// found.
			int j = -1;
			if (qqfriendbase != null)
			{
				for (int i = 0; i < list.Count; i++)
				{
					if (((QQFriendBean)list[i]).opsFriendSub == ((QQFriendBean)qqfriendbase).opsFriendSub)
					{
						j = i;
						break;
					}
				}
			}
			// Already first (j is 0) or absent: nothing to announce, so the current objects are
			// applied.
			if (j <= 0)
			{
				setUnActiveObj();
                setActiveObj();
			}
			else
			{
				int up = 0;
				// Scans from the bottom for the lowest entry that still beats bounds; up is the
				// position just below it, where the new score would sit. Example: scores 900, 500,
				// 300 (the player, j 2), 100 with bounds 600 give up 1, so j > up and the climb is
				// shown.
				for (int i = list.Count-1;i>=0;i--)
				{
					if (((QQFriendBean)list[i]).OpiScore > Convert.ToInt32(bounds))
					{
						up=i+1;
						break;
					}
				}
				this.up = up;
				if (j > up)
				{
					ActiveGameObject=upObjects;
					sParaKey[iSiteparakey]="up";
					ParaValue[iSiteparakey]=this.up.ToString();
					iSiteparakey++;
					sParaKey[iSiteparakey]="index";
					ParaValue[iSiteparakey]=j.ToString();
					iSiteparakey++;
				}
				setUnActiveObj();
                setActiveObj();
			}
		}
		
		public void upOrNOEndless()
		{
			Bean qqfriendbase = BeanManager.getManagerInstance(typeof(QQFriendRoundManager)).getBeanWithOutNet((string)GlobalGame.QQLoginTable["uid"]);
			IList<Bean> list = BeanManager.getManagerInstance(typeof(QQFriendRoundManager)).getListFromCollection("OpiRound", OrderType.Desc,
					null,null);
			int j = -1;
			if (qqfriendbase != null)
			{
				for (int i = 0; i < list.Count; i++)
				{
					if (((QQFriendRoundBean)list[i]).opsFriendSub == ((QQFriendRoundBean)qqfriendbase).opsFriendSub)
					{
						j = i;
						break;
					}
				}
			}

			if (j <= 0)
			{
				setUnActiveObj();
                setActiveObj();
			}
			else
			{
				int up = 0;
				for (int i = list.Count-1;i>=0;i--)
				{
					// Same as the normal check, but compares OpiRound with loopsmnum minus one,
					// the value fightwinBtn records.
					if (((QQFriendRoundBean)list[i]).OpiRound > Convert.ToInt32(loopsmnum)-1)
					{
						up=i+1;
						break;
					}
				}
				this.up = up;
				if (j > up)
				{
					ActiveGameObject=upObjects;
					sParaKey[iSiteparakey]="up";
					ParaValue[iSiteparakey]=this.up.ToString();
					iSiteparakey++;
					sParaKey[iSiteparakey]="index";
					ParaValue[iSiteparakey]=j.ToString();
					iSiteparakey++;
				}

				setUnActiveObj();
                setActiveObj();
			}
		}
	}
}
