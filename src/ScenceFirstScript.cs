/*
 * A scene-entry script that runs once the game status reaches database-created. It pulls page
 * parameters out of ParaMap and picks which objects to show. setParaAndRemove fills the inherited
 * key/value arrays and swaps in a fight-return or YD start-page set of objects. It then runs the
 * inherited deactivate/activate steps and puts the original array back. setGo instantiates a
 * loaded asset and signals isLoadRes when the expected index arrives.
 */
using System;
using System.Threading;
using System.Collections;
using UnityEngine;
namespace AssemblyCSharp
{
public  class ScenceFirstScript:MyButtonBasicProcess
{
	public string sScenceName=string.Empty;
	public AutoResetEvent  isLoadRes = new AutoResetEvent (false);
	public GameObject[] FightBackObj;
	public GameObject[] FightBackStop;
	public string[] sNeedPara;
	public bool isInit;
	private ArrayList needLoad;

	public GameObject[] FightBaseAnim;
	// Use this for initialization
	void Start () {
		needLoad = new ArrayList(10);
	}
	
	// Update is called once per frame
	void Update () {
		if(!isInit&&GlobalGame.Game_Status>=GlobalGame.Game_Status_CreateDB_Done)
		{
			isInit=true;
			loadallres();
		}
	}
	void loadallres()
	{
		Resources.UnloadUnusedAssets ();
		setParaAndRemove ();
	}
	public void setGo(UnityEngine.Object o, int i)
	{
		if(o!=null)
		{
			UnityEngine.Object.Instantiate (o);
		}
		// When needLoad is empty, only index 0 signals. Otherwise only the last index of needLoad
		// does, so with 3 entries i must be 2.
		if(needLoad==null||needLoad.Count<=0)
		{
			if(i==0)
			{
				isLoadRes.Set();
			}
		}
		else
		{
		if(i==needLoad.Count-1)
		{
				isLoadRes.Set();

		}
		}
	}
	void setParaAndRemove()
	{
				GameObject[] selfs= ActiveGameObject;
			// With no declared names, every ParaMap entry is copied and nothing is removed. With
			// declared names, each one is fetched and deleted, and a missing one becomes an empty
			// string through the + string.Empty concatenation.
			if(sNeedPara==null||sNeedPara.Length<=0)
			{
			int c = ParaMap.hashTable.Count;
				if(c>0)
				{
					string[] keys=new string[c];
					string[] values=new string[c];
					int j=0;
					foreach( DictionaryEntry item in ParaMap.hashTable ) 
					{ 
						keys[j] = item.Key.ToString(); 
						values[j] = item.Value.ToString(); 
						j++;
					}
					sParaKey = keys;
					ParaValue = values;
					
				}
			}
			else
			{
				string[] isNeedPara=new string[sNeedPara.Length];
				for(int i=sNeedPara.Length-1;i>=0;i--)
				{
					isNeedPara[i]=ParaMap.getParaAndDel(sNeedPara[i])+string.Empty;
				}
				sParaKey = sNeedPara;
				ParaValue = isNeedPara;
			}
			string fromscence=ParaMap.getPara("fromscence")+string.Empty;
			if("iosfight".Equals(fromscence))
			{
				if(!"stop".Equals(ParaMap.getPara("sState")+string.Empty))
				{
					ActiveGameObject = FightBackObj;
				}
				else
				{
					ActiveGameObject = FightBackStop;
				}
				BaseAnim = FightBaseAnim;
			}
			else if(ProcessManager.YDobj!=null&&((YDBeanManager)BeanManager.getManagerInstance(typeof(YDBeanManager))).size()>0)
			{
				YDBeanManager ydBeanManager =((YDBeanManager)BeanManager.getManagerInstance(typeof(YDBeanManager)));	
				string SceneName=string.Empty;
				bool isfind=false;
				// One extra slot is added for the YD start page. If no bean's start page is found
				// under YDobj, that slot stays null.
				GameObject[] nowActiveGameObject=new GameObject[ActiveGameObject.Length+1];

				for(int i=0;i<ActiveGameObject.Length;i++)
				{
					nowActiveGameObject[i]=ActiveGameObject[i];
				}
				foreach(System.Object sceneNameInfo in ydBeanManager.keys())
				{
					SceneName=sceneNameInfo+string.Empty;
					if(!StringDeal.isNull(SceneName))
					{
						YDBean ydBean = (YDBean)ydBeanManager.getBeanWithOutNet(SceneName);
						string ydStartPageName = ydBean.OpsYDStartpage;
						Transform d=ProcessManager.YDobj.transform.FindChild(ydStartPageName);
						if(d!=null)
						{
							nowActiveGameObject[nowActiveGameObject.Length-1]=d.gameObject;
							isfind=true;
							break;
						}
					}

				}
				ActiveGameObject=nowActiveGameObject;
				if(isfind)
				{
					// Removing the matched bean stops the same start page from being picked on a
					// later entry.
					ydBeanManager.removeBean(SceneName);
				}
			}
			setUnActiveObj();
			setActiveObj();
			// Restores the serialized array so the temporary fight or YD selection does not carry
			// into later calls.
			ActiveGameObject=selfs;
	}

}
}
