/*
 * A persistent controller that moves between scenes through an intermediate "loading" scene while
 * it preloads the target scene's resources. ChangeSence clears the current scene's cached assets
 * and loads "loading". Update then either hands off to an OtherLogicOnEnterLoading object, which
 * later calls afterOtherLogicOnEnterLoading, or starts PrePareNextScence itself. setMyLoading
 * receives resources one at a time, buffers the non-res ones in o and fires the chained
 * PerPareNextOver after the last one. LoadNextResOver then fills the slider, and SliderOver makes
 * persistent copies of the buffer, loads the target scene and resets the transition state.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using com.ellaro.pokerclub.common;
namespace AssemblyCSharp
{
	public class ScenceManager : MonoBehaviour {
		
		public PerPareNextOver perPareNextOver;
		public string otherLogicOnEnterLoading;
		private GameObject unactive;
		private int iOsite;
		private UnityEngine.Object[] o;
		public LoadingResSlider loadingResSlider;
		public float fPrePareNextbit=0.5f;
		public float fActiveAndDestroybit=0.5f;
		public float fStartbit=0.5f;
		private int iOLength = 10;
		public GameObject setunactive{
			get{
				return unactive;
			}
			set{
				unactive=value;
			}
		}
		/// <summary>
		/// Appends to o at iOsite and allocates iOLength slots on first use. Entries fill from
		/// index 0 with no gaps, and the null-stop in loginChangeSenceOrder depends on that. The
		/// buffer holds at most iOLength objects.
		/// </summary>
		public UnityEngine.Object setO{
			set{
				if(o==null)
				{
					initO();
				}
				o[iOsite] = value;
				iOsite++;
			}
		}
		public void  initO()
		{
			o = new UnityEngine.Object[iOLength];
			iOsite=0;
		}
		public UnityEngine.Object[] instanced;
		public UnityEngine.Object[] lastinstanced;
		public bool isStartChangeScence;
		public bool isPrePareNextRes;
		private int iLoadCount;
		private int iAllLoadCount;
		
		private string sLoadScenceName=string.Empty;
		public string sLogoName=string.Empty;
		public string sAltasName=string.Empty;
		public string OpsLoadScenceName
		{
			get
			{
				return sLoadScenceName;
			}
			set
			{
				sLoadScenceName=value;
			}
		}
		public PerPareNextOver PresetMyLoading;
		public bool isNeedStartPrePare;
		// Use this for initialization
		void Start () {
			// Keeps this manager alive across LoadLevel calls, because one transition spans both
			// the loading scene and the target scene.
			DontDestroyOnLoad(this);
		}
		private ArrayList  preLoad;
		// Update is called once per frame
		void Update () {
			// isPrePareNextRes latches, so preparation starts only once per transition, on the
			// first frame the loading scene is current.
			if(isStartChangeScence&&!isPrePareNextRes&&Application.loadedLevelName.Equals("loading"))
			{
				isPrePareNextRes=true;
				if(otherLogicOnEnterLoading!=null&&!StringDeal.isNull(otherLogicOnEnterLoading))
				{
					GameObject.Find("OtherLogicOnEnterLoading").SendMessage("DoOtherLogic",
					                                                        otherLogicOnEnterLoading,
					                                                        SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					StartCoroutine(PrePareNextScence(new PerPareNextOver(LoadNextResOver)));
				}
			}
			// One-shot trigger: the flag is cleared before the coroutine starts, so the preset
			// callback drives a single preparation.
			if(isNeedStartPrePare&&PresetMyLoading!=null)
			{
				isNeedStartPrePare=false;
				StartCoroutine(PrePareNextScence(PresetMyLoading));
			}
		}
		public void afterOtherLogicOnEnterLoading()
		{
			StartCoroutine(PrePareNextScence(new PerPareNextOver(LoadNextResOver)));
		}
		
		public void loginChangeSenceOrder(MyButtonBasicProcess myButtonBasicProcess,string sLoadScenceName)
		{
			myButtonBasicProcess.setKVPlayerPrefs();
			// Copying stops at the first null because setO fills o without gaps. Each copy
			// survives the scene load and starts inactive.
			if(o!=null&&o.Length>0)
			{
				instanced=new UnityEngine.Object[o.Length];
				for(int i=0;i<o.Length;i++)
				{
					if(o[i]!=null)
					{
						instanced[i] = UnityEngine.Object.Instantiate(o[i]);
						DontDestroyOnLoad(instanced[i]);
						((GameObject)instanced[i]).SetActive(false);
					}
					else
					{
						break;
					}
				}
			}
			Application.LoadLevel(sLoadScenceName);
		}

		void OnLevelWasLoaded(int level)
		{
			if(Application.loadedLevelName.Equals("ui_a"))
			{
				ArrayList tuijinAtlasList=ScenceManager.getScenceAtlasResList(Application.loadedLevelName,true);
				if(tuijinAtlasList.Count>0)
				{
					GameObject ResManager=GameObject.Find ("ResManager");
					if(ResManager!=null)
					{
						for(int i=0;i<tuijinAtlasList.Count;i++)
						{
							// Only res-type entries with a loaded asset and a path outside
							// ui_res/ui become atlas instances. Each instance is named from
							// OpsName up to the first dot, so "cards.prefab" becomes "cards".
							if(  ((ResOldBean)tuijinAtlasList[i]).mainasset!=null
							   &&((ResOldBean)tuijinAtlasList[i]).isres==1
							   &&((ResOldBean)tuijinAtlasList[i]).OpsLocalResLoadPath.IndexOf("ui_res/ui")<0
							   )

							{
								GameObject instanceAtlas=(GameObject) GameObject.Instantiate (((ResOldBean)tuijinAtlasList[i]).mainasset);
								instanceAtlas.transform.parent=ResManager.transform;
								instanceAtlas.transform.name=((ResOldBean)tuijinAtlasList[i]).OpsName.Split(new char[] {'.'})[0];

								instanceAtlas.SetActive(false);
							}
						}
					}
				}
				// Turning each carried-over object off and then on makes its disable and enable
				// handlers run again inside the newly loaded scene.
				if(instanced!=null&&instanced.Length>0)
				 {
					for(int i=0;i<instanced.Length;i++)
					{
						if(instanced[i]!=null)
						{
							((GameObject)instanced[i]).SetActive(false);
							((GameObject)instanced[i]).SetActive(true);
						}
					}
				 }

			}
			else if(Application.loadedLevelName.Equals("iosfight"))
			{
				if(GameObject.Find("ui(Clone)")!=null)
					MonoBehaviour.Destroy(GameObject.Find("ui(Clone)"));

			}
		}

		public void ChangeSenceOrder(string sLoadScenceName)
		{
			// Unlike loginChangeSenceOrder, null slots are logged and skipped rather than ending
			// the loop, and the copies stay active.
			if(o!=null&&o.Length>0)
			{
				instanced=new UnityEngine.Object[o.Length];
				for(int i=0;i<o.Length;i++)
				{
					if(o[i]!=null)
					{
						instanced[i] = UnityEngine.Object.Instantiate(o[i]);
						DontDestroyOnLoad(instanced[i]);
					}
					else
					{
						Debug.Log ("o[i] == null==="+"i======="+i);
					}
				}
			}
		}
		
		public void ChangeSence(MyButtonBasicProcess myButtonBasicProcess)
		{
			// Resets the transition flags and counter, and drops any callback left from an earlier
			// preparation before a new chain is built.
			isStartChangeScence=true;
			isPrePareNextRes=false;
			iLoadCount=0;
			perPareNextOver=null;
			// Clearing the current scene's asset references first lets UnloadUnusedAssets free
			// them.
			ReSetMyScenceRes();
			Resources.UnloadUnusedAssets();
			if(myButtonBasicProcess!=null)

			{
				myButtonBasicProcess.setKVPlayerPrefs();
				if(StringDeal.isNull(OpsLoadScenceName))
				{
					OpsLoadScenceName=myButtonBasicProcess.LoadScenceName;
				}
			}
			Application.LoadLevel("loading");
		}
		
		public IEnumerator ChangeSenceSpecial(MyButtonBasicProcess myButtonBasicProcess,string sCenceName)
		{

			isStartChangeScence=true;
			isPrePareNextRes=false;
			iLoadCount=0;
			perPareNextOver=null;
			
			ReSetMyScenceRes();
			Resources.UnloadUnusedAssets();
			
			if(myButtonBasicProcess!=null)
			{
				myButtonBasicProcess.setKVPlayerPrefs();
				if(StringDeal.isNull(OpsLoadScenceName))
				{
					OpsLoadScenceName=myButtonBasicProcess.LoadScenceName;
				}
			}
			// Loads sCenceName directly. The preparation in Update starts only if that scene is
			// the one named "loading".
			yield return Application.LoadLevelAsync(sCenceName);

		}
		public void LoadNextResOver()
		
		{
			// Does anything only while the loading scene's "Loding" object exists. The previous
			// transition's persistent copies are destroyed before the slider is told to finish.
			if(GameObject.Find("Loding")!=null)
			{
				isStartChangeScence=false;
				isPrePareNextRes=false;
				if(unactive!=null)
				{
					unactive.SetActive(false);
				} 
				lastinstanced=instanced;
				if(lastinstanced!=null)
				{
					try{
						if(lastinstanced.Length>0)
						{
							for(int i=0;i<lastinstanced.Length;i++)
							{
								MonoBehaviour.Destroy(lastinstanced[i]);
							}
						}
					}catch(Exception e)
					{
						Debug.Log(e.ToString());
					}
					lastinstanced=null;
					instanced=null;
				}
				GameObject.Find("Loding").GetComponent<LoadingSlider>().setSliderOver(new SliderOver(SliderOver));
				GameObject.Find("Loding").GetComponent<LoadingSlider>().OpiProcess=1;
			}
		}
		public void SliderOver()
		{
			ChangeSenceOrder(OpsLoadScenceName);
			Application.LoadLevel(OpsLoadScenceName);
			// Cleared after LoadLevel is requested, so the next transition starts with an empty
			// buffer and no pending enter logic.
			o=null;
			iOsite=0;
			unactive=null;
			OpsLoadScenceName=string.Empty;
			otherLogicOnEnterLoading=null;
		}
		public static ArrayList getScenceResList(string scenceName,bool isNeedPrefabRes)
		{
			ArrayList nextResToLoad=new ArrayList(10);
			List<Bean> beanList=BeanManager.getManagerInstance("ResOldBeanManager").getListFromCollection(null,OrderType.Desc,null,null);
			if(beanList!=null)
			{
				for(int i=0;i<beanList.Count;i++)
				{
					ResOldBean b1=(ResOldBean)beanList[i];
					string ScenceInUse=b1.OpsScenceInUse;
					bool isgoin=false;
					// When prefab resources are not wanted, res-type entries (Opisres 1) are
					// dropped. In both modes an entry qualifies when ScenceInUse is null or
					// contains the scene name as a substring, for example "ui_a,iosfight" for
					// "ui_a".
					if(isNeedPrefabRes==false)
					{
						if(b1.Opisres==1)
						{
							isgoin=false;
						}
						else
						{
							if(ScenceInUse==null)
							{
								isgoin=true;
							}
							else if(ScenceInUse.IndexOf(scenceName)>-1)
							{
								isgoin=true;
							}
						}
						
					}
					else
					{
						if(ScenceInUse==null)
						{
							isgoin=true;
						}
						else if(ScenceInUse.IndexOf(scenceName)>-1)
						{
							isgoin=true;
						}
					}
					
					if(isgoin)
					{
						nextResToLoad.Add(b1);
					}
				}
			}
			return nextResToLoad;
		}
		
		/// <summary>
		/// Builds the candidate list in a set order: directly loadable entries come first, and
		/// scene-bound non-res entries collected in prefabResList are appended at the end. In
		/// prefab mode, a scene-bound res entry is kept only if its path contains AtlasPrefab. For
		/// ui_a, it is also kept if its path contains ui_res/ui and its name contains list or
		/// card_item.
		/// </summary>
		public static ArrayList getScenceAtlasResList(string scenceName,bool isNeedPrefabRes)
		{
			ArrayList nextResToLoad=new ArrayList(10);
			ArrayList prefabResList=new ArrayList();
			List<Bean> beanList=BeanManager.getManagerInstance("ResOldBeanManager").getListFromCollection(null,OrderType.Desc,null,null);
			if(beanList!=null)
			{
				for(int i=0;i<beanList.Count;i++)
				{
					ResOldBean b1=(ResOldBean)beanList[i];
					string ScenceInUse=b1.OpsScenceInUse;
					bool isgoin=false;
					if(isNeedPrefabRes==false)
					{
						if(b1.Opisres==1)
						{
							isgoin=false;
						}
						else
						{
							if(ScenceInUse==null)
							{
								isgoin=true;
							}
							else if(ScenceInUse.IndexOf(scenceName)>-1)
							{
								prefabResList.Add(b1);
								isgoin=false;
							}
						}
						
					}
					else
					{
						if(ScenceInUse==null)
						{
							isgoin=true;
						}
						else if(ScenceInUse.IndexOf(scenceName)>-1)
						{
							if(b1.Opisres==1)
							{
								if(b1.OpsLocalResLoadPath.IndexOf("AtlasPrefab")>=0)
								{
									isgoin=true;
								}
								else if(scenceName.Equals("ui_a")&&b1.OpsLocalResLoadPath.IndexOf("ui_res/ui")>=0)
								{
									if(b1.OpsName.IndexOf("list")>=0||b1.OpsName.IndexOf("card_item")>=0)
									{
										isgoin=true;
									}
								}
							}
							else
							{
								prefabResList.Add(b1);
								isgoin=false;
							}
						}
					}
					
					if(isgoin)
					{
						nextResToLoad.Add(b1);
					}
				}
				for(int i=0;i<prefabResList.Count;i++)
				{
					nextResToLoad.Add(prefabResList[i]);
				}
			}
			return nextResToLoad;
		}

		public void ReSetMyScenceRes()
		{

			ArrayList lastResToLoad=getScenceResList(Application.loadedLevelName,true);
			if(lastResToLoad.Count>0)
			{
				for(int i=0;i<lastResToLoad.Count;i++)
				{
					((ResOldBean)lastResToLoad[i]).mainasset=null;
					// Writes the bean back with its asset cleared, so the manager's copy no longer
					// holds a reference to the loaded object.
					BeanManager.getManagerInstance("ResOldBeanManager").putBean(lastResToLoad[i]);
					ResOldBean r3=(ResOldBean)BeanManager.getManagerInstance("ResOldBeanManager").getBeanWithOutNet(((ResOldBean)lastResToLoad[i]).getKey());
				}
				
			}
		}

		//资源准备方法区
		public void StartPrepare(PerPareNextOver setMyLoading)
		{
			StartCoroutine(PrePareNextScence(setMyLoading));
		}
		public void PrePareAllScence(PerPareNextOver perPareNextOver)
		{    
			// Delegates combine, so the callback passed in runs together with any callback that is
			// already pending.
			this.perPareNextOver=this.perPareNextOver+perPareNextOver;
			preLoad=getScenceResList("all",false);
			if(preLoad.Count>0)
			{
				initO();
				iOLength = preLoad.Count;
				iAllLoadCount=0;
				for(int i=0;i<preLoad.Count;i++)
				{
					// These loads run in parallel and can finish in any order, so setAllLoading
					// counts arrivals instead of relying on the index.
					StartCoroutine(ResOldBeanBasic.getInstance().getRes((ResOldBean)preLoad[i],new setMyObj(setAllLoading),i));
				} 
			}
			else
			{
				o=null;
				iOsite=0;
				// With an empty list, the passed callback is called directly and the stored chain
				// is cleared.
				perPareNextOver();
				this.perPareNextOver=null;
			}
		}
		public IEnumerator  PrePareNextScence(PerPareNextOver perPareNextOver)
		{    
			this.perPareNextOver=this.perPareNextOver+perPareNextOver;
			preLoad=getScenceAtlasResList(sLoadScenceName,true );
			yield return null;
			if(preLoad.Count>0)
			{
				iOLength = preLoad.Count;
				iLoadCount=0;
				initO();
				for(int i=0;i<preLoad.Count;i++)
				{
					// Each load is awaited in turn, so setMyLoading receives indices 0, 1, 2 and
					// so on in order.
					yield return StartCoroutine(ResOldBeanBasic.getInstance().getRes((ResOldBean)preLoad[i],new setMyObj(setMyLoading),i));
				} 
			}
			else
			{
				o=null;
				iOsite=0;
				perPareNextOver();
				this.perPareNextOver=null;
			}
		}
		public void setAllLoading(UnityEngine.Object o,object i)
		{
			// The callback index arrives as an object and is parsed back to find its bean. Non-res
			// objects are instantiated at once as persistent copies instead of being buffered.
			ResOldBean r3 =(ResOldBean)preLoad[int.Parse(i+string.Empty)];
			if(r3.Opisres==0)
			{
				UnityEngine.Object instanceO=UnityEngine.Object.Instantiate(o);
				MonoBehaviour.DontDestroyOnLoad(instanceO);
			}
			iAllLoadCount++;
			// Fires once every load has reported, for example on the third arrival of three.
			if(iAllLoadCount==preLoad.Count)
			{
				if(perPareNextOver!=null)
				{
					perPareNextOver();
				}
				
				perPareNextOver=null;
			}
		}
		public void setMyLoading(UnityEngine.Object o,object i)
		{
			ResOldBean r3 =(ResOldBean)preLoad[int.Parse(i+string.Empty)];
			if(r3.Opisres==0)
			{
				setO=o;
			}
			// The check happens before the increment. With 3 resources the calls see iLoadCount 0,
			// 1 and 2, and the third call fires the callback, which depends on PrePareNextScence
			// delivering them in order.
			if(iLoadCount==preLoad.Count-1)
			{
				if(perPareNextOver!=null)
				{
					perPareNextOver();
				}
				perPareNextOver=null;
			}
			iLoadCount++;
		}
		
	}
}
