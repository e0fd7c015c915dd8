/*
 * Manages the benefit system table. It sets up its table and collection settings, and before login
 * it fills itself from the local table when empty. It turns each SQLite row into a BenefitSysBean
 * keyed by benefit name and describes the table's columns for creation.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace AssemblyCSharp
{
/// <summary>
/// 类说明：福利系统表管理类
/// </summary> 
public class BenefitSysBeanManager:BeanManager,LoginIMP
{
	public BenefitSysBeanManager()
	{
		// These settings are assigned before initConllection runs, so they are already in place
		// for it.
		sTableName = "tbl_sys_benefit";
		this.sConllectionName = "BenefitSysBeanManager,sColName";
		this.iConllectioninitNum = 2;
		this.collectiontype = typeof(System.Collections.Hashtable);
		initConllection();
	}
	
	/// <summary>
	/// 是否是系统表数据
	/// </summary>
	/// <returns>是否是系统表数据</returns>
	public override bool isSystemData ()
	{
		// Marks these records as system data, unlike the box user table, whose manager returns
		// false.
		return true;
	}
	
	/// <summary>
	/// 取得对应的Bean名称
	/// </summary>
	/// <returns>对应的Bean名称</returns>
	public override string getBeanName ()
	{
		return "AssemblyCSharp.BenefitSysBean";
	}
	

	/// <summary>
	/// 从网络上取数据前，有些事情要做,返回true，表示数据已经从网上初始化成功，返回false，表示数据还没初始化成功。
	/// </summary>
	public bool DosthBeforeLogin()
	{
			// Every column is loaded only when nothing is held yet, so repeated calls do not
			// reload, and the result is true in both cases.
			if (this.size () <=0) {
				DBparameter dbpara2 = new DBparameter ();
				dbpara2.tableName = sTableName;
				dbpara2.cols = new string[]{ "*" };
				this.initBeanFromTable (dbpara2);
			}
			return true;
	}

	/// <summary>
	/// 根据mySqliteReader提供的数据初始化出该类的一个实例
	/// </summary>
	/// <param name="sqReader">数据读取器</param>
	/// <returns>根据mySqliteReader提供的数据初始化出该类的一个实例</returns>
	public override Bean initBeanBySDR (mySqliteReader sqReader, DBManager2 db2, DBManager2 db3)
	{
		BenefitSysBean bean = null;
		try {
			// The benefit name serves both as the constructor key and as OpbenefitName, and getKey
			// returns it.
			bean = new BenefitSysBean (sqReader.getStr ("benefitName"))
			{
				OpbenefitName = sqReader.getStr ("benefitName"),
				OpbenPic = sqReader.getStr ("benPic"),
				OpbenInfo = sqReader.getStr ("benInfo"),
				OpbenStyle = sqReader.getStr ("benStyle"),
				OpiBigStyleNum = sqReader.getInt ("iBigStyleNum"),
				OpiSmallStyleNum = sqReader.getInt ("iSmallStyleNum"),
				OpiRequireNums = sqReader.getInt ("iRequireNums"),
				OpsLogicName = sqReader.getStr ("sLogicName")
			};		
			return bean;
		} catch (Exception e) {
			// A failed read is logged and yields null instead of a bean.
			UnityEngine.Debug.LogException (e);
		}
		return null;
	}
	
	/// <summary>
	/// 构造表结构
	/// </summary>
	/// <param name="dbpara">构造表结构SQL语句</param>
	public override void myCreateTable (List<DBparameter> dbpara)
	{
		try {
			DBparameter dbparaSql = new DBparameter ();
			dbparaSql.tableName = sTableName;
			// These column names match the ones initBeanBySDR reads, but changing either list
			// will not update the other.
			dbparaSql.cols = new string[]{ "benefitName",
				"benStyle",
				"benInfo",
				"benPic",
				"iBigStyleNum",
				"iSmallStyleNum",
				"iRequireNums",
				"sLogicName"
			};
			// Types pair with the column names by index: four text columns, then three integers,
			// then text.
			dbparaSql.colType = new string[]{ "text",
				"text",
				"text",
				"text",
				"integer",
				"integer",
				"integer",
				"text"
			};
			dbpara.Add (dbparaSql);		
		} catch (Exception ex) {
			ex.ToString ();
		}
	}
	
	/// <summary>
	/// 取得下级表创建动作对象
	/// </summary>
	/// <returns>下级表创建动作对象</returns>
	public override CreateTableIMP getNextCreateIMP ()
	{
		// Null means no dependent table creation follows this one.
		return null;
	}
}
}
