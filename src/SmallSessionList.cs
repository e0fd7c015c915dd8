/*
 * Builds the scrolling list of small sessions for one big session, with stars from
 * SessionScoreManager and a marker on the player's current row. Start loads the row prefab and the
 * ListAnim prefab, either at once or through a coroutine that calls setmyobj, and registers fresh
 * for user session and score updates. fresh reloads the user session and rebuilds the list, and
 * Update does the first build once everything it needs is present. addRowObject clears old rows,
 * creates new ones and sizes the draggable list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	public class SmallSessionList : FunctionBasic
	{
		public string sBigSessionID = string.Empty;

		public string sSessionType = string.Empty;

		public string sRowPrefabName = string.Empty;

		public UITable table;

		public UIDraggableCamera listcamera;

		public UnityEngine.GameObject[] UnActiveGameObject;

		public UnityEngine.GameObject[] ActiveGameObject;

		public UnityEngine.GameObject[] ActiveAnim;

		public UnityEngine.GameObject[] UnActiveAnim;

		private Bean userSession;

		public int maxNum;

		private BigSessionBean bigSessionBean;

		private bool isInit;

		public UnityEngine.Object prefabobj;

		public UnityEngine.Object prefabobjlistanim;

		private void Start()
		{
			this.table = base.gameObject.transform.GetComponent<UITable>();
			base.Start();
			BeanManager.RegistUpdateInfo("AssemblyCSharp.UserSessionManager", new updateInfo(this.fresh));
			BeanManager.RegistUpdateInfo("AssemblyCSharp.SessionScoreManager", new updateInfo(this.fresh));
			// Index 0 marks the row prefab and 1 the ListAnim prefab, and setmyobj uses the same
			// index to tell them apart when a later load finishes.
			ResOldBean rowAsset = ResOldBeanBasic.getInstance().getprepareAsset(this.sRowPrefabName, new setMyObj(this.setmyobj), 0);
			this.prefabobj = rowAsset.mainasset;
			if (this.prefabobj == null)
			{
				base.StartCoroutine(ResOldBeanBasic.getInstance().getRes(rowAsset, new setMyObj(this.setmyobj), 0));
			}
			ResOldBean listAnimAsset = ResOldBeanBasic.getInstance().getprepareAsset("ui_res/ui/ListAnim", new setMyObj(this.setmyobj), 1);
			this.prefabobjlistanim = listAnimAsset.mainasset;
			if (this.prefabobjlistanim == null)
			{
				base.StartCoroutine(ResOldBeanBasic.getInstance().getRes(listAnimAsset, new setMyObj(this.setmyobj), 1));
			}
		}

		public void setmyobj(UnityEngine.Object o, object i)
		{
			// The index arrives as object: 1 selects the ListAnim slot and any other number the
			// row slot, while a non-numeric value makes int.Parse throw.
			if (int.Parse(i + string.Empty) == 1)
			{
				this.prefabobjlistanim = o;
			}
			else
			{
				this.prefabobj = o;
			}
		}

		public override string dosthbeforeenter()
		{
			// Clearing isInit lets Update build the list again for the new parameters.
			this.isInit = false;
			// Appending string.Empty turns a missing parameter into an empty string.
			this.sBigSessionID = this.buttonPara.getPara("sBigSessionID") + string.Empty;
			this.sSessionType = this.buttonPara.getPara("sSessionType") + string.Empty;
			BeanManager.RegistUpdateInfo("AssemblyCSharp.UserSessionManager", new updateInfo(this.fresh));
			BeanManager.RegistUpdateInfo("AssemblyCSharp.SessionScoreManager", new updateInfo(this.fresh));
			return string.Empty;
		}

		public override void dosthbeforeexit()
		{
			BeanManager.RemoveUpdateInfo("AssemblyCSharp.UserSessionManager", new updateInfo(this.fresh));
			BeanManager.RemoveUpdateInfo("AssemblyCSharp.SessionScoreManager", new updateInfo(this.fresh));
			try
			{
				int childCount = base.gameObject.transform.childCount;
				if (childCount > 0)
				{
					// Object.Destroy takes effect only after the current frame's update, so
					// childCount and the GetChild indexes stay valid through the loop.
					for (int i = 0; i < childCount; i++)
					{
						UnityEngine.Object.Destroy(base.gameObject.transform.GetChild(i).gameObject);
					}
				}
			}
			catch (System.Exception exception)
			{
				UnityEngine.Debug.LogWarning("e=" + exception);
			}
		}

		private void Update()
		{
			// userSession is set only by fresh, so this first build waits until fresh has run and
			// both prefabs have loaded, and isInit stops it repeating every frame.
			if (!this.isInit && this.userSession != null && this.prefabobj != null && this.prefabobjlistanim != null)
			{
				this.isInit = true;
				this.bigSessionBean = (BigSessionBean)BeanManager.getManagerInstance("BigSessionManager").getBean(this.sBigSessionID);
				if (this.bigSessionBean != null)
				{
					this.addRowObject(this.bigSessionBean);
				}
			}
		}

		public override System.Collections.Hashtable getAllData()
		{
			// Returns one entry keyed by the current user ID whose value pairs the names
			// userSession and UserSessionManager.
			Hashtable hashtable = new Hashtable(5);
			TempData<string[]> tempData = new TempData<string[]>(true);
			tempData.setTValue(new string[]
			{
				"userSession",
				"UserSessionManager"
			});
			hashtable.Add(GlobalGame.sUID, tempData);
			return hashtable;
		}

		public void fresh(object usersession)
		{
			try
			{
				int childCount = base.gameObject.transform.childCount;
				if (childCount > 0)
				{
					for (int i = 0; i < childCount; i++)
					{
						UnityEngine.Object.Destroy(base.gameObject.transform.GetChild(i).gameObject);
					}
				}
			}
			catch (System.Exception exception)
			{
				UnityEngine.Debug.LogWarning("e=" + exception);
			}
			// The argument is ignored, and the current user's session is read again from
			// UserSessionManager.
			this.userSession = BeanManager.getManagerInstance("UserSessionManager").getBeanWithOutNet(GlobalGame.sUID);
			this.bigSessionBean = (BigSessionBean)BeanManager.getManagerInstance("BigSessionManager").getBean(this.sBigSessionID);
			if (this.bigSessionBean != null)
			{
				this.addRowObject(this.bigSessionBean);
			}
		}

		private void addRowObject(BigSessionBean bigSessionBean)
		{
			List<Bean> opsmallsessiontable = bigSessionBean.Opsmallsessiontable;
			int count = opsmallsessiontable.Count;
			int rowCount = 0;
			try
			{
				int childCount = base.gameObject.transform.childCount;
				if (childCount > 0)
				{
					for (int i = 0; i < childCount; i++)
					{
						UnityEngine.Object.Destroy(base.gameObject.transform.GetChild(i).gameObject);
					}
				}
			}
			catch (System.Exception exception)
			{
				UnityEngine.Debug.LogWarning("e=" + exception);
			}
			examplebutton rowButton = null;
			for (int j = 0; j < count; j++)
			{
				UnityEngine.GameObject rowObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.prefabobj);
				// Names run downwards, so with 3 small sessions the rows are named item3, item2
				// and item1 in list order.
				rowObject.name = "item" + (count - j);
				rowObject.transform.parent = base.gameObject.transform;
				rowObject.transform.FindChild("Button").FindChild("Label_name").GetComponent<UILabel>().text = ((SmallSessionBean)opsmallsessiontable[j]).OpsName;
				SessionScoreBean bean = ((SessionScoreManager)BeanManager.getManagerInstance("SessionScoreManager")).getBean(((SmallSessionBean)opsmallsessiontable[j]).OpsBigSessionID, opsmallsessiontable[j].getKey());
				// A score with at least one star fills that many of the three stars. With 2 stars,
				// stars 1 and 2 get tub_xiaoxx and star 3 gets tub_xiaoxx_1. Without a score, or
				// with 0 stars, both the filled and empty star objects are hidden.
				if (bean != null && bean.OpiSessionStar > 0)
				{
					for (int k = 1; k <= 3; k++)
					{
						string starName = "Sprite (xiaoxingxing" + k + ")";
						if (k <= bean.OpiSessionStar)
						{
							rowObject.transform.FindChild("Button").FindChild(starName).GetComponent<UISprite>().spriteName = "tub_xiaoxx";
						}
						else
						{
							rowObject.transform.FindChild("Button").FindChild(starName).GetComponent<UISprite>().spriteName = "tub_xiaoxx_1";
						}
					}
				}
				else
				{
					for (int l = 1; l <= 3; l++)
					{
						string starName = "Sprite (xiaoxingxing" + l + ")";
						string emptyStarName = "Sprite (kongxingxing" + l + ")";
						rowObject.transform.FindChild("Button").FindChild(starName).gameObject.SetActive(false);
						rowObject.transform.FindChild("Button").FindChild(emptyStarName).gameObject.SetActive(false);
					}
				}
				rowObject.transform.FindChild("Button").GetComponent<UIDragCamera>().draggableCamera = this.listcamera;
				rowObject.transform.GetComponent<UIDragCamera>().draggableCamera = this.listcamera;
				// Parenting kept the prefab's world transform, so the row is reset to the parent's
				// origin at unit scale.
				rowObject.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0f);
				rowObject.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
				rowObject.SetActive(true);
				rowButton = rowObject.transform.FindChild("Button").GetComponent<examplebutton>();
				// Each row's button carries its small session key together with the big session ID
				// and type, and the same show, hide and animation object lists as this list.
				rowButton.sParaKey = new string[]
				{
					"sSmallSessionID",
					"sBigSessionID",
					"sSessionType"
				};
				rowButton.ParaValue = new string[]
				{
					opsmallsessiontable[j].getKey(),
					this.sBigSessionID,
					this.sSessionType
				};
				rowButton.UnActiveGameObject = this.UnActiveGameObject;
				rowButton.ActiveGameObject = this.ActiveGameObject;
				rowButton.ActiveAnim = this.ActiveAnim;
				rowButton.UnActiveAnim = this.UnActiveAnim;
				// Progress gating applies only when the chapter type is not "active". Active
				// chapters show every row and leave rowCount at 0.
				if (!bigSessionBean.OpsSessionType.Equals("active"))
				{
					// The player is past this whole chapter when their big session ID is higher,
					// so the row counts as passed and is not marked. Both IDs must parse as
					// integers.
					if (this.userSession != null && !StringDeal.isNull(((UserSession)this.userSession).OpsBigSessionID) && int.Parse(((UserSession)this.userSession).OpsBigSessionID) > int.Parse(this.sBigSessionID))
					{
						rowCount++;
						continue;
					}
					// The first row whose key is at or above the player's small session ID, or any
					// row when there is no progress or it is 0, gets the ListAnim marker and a
					// background chosen by sSessionType. The loop then stops, so later rows are
					// never created. For example, progress 3 in this chapter with keys 1, 2, 3 and
					// 4 creates rows 1 to 3, marks row 3 and leaves rowCount at 3.
					if (this.userSession == null || StringDeal.isNull(this.userSession.getKey()) || StringDeal.isNull(((UserSession)this.userSession).OpsSmallSessionID) || "0".Equals(((UserSession)this.userSession).OpsSmallSessionID) || int.Parse(((UserSession)this.userSession).OpsSmallSessionID) <= int.Parse(opsmallsessiontable[j].getKey()))
					{
						UnityEngine.GameObject listAnim = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.prefabobjlistanim);
						listAnim.name = "olistanimnew";
						listAnim.transform.parent = rowObject.transform;
						listAnim.transform.localPosition = new UnityEngine.Vector3(0f, 0f, -2f);
						listAnim.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
						if (this.sSessionType == "normal")
						{
							rowObject.transform.FindChild("Button").transform.FindChild("Background").GetComponent<UISprite>().spriteName = "dib_ricss_1";
						}
						else
						{
							rowObject.transform.FindChild("Button").transform.FindChild("Background").GetComponent<UISprite>().spriteName = "dib_huodss_1";
						}
						rowCount++;
						break;
					}
					// Rows before the player's position count as passed and stay unmarked.
					rowCount++;
				}
			}
			// rowCount is 0 here only for active chapters or an empty table. An active chapter then
			// counts all rows. An empty table stays 0 and hides the list camera.
			if (rowCount == 0)
			{
				rowCount = count;
			}
			// With a maxNum of 5, seven rows pass false to setIsLockingHead, and five or fewer
			// pass true.
			if (rowCount > this.maxNum)
			{
				this.listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(false);
			}
			else
			{
				this.listcamera.GetComponent<UIDraggableCamera>().setIsLockingHead(true);
			}
			if (rowCount == 0)
			{
				this.listcamera.gameObject.SetActive(false);
			}
			else
			{
				this.listcamera.gameObject.SetActive(true);
			}
			// Asks the UITable to lay out the new rows on its next update.
			this.table.repositionNow = true;
		}
	}
}
