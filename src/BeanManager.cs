/*
 * Keeps one manager per bean class in a static registry, and each manager holds its beans in a
 * keyed collection taken from the system or user memory store. Beans arrive from a SQLite table
 * through initBeanFromTable, from callers through putBean, or from network reads that getBean
 * queues on the IOManager, and getData_Net_Type decides how reads and writes treat the collection.
 * Subclasses supply table names, row mapping, persistence and the next link in the CreateTable
 * chain. getAllBean loads many keys at once on async delegates and blocks on GlobalGame events
 * until all have answered.
 */
using UnityEngine;
using System.Collections;
using System.Threading; 
using System;
using System.Reflection;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/**
	 * 用来操作Bean的管理类
	 * */
	public class BeanManager : CreateTableIMP,IODataDealerIMP
	{		
		//bean的管理静态对象的表
		//表的Key为BeanManager的ClassName加入到表中
		//表的值为，BeanManager的单独实例
		public static Hashtable ManagerTable = new Hashtable(10);
		
		
		//存储顺序对象的集合
		protected System.Object ih;
		
		//存储对象的集合的名称
		public string sConllectionName = string.Empty;
		
		//存储临时的对象的集合
		public Hashtable TempTable = new Hashtable(10);
		
		//初始化集合的大小
		public int iConllectioninitNum = 10;
		
		
		//此Bean数据使用的表的名字
		public string sTableName = string.Empty;
		public double version;
		
		public System.Type collectiontype;

		//数据是否返回到data控件的堵塞画面
		protected AutoResetEvent dataRead = new AutoResetEvent(false);

 
		/// <summary>
		/// Maps a qualified class name to the combined updateInfo delegate registered for it; it is
		/// created on the first register or remove.
		/// </summary>
		public static Hashtable updateinfoTable;

		private  System.Reflection.BindingFlags bindingFlags =System.Reflection.BindingFlags.DeclaredOnly |System.Reflection.BindingFlags.Instance |System.Reflection.BindingFlags.Public |System.Reflection.BindingFlags.NonPublic |System.Reflection.BindingFlags.SetField; 

		//页面更新队列
		public static Queue Freshpage = new Queue(10);
		
		//线程异步联动的委托
		public static void RegistUpdateInfo(string sClass,updateInfo updateInfode)
		{
			// Bare names get the AssemblyCSharp namespace, so CardScoreManager and
			// AssemblyCSharp.CardScoreManager share one entry; getManagerInstance and
			// RemoveUpdateInfo use the same rule.
			if(sClass.IndexOf(".")<0)
			{
				sClass = "AssemblyCSharp."+sClass;
			}
			if(updateinfoTable==null)
			{
				updateinfoTable = new Hashtable(20);	
			}
			updateInfo updateInfo1 = null;
			if(updateinfoTable.ContainsKey(sClass))
			{
				updateInfo1 = (updateInfo)updateinfoTable[sClass];
				// Combining delegates builds a new multicast delegate, so the table entry is
				// replaced below rather than changed in place.
				updateInfo1 += updateInfode;
			}
			else
			{
				updateInfo1 = updateInfode;
			}
			if(updateinfoTable.ContainsKey(sClass))
			{
				updateinfoTable.Remove(sClass);
			}
			updateinfoTable.Add(sClass,updateInfo1);
		}
		//线程异步联动的委托
		public static void RemoveUpdateInfo(string sClass,updateInfo updateInfode)
		{
			if(sClass.IndexOf(".")<0)
			{
				sClass = "AssemblyCSharp."+sClass;
			}
			if(updateinfoTable==null)
			{
				updateinfoTable = new Hashtable(20);	
			}
			if(updateinfoTable.ContainsKey(sClass))
			{
				updateInfo temp = (updateInfo)updateinfoTable[sClass];
				temp -= updateInfode;
				// Removing the last handler leaves null, and then the key is dropped instead of
				// being stored with a null value.
				if(temp==null)
				{
					updateinfoTable.Remove(sClass);
				}
				else
				{
					if(updateinfoTable.ContainsKey(sClass))
					{
						updateinfoTable.Remove(sClass);
					}
					updateinfoTable.Add(sClass,temp);
				}
			}
		}
		
		protected BeanManager() : base()
		{
		}
		public static BeanManager getManagerInstance(string sClass)
		{			
			if(sClass.IndexOf(".")<0)
			{
				sClass = "AssemblyCSharp."+sClass;
			}
			if(BeanManager.ManagerTable.ContainsKey(sClass))
			{
				return (BeanManager)BeanManager.ManagerTable[sClass];
			}
			// Only a non-null instance is cached, so a failed creation is logged and tried again
			// on the next call.
			BeanManager newDataManger = (BeanManager)T.getInstance(sClass,null);
			if(newDataManger != null)
			{
				BeanManager.ManagerTable.Add(sClass,newDataManger);
			}
			else
			{
				Debug.LogWarning("the sClass manager is null the class is "+sClass);
			}
			return newDataManger;
		}
		
		public static BeanManager getManagerInstance(System.Type Classtype)
		{			
			return getManagerInstance(Classtype.ToString());
		}
		
		/***
		 * 得到表中所有的数据对象
		 * */
		public static Hashtable getAllBean(Hashtable hashtable,string sinfo)
		{
			// Taken for the whole load and set again only in the finally block, after IODone has
			// fired.
			GlobalGame.isReadingData.WaitOne();
			object[] temparray  = new object[(int)(hashtable.Count)];
			Hashtable hashtable2 = new Hashtable((int)(hashtable.Count+5));
			try
			{
				hashtable.Keys.CopyTo(temparray,0);	

				string sIOManager = string.Empty;
				BeanManager beanManager = null;
				foreach(string skey in temparray)
				{
					// Each input value is a TempData<string[]> whose element 1 names the manager
					// class that can load that key.
					string[] tvalue = ((TempData<string[]>)hashtable[skey]).getTValue();
					if(tvalue!=null)
					{
						sIOManager = tvalue[1];
						if(sIOManager.IndexOf(".")<0)
						{
							sIOManager = "AssemblyCSharp."+sIOManager;
						}
						// The manager comes from T.getInstance directly, not from
						// getManagerInstance, so ManagerTable is neither read nor filled here.
						beanManager = (BeanManager)T.getInstance(sIOManager,null);
						AsyncAddtoTable AddtoTableDelegate = new AsyncAddtoTable(BeanManager.AddtoTable);
		                // Each key loads on a BeginInvoke worker running AddtoTable. Example: with
		                // three keys, one of them holding a null value, there is one direct add
		                // and two async adds, and whichever add brings hashtable2 to three entries
		                // sets IODone.
		                AddtoTableDelegate.BeginInvoke(beanManager,skey,hashtable2,hashtable,null,null);
					}
					else
					{
						lock(hashtable2)
						{
							hashtable2.Add(skey,null);
						}
					}
				}
				// An empty table, or keys with no value last, leave no add to signal IODone.
				lock(hashtable2)
				{
					if(hashtable2.Count == hashtable.Count)
					{
						GlobalGame.IODone.Set();
					}
				}
				GlobalGame.isDataListDone.Set();
			}
			catch(Exception e)
			{
				e.ToString();
			}
			finally
			{
				Debug.LogWarning("BeanManager wait IODone "+sinfo);
				// Waits until every key of the input table has an entry.
				GlobalGame.IODone.WaitOne();
				Debug.LogWarning("BeanManager wait isReadingData "+sinfo);
				GlobalGame.isReadingData.Set();
			}
			// Maps each input key to its Bean, or to null when the value was missing or the lookup
			// gave no bean.
			return hashtable2;
		}
		
		public static void  AddtoTable(BeanManager beanManager,string skey,Hashtable tablevalue,Hashtable hashtable)
		{
			Bean bean = null;
			try
			{
				// Depending on getData_Net_Type, getBean may queue a network read and return an
				// empty-key placeholder rather than null.
				bean = beanManager.getBean(skey);
			}
			catch(Exception e)
			{
				Debug.LogWarning(e.ToString());
			}
			if(bean==null)
			{
				Debug.Log("bean is null");
			}
			// A null bean is still added so the count reaches the input count and IODone gets set.
			// Several async adds write this table at once, and the count check decides when
			// loading ends.
			lock(tablevalue)
			{
				tablevalue.Add(skey,bean);
				if(tablevalue.Count == hashtable.Count)
				{
					GlobalGame.IODone.Set();
				}
			}
		}
		
		protected void initConllection()
		{
			// Subclass constructors must set sConllectionName and collectiontype before calling
			// this, as CardIdentifyManager does; otherwise ih stays null, so putBean ignores
			// beans, getBean returns placeholders and size returns -1.
			if(StringDeal.isNull(sConllectionName))
			{
				return;
			}
			if(collectiontype==null)
			{
				return;
			}
			if(ih==null)
			{
				// isSystemData chooses the store: system memory by default, user memory when a
				// subclass returns false.
				if(isSystemData())
				{
					SysMemoryManager.regeditMem(sConllectionName,iConllectioninitNum,collectiontype);
					ih = S.getConllection(sConllectionName);
				}
				else
				{
					UserMemoryManager.regeditMem(sConllectionName,iConllectioninitNum,collectiontype);
					ih = U.getConllection(sConllectionName);
				}
 			}
		}
		
		public virtual void initBeanFromTable(DBparameter dBparameter)
		{			
			if(!StringDeal.isNull(sTableName))
			{
				DBManager2 db1 = null;
				DBManager2 db2 = null;
				// db2 and db3 are handed to initBeanBySDR so a subclass can run further queries
				// while db1's reader is still open.
				DBManager2 db3 = null;
				try
				{
					db1 = new DBManager2();
					db2 = new DBManager2();
					db3 = new DBManager2();
					using(mySqliteReader sqReader = db1.SelectWhere(dBparameter))
					{
						Bean bTemp = null;
						while(sqReader.Read())
						{
							bTemp = initBeanBySDR(sqReader,db2,db3);
							// The base initBeanBySDR returns null, so a manager that does not
							// override it loads nothing here.
							if(bTemp!=null&&!StringDeal.isNull(bTemp.getKey()))
							{
								this.putBean(bTemp);
 							}
						}
						sqReader.Dispose();
					}
				}
				catch(Exception e)
				{
					e.ToString();
				}
				finally
				{
					if(db1!=null)
					{
						db1.CloseSqlConnection();	
					}
					if(db2!=null)
					{
						db2.CloseSqlConnection();
					}
					if(db3!=null)
					{
						db3.CloseSqlConnection();
					}
				}
			}
		}
		/**
		 * 通过数据源的Reader实例化Bean源
		 * */
		public virtual Bean initBeanBySDR(mySqliteReader sqReader,DBManager2 db2,DBManager2 db3)
		{
			return null;
		}
		
		/***
		 * 想数据管理器内添加一个Bean数据源
		 * ***/
		public virtual void putBean(System.Object obean)
		{
			Bean bean = (Bean)obean;
			
			if(bean==null||StringDeal.isNull(bean.getKey()))
			{
				return;
			}
			if(this.ih!=null)
			{	
				//根据包的返回值判断是使用的网络返回值，还是本地直接查询，
				bool isSrcDataSource = ((int)getData_Net_Type()==(int)Data_Net_Type.Loc_Data||getData_Net_Type()==Data_Net_Type.Loc_Temp_Data)?true:false;
				if(isSrcDataSource)
				{	
					//操作Hash map类型的数据对象
					if(ih.GetType()==typeof(Hashtable))
					{
						// The existing entry is removed first, so a del bean deletes its key and
						// an add bean replaces it.
						if(((Hashtable)ih).ContainsKey(bean.getKey()))
						{
							((Hashtable)ih).Remove(bean.getKey());
						}
						if(bean.getDoType()==Bean_Do_Type.add)
						{
							((Hashtable)ih).Add(bean.getKey(),bean);
						}
						// version rises by 0.1 on every put into a Hashtable collection, deletes
						// included; putBean(bean, changeversion) overwrites it afterwards.
						version+=0.1;
					}
				}
				else 
				{
					//当新添加的对象包含在内存中但是包内没有添加时
					//数据管理器无法更新，所以需要一个临时的存储空间，存储下来，做延迟处理
					//这时getbean的代码要在添加一段，如果包的数据没有返回则到这个temptable中中现去
	 				 if(bean.getDoType()==Bean_Do_Type.add)
					 {
						// A later add for a key not yet taken by getBean replaces the parked one.
						TempTable[bean.getKey()]=bean;
					 }
				}	
			}
		}
		public virtual void putBeanDb(System.Object obean)
		{
			putBean(obean);
		}
		public void putBeanDbByFresh(object obean)
		{
			// Beans of any other operation type are neither stored nor removed, but they are still
			// queued below.
			if(((Bean)obean).getDoType()==Bean_Do_Type.add)
			{
				this.putBeanDb(obean);
			}
			else if(((Bean)obean).getDoType()==Bean_Do_Type.del)
			{
				this.removeBeanDb(((Bean)obean).getKey());
			}
			lock(Freshpage)
			{
				// Freshpage is static and shared by all managers, hence the lock; each entry pairs
				// this manager's ToString text with the bean.
				Freshpage.Enqueue(new FreshData(this.ToString(),obean));
			}
		}
		
		public virtual void putBean(Bean bean,double changeversion)
		{
			if(bean!=null)
			{
				putBean(bean);
			}
			version = changeversion;
		}
		/**
		 * 根据key得到Bean对象
		 * */
		public virtual Bean getBean(string sKey)
		{
			if(StringDeal.isNull(sKey))
			{
				return null;
			}
			if(this.ih!=null)
			{								
				//操作Hash map类型的数据对象
				if(ih.GetType()==typeof(Hashtable))
				{
					Bean temp = null;
					// A Loc_Data hit returns at once; a miss falls through to a network read.
					if(getData_Net_Type()==Data_Net_Type.Loc_Data)
					{
						if(((Hashtable)ih).ContainsKey(sKey))
						{
							return (Bean)((Hashtable)ih)[sKey];
						}
					}
					else if(getData_Net_Type()==Data_Net_Type.Loc_Temp_Data)
					{
						// Loc_Temp_Data keeps the cached bean but still falls through, so every
						// call queues a network refresh and then returns the cached copy.
						if(((Hashtable)ih).ContainsKey(sKey))
						{
							temp =  (Bean)((Hashtable)ih)[sKey];
						}
					}
					else if(getData_Net_Type()==Data_Net_Type.Server_Data)
					{//当从数据层得到的对象为空时，则通过此方法
						// A parked Server_Data bean is handed out once: it is removed here, so the
						// next call for that key goes to the network again.
						if(TempTable.ContainsKey(sKey))
						{
							temp = (Bean)TempTable[sKey];
							TempTable.Remove(sKey);
							return temp;
						}
					}
					Debug.LogWarning("BeanManager getBean from IO  sKey="+sKey);
					// The request text is the bean class name and the key joined by a comma, for
					// example AssemblyCSharp.CardIdentify,abc|u7, with this manager attached.
					IOData newio = new IOData(IO_Type.ioRead,getBeanName()+","+sKey,this);
					newio.sourceType = IOSourcetype.sourceType_NET;
					newio.dataType = IODataType.dataType_Data;
					IOManager.getInstance().EnqueueOprateQueue(newio);
					if(temp!=null)
					{
						return temp;
					}
					// Callers get an empty-key Bean instead of null while the read is pending.
					return new Bean(string.Empty);//空指针隐患
				}
			}
			return new Bean(string.Empty);//空指针隐患
		}
		/// <summary>
		/// Does the same local lookups as getBean but queues no network read and ignores TempTable,
		/// so Server_Data managers always get an empty-key Bean here.
		/// </summary>
		public virtual Bean getBeanWithOutNet(string sKey)
		{
			if(StringDeal.isNull(sKey))
			{
				Debug.LogWarning("return nullreturn nullreturn nullreturn null");
				return null;
			}
			if(this.ih!=null)
			{								
				//操作Hash map类型的数据对象
				if(ih.GetType()==typeof(Hashtable))
				{
					Bean temp = null;
					if(getData_Net_Type()==Data_Net_Type.Loc_Data)
					{
						if(((Hashtable)ih).ContainsKey(sKey))
						{
							return (Bean)((Hashtable)ih)[sKey];
						}
					}
					//从临时的Table内得到临时的数据
					else if(getData_Net_Type()==Data_Net_Type.Loc_Temp_Data)
					{
						if(((Hashtable)ih).ContainsKey(sKey))
						{
							temp =  (Bean)((Hashtable)ih)[sKey];
							Debug.LogWarning("return beanTemp="+temp);
							return temp;
						}
					}
					return new Bean(string.Empty);//空指针隐患
				}
			}
			return new Bean(string.Empty);//空指针隐患
		}
		public virtual string getBeanName()
		{
			return "AssemblyCSharp.Bean";
		}
		public virtual void DealData(ButtonPara buttonPara,IOData iodata)
		{
			// iodata itself goes to putBean, which casts it to Bean and applies the usual key and
			// operation-type rules.
			if((Bean)iodata!=null)
			{
				putBean(iodata);
			}	
		}
		
		/**
		 * 根据Key删除Bean对象
		 * */
		public virtual void removeBean(string sKey)
		{			
			if(this.ih!=null)
			{
				//操作Hash map类型的数据对象
				if(ih.GetType()==typeof(Hashtable))
				{
					if(((Hashtable)ih).ContainsKey(sKey))
					{
						((Hashtable)ih).Remove(sKey);
					}
				}
			}
		}
		/**
		 * 将集合类型中的所有对象放入到Db内
		 * */
		public virtual void putAll2Db()
		{
		}
		/**
		 * 将集合中数据放到数据库内，然后删除集合中的所有数据
		 * */
		public virtual void removeAllDb()
		{
			// putAll2Db runs first so a subclass can save the collection before it is cleared; the
			// base version saves nothing.
			putAll2Db();
			removeAll();
		}
		/**
		 * 删除表内对象数据源值
		 * */
		public virtual void removeAll()
		{
			if(this.ih!=null)
			{
				//操作Hash map类型的数据对象
				if(ih.GetType()==typeof(Hashtable))
				{
					((Hashtable)ih).Clear();
				}
			}
		}
		/**
		 * 根据Key删除Bean对象不仅删除管理器内的内容，也删除数据库内的内容
		 * 需要特别注意对于一些永久性的操作如果在此进行可能回出现错误，请注意请注意
		 * */
		public virtual void removeBeanDb(string sKey)
		{
			// The base version removes only the in-memory entry; an override decides what happens
			// in the database.
			removeBean(sKey);
		}
		public virtual void removeUID(string sUID)
		{
			
		}
		public virtual int size()
		{
			if(this.ih!=null)
			{
				//操作Hash map类型的数据对象
				if(ih.GetType()==typeof(Hashtable))
				{
					return ((Hashtable)ih).Count;
				}
				//操作List类型的数据对象
				else if(ih.GetType()==typeof(ArrayList))
				{
					return ((ArrayList)ih).Count;
				}
			}
			// -1 means there is no collection or an unsupported collection type, as opposed to 0
			// for an empty one.
			return -1;
		}
		public virtual bool containsKey(string sKey)
		{
			if(this.ih!=null)
			{
				//操作Hash map类型的数据对象
				if(ih.GetType()==typeof(Hashtable))
				{
					return ((Hashtable)ih).ContainsKey(sKey);
				}
			}
			return false;
		}
		public virtual void Clear()
		{
			if(this.ih!=null)
			{
				//操作Hash map类型的数据对象
				if(ih.GetType()==typeof(Hashtable))
				{
					((Hashtable)ih).Clear();
				}
			}
		}
		public virtual ICollection keys()
		{
			if(this.ih!=null)
			{
				//操作Hash map类型的数据对象
				if(ih.GetType()==typeof(Hashtable))
				{
					return ((Hashtable)ih).Keys;
				}
			}	 
			return null;
		}
		
		public virtual ICollection values()
		{
			if(this.ih!=null)
			{
				//操作Hash map类型的数据对象
				if(ih.GetType()==typeof(Hashtable))
				{
					return ((Hashtable)ih).Values;
				}
			}	 
			return null;
		}
		
		//标识此类的数据是全局的数据还是局部的数据，默认都为Local Data
		public virtual bool isSystemData()
		{
			return true;
		}
		public virtual Data_Net_Type getData_Net_Type()
		{
			return Data_Net_Type.Loc_Data;
		}
		
		public void CreateTable(List<DBparameter> dbpara)
		{
			
			// Table definitions are appended to dbpara along a chain: this manager adds its own,
			// then the manager from getNextCreateIMP continues, until one returns null. For
			// example, CardIdentifyManager adds tbl_card_identify and then hands on to
			// CardScoreManager.
			myCreateTable(dbpara);
			CreateTableIMP  ti = getNextCreateIMP();
			if(ti!=null)
			{
				ti.CreateTable(dbpara);
			}
		}
		public virtual void myCreateTable(List<DBparameter> dbpara)
		{
		}
		public virtual  CreateTableIMP getNextCreateIMP()
		{
			return null;
		}
 		//能否排序的参数的位置
		public virtual int getComparePara()
		{
			return 0;
		}
		/**
		 * 根据参数得到排序后的List集合可多条组合查询
		 * */
		public List<Bean> getListFromCollection(string sComParePara=null,OrderType sOrder=OrderType.Asc,string[] sParaName=null,string[] sParaValue=null)
		{
			// With the default null sort key the arrays are {null} and {Asc}; their lengths match,
			// so Sort runs with a comparer that skips the null key and treats every pair as equal.
			return getListFromCollection(new string[]{sComParePara},new OrderType[]{sOrder},sParaName,sParaValue);
		}		
		public List<Bean> getListFromCollection(string[] sComParePara,OrderType[] sOrder,string[] sParaName,string[] sParaValue=null)
		{
 			if(this.ih!=null)
			{
				//操作Hash map类型的数据对象
				if(ih.GetType()==typeof(Hashtable))
				{
					List<Bean> templist = new List<Bean>(((Hashtable)ih).Count);
					// A null name array or an empty first name returns every bean; otherwise each
					// bean must pass CheckCondition.
					if(sParaName==null||StringDeal.isNull(sParaName[0]))
					{
						foreach(System.Object value in ((Hashtable)ih).Values)
						{
							templist.Add((Bean)value);							
						}
					}
					else
					{
						foreach(Bean value in ((Hashtable)ih).Values)
						{
							if(CheckCondition(value,sParaName,sParaValue))
							{
 								templist.Add((Bean)value);	
							}
						}
					}
					// Sorting needs one OrderType per sort key; when the counts differ, the
					// filtered list comes back unsorted.
					if(sComParePara==null||sComParePara.Length<=0||sComParePara.Length!=sOrder.Length)
					{
						return templist;
					}
					if(templist.Count>1)
					{
						// Getter methods are resolved on the first bean's type, so all beans in
						// the list are expected to share it.
						templist.Sort(new CompareIMPData<Bean>(sComParePara,templist[0].GetType(),sOrder));
					}
					return templist;
				}
			}			
			return null;//空指针隐患
		}
		
		/***
		 * 排序方法 
		 * **/
		public List<Bean> sortList(List<Bean> sourcelist,string[] sComParePara,OrderType[] sOrder,string[] sParaName,string[] sParaValue,int iSortSite,MethodInfo[] method)
		{
			// Sorts by several keys recursively: it sorts by key iSortSite, splits the list into
			// runs of equal values, sorts each run by the next key and joins the runs. Example:
			// ascending keys {level, score} turn (2,5),(1,9),(1,3) into (1,3),(1,9),(2,5).
			if(iSortSite>=sComParePara.Length)
			{
				return sourcelist;
			}
			List<Bean> templist = new List<Bean>(20);
			sourcelist.Sort(new CompareIMPData<Bean>(new string[]{sComParePara[iSortSite]},sourcelist[0].GetType(),new OrderType[]{sOrder[iSortSite]}));
			if(iSortSite>=sComParePara.Length-1)
			{
				return sourcelist;
			}
			ArrayList arrlist  = new ArrayList();
			int iOldValue = 0;
			List<Bean> templist2 = new List<Bean>();
			for(int i=0;i<sourcelist.Count;i++)
			{
				// Run values come from the caller's method[iSortSite], called with no arguments,
				// and must parse as integers.
				int icurValue = int.Parse(method[iSortSite].Invoke(sourcelist[i],bindingFlags,Type.DefaultBinder,null,null)+(string.Empty));
				if(i!=0&&iOldValue==icurValue)
				{
					templist2.Add(sourcelist[i]);
				}
				else
				{
					List<Bean> templist3 = new List<Bean>(20);
					templist3.Add(sourcelist[i]);
					arrlist.Add(templist3);
					templist2 = templist3;
					iOldValue = icurValue;
				}
			}
			for(int i=0;i<arrlist.Count;i++)
			{
				List<Bean> tempsrclist = (List<Bean>)arrlist[i];				
				tempsrclist = sortList(tempsrclist,sComParePara,sOrder,sParaName,sParaValue,iSortSite+1,method);
				for(int j=0;j<tempsrclist.Count;j++)
				{
					templist.Add(tempsrclist[j]);
				}
			}
			return templist;
			
		}
		private bool CheckCondition(System.Object o,string[] sParaName,string[] sParaValue)
		{
			if(sParaName==null||sParaName.Length<=0)
			{
				return true;	
			} 	
			for(int i=sParaName.Length-1;i>=0;i--)
			{
				// The placeholder GlobalGame:sUID is replaced by the current user id, and the
				// replacement is written back into the caller's sParaValue array.
				if("GlobalGame:sUID".Equals(sParaValue[i]))
				{
					sParaValue[i] = GlobalGame.sUID;	
				}
				// Conditions are joined by AND and compared as text, so an attribute value 5
				// matches only the string 5.
				if(!(T.getAttribute(o,sParaName[i])+(string.Empty)).Equals(sParaValue[i]))
				{
					return false;
				}
			}
			return true;
		}
	}
	public class CompareIMPData<T>:IComparer<T>
	{
		//属性值的比较器
		public System.Type t; 
		private System.Reflection.MethodInfo[] method;
		private System.Reflection.MethodInfo methodNext;
		private OrderType[] sordertype;
		public string sCompareAtt = string.Empty;
		public string sCompareAttNext = string.Empty;
		private System.Reflection.BindingFlags bindingFlags =System.Reflection.BindingFlags.DeclaredOnly |System.Reflection.BindingFlags.Instance |System.Reflection.BindingFlags.Public |System.Reflection.BindingFlags.NonPublic |System.Reflection.BindingFlags.SetField;
		//属性将比较属性的Method加入到比较器内
		public CompareIMPData(string[] sCompareAtt1,System.Type t,OrderType[] ordertype)
		{
			string[] sCompareAtt = sCompareAtt1;
			this.t = t;
			method = new System.Reflection.MethodInfo[sCompareAtt.Length];
			for(int i=0;i<sCompareAtt.Length;i++)
			{
				if(sCompareAtt[i]==null)
				{
					method[i] = null;	
				}
				else
				{
					// Type.GetMethod(string) finds only public methods; a property name falls back
					// to its getter, named get_ plus the name.
					method[i] = t.GetMethod(sCompareAtt[i]);
					if(method[i]==null)
					{
						method[i] = t.GetMethod("get_"+sCompareAtt[i]);
					}
				}
			}
			sordertype = ordertype;
		}
		public int Compare(T x,T y)
		{   
			try
			{
				for(int i=0;i<method.Length;i++)
				{
					if(method[i]==null)
					{
						continue;
					}
					object intValue1 = method[i].Invoke(x,bindingFlags,Type.DefaultBinder,null, null);
					object intValue2 = method[i].Invoke(y,bindingFlags,Type.DefaultBinder,null, null);
					 
					int int1 = 0; 
					int int2 = 0;
					
					// A colon in the first value switches both values to DateTime parsing, so text
					// such as 10:30 orders by time; equal texts move on to the next key.
					if((intValue1 + string.Empty).IndexOf(":")>=0)
					{
						System.DateTime t1 = System.DateTime.Parse(intValue1 + string.Empty);
						System.DateTime t2 = System.DateTime.Parse(intValue2 + string.Empty);
						if(OrderType.Asc.Equals(sordertype[i]))
						{
							if((intValue1 + string.Empty).Equals(intValue2 + string.Empty))
							{
								continue;
							}
							else
							{
								return t1.CompareTo(t2);	
							}
						}
						else
						{
							if((intValue1 + string.Empty).Equals(intValue2 + string.Empty))
							{
								continue;
							}
							else
							{
								return 0-(t1.CompareTo(t2));	
							}
						}
					}
					if(StringDeal.isNull(intValue1 + string.Empty))
					{
						intValue1 = 0;
					}
					if(StringDeal.isNull(intValue2 + string.Empty))
					{
						intValue2 = 0 ;
					}
					int1 =  int.Parse(intValue1+(string.Empty));
					int2 =  int.Parse(intValue2+(string.Empty));
					if(OrderType.Asc.Equals(sordertype[i]))
					{
						
						if(int1==int2)
						{
							continue;
						}
						else
						{
							// Ascending example: values 3 and 7 give -4, so x sorts first;
							// descending gives 4.
							return int1-int2;		
						}
					}
					else
					{
						 if(int1==int2)
						 {
						  	continue;	 
						 }
						 else 
						{
							return int2-int1;		
						}
					}
				}
			}
			catch(Exception e)
			{
				Debug.LogException(e);
			}
			// Reached when every key ties, has no method, or fails to invoke or parse, so such
			// pairs keep no defined order under List.Sort.
			return 0;
		}
	}
}
