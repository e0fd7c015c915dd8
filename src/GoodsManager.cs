/*
 * Keeps system goods as a tree in the inherited ih ArrayList: top-level GoodsTree nodes match the
 * first comma-separated tag of a goods index, and each node's subTree holds the nodes for the next
 * tag. DosthBeforeLogin loads tbl_goods when the manager is empty, initBeanBySDR maps each row to
 * a GoodsBean, putBean files it under its path, and getTree walks that path back for lookups.
 */
using UnityEngine;
using System.Collections;
using System;
namespace AssemblyCSharp
{
	
	public class  GoodsManager : BeanManager ,LoginIMP,BagIMP
	{
		
		public GoodsManager()
		{
			collectiontype= 	typeof( System.Collections.ArrayList);
			
			sTableName = "tbl_goods";
			
			
			sConllectionName = "GoodsManager,sColName";
			
			
			
			iConllectioninitNum = 2;
			
			initConllection();
			
		}
		
		
		
		public override bool isSystemData()
		{
			return true;
		}
		
		
		/// <summary>
		/// Example: OpsDetail "1,2" with OpiBasicNum 5 adds 1*5 + 2*5 = 15 to opiTotalBags. A
		/// missing bag or empty detail adds 0, and the result is always true.
		/// </summary>
		public bool getBagsNum()
		{
			int iNum = 0;
			
			BagsManager bm = ((BagsManager)BeanManager.getManagerInstance("BagsManager"));
			
			BagsBean bagsbean = (BagsBean)bm.getBeanWithOutNet("store|" + GlobalGame.sUID);
			
			if(bagsbean != null && bagsbean.OpsDetail.Length != 0)
			{
				string[] temp = bagsbean.OpsDetail.Split(',');
				foreach(string s in temp)
				{
					iNum += Convert.ToInt32(s) * bagsbean.OpiBasicNum;
				}
			}
			
			bm.opiTotalBags += iNum;
			
			return true;
		}
		
		
		
		public bool DosthBeforeLogin()
		{
			// Loading is skipped once size() reports any beans, so the table is read only while
			// empty.
			if(size()<=0)
			{
				DBparameter  dbp  =  new DBparameter();
				dbp.tableName = this.sTableName;
				dbp.cols = new string[]{"*"};
			
				initBeanFromTable(dbp);
				
				showGoodsTree();
			}
			
			return true;
		}
		
		
		public	override 	Bean		initBeanBySDR(mySqliteReader sqReader,DBManager2 db2,DBManager2 db3)
		{
			return new GoodsBean(sqReader.getStr("sGoodsID")){
				opsForeignID =sqReader.getStr("foreignKey"),
				opsGoodsName =sqReader.getStr("sName"),
				opsGoodsIndex =sqReader.getStr("sIndex"),
				opiGoldPrice =sqReader.getInt("iGoldPrice"),
				opiSilverPrice =sqReader.getInt("iSilverPrice"),
				opsIntro =sqReader.getStr("sIntro")
				};
		}
		
		
		/// <summary>
		/// Returns null on an empty key or index, or when the path does not resolve; otherwise the
		/// first bean in that node whose key equals sKey.
		/// </summary>
		public Bean getBean(string sKey,string sIndex)
		{
			if(StringDeal.isNull(sKey)|| StringDeal.isNull(sIndex))
			{
				return null;
			}
			GoodsTree tree = getTree(sIndex);
			if(tree!=null && tree.beanList!=null)
			{
				foreach(GoodsBean bean in tree.beanList)
				{
					if(bean.getKey() == sKey)
					{
						return bean;
					}
				}
				
			}
			return null;
		}
		
		
		/// <summary>
		/// Same search as getBean but matched on opsGoodsName, so with duplicate names the first
		/// filed bean wins.
		/// </summary>
		public Bean getBeanByName(string sName,string sIndex)
		{
			if(StringDeal.isNull(sName)|| StringDeal.isNull(sIndex))
			{
				return null;
			}
			GoodsTree tree = getTree(sIndex);
			if(tree!=null && tree.beanList!=null)
			{
				foreach(GoodsBean bean in tree.beanList)
				{
					if(bean.opsGoodsName == sName)
					{
						return bean;
					}
				}
				
			}
			return null;
		}
		
		
		
		/// <summary>
		/// Example: "a,b" matches top tag a, then b among a's children. When a tag is not found the
		/// walk keeps its last match, and the final check returns that node only if its tag equals
		/// the last path tag.
		/// </summary>
		public GoodsTree getTree(string sIndex)
		{
			
			if(StringDeal.isNull(sIndex))
			{
				return null;
			}
			if(ih == null)
			{
				return null;
			}
			string[] sIndexs = sIndex.Split(',');
			
			
			ArrayList  list  =  (ArrayList)ih;
			
			GoodsTree  tree =null;
			for(int i=0;i<sIndexs.Length;i++)
			{
				foreach(GoodsTree t in list)
				{
					
					if(t.tag == sIndexs[i])
					{
						list = t.subTree;
						tree = t;
						break;
					}
				}
				
				
			}
			
			if( tree != null && sIndexs.Length >= 1)
			{
				if(tree.tag == sIndexs[sIndexs.Length - 1])
				{
					return tree;
				}
				
			}
			
			
			return null;
		}
		
		
		public override  void putBean(object obean)
		{
			GoodsBean bean = (GoodsBean)obean;
			if(bean == null || StringDeal.isNull(bean.getKey()))
			{
				return;
			}
			
			if(ih != null)
			{
				
				// Beans are filed only for data type 0 or Loc_Temp_Data, and only when ih is an
				// ArrayList; otherwise putBean does nothing.
				if((int)this.getData_Net_Type() == 0 || this.getData_Net_Type() == Data_Net_Type.Loc_Temp_Data)
				{
					
					if(ih.GetType()==typeof( System.Collections.ArrayList))
					{
						
						string[] indexs  = bean.opsGoodsIndex.Split(',');
						
						
						
						ArrayList  arrays  =  (ArrayList)ih;
						ArrayList  tempArrays  = null;
						tempArrays = arrays;
						GoodsTree  tree =null;
						
						for(int i=0;i<indexs.Length;i++)
						{
							foreach(GoodsTree t in arrays)
							{
								
								if(t.tag == indexs[i])
								{
									arrays = t.subTree;
									tree = t;
									break;
								}
							}
							
							// arrays still equal to tempArrays means no node matched this tag, so
							// a new node, with the previous tag as father, is appended at this
							// level and the walk continues into it.
							if(arrays == tempArrays)
							{
								
								GoodsTree t = null;
								
								if(i == 0)
								{
									t = new GoodsTree(indexs[i],null);
								}else
								{
									t = new GoodsTree(indexs[i],indexs[i-1]);
								}
								
								arrays = t.subTree;
								tree = t;
								tempArrays.Add(t);
								
							}
							tempArrays = arrays;
							
						}
						
						
						if(tree.beanList == null)
						{
							tree.beanList = new ArrayList();
						}
						tree.beanList.Add(bean);
						
						
						version += 0.1;
						
					}
				}
				
			}
			
		}


		
		
		public  override   string getBeanName()
		{
			return "AssemblyCSharp.GoodsBean";
		}
		
		
		private void showGoodsTree()
		{
			ArrayList list = (ArrayList)ih;
			
			foreach(GoodsTree tree in list)
			{
				tree.showSubTree();
			}
			
		}
		
		
		
		
	}
}
