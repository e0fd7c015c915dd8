/*
 * Caches monster rows from tbl_monster as MonsterBean objects in a Hashtable-backed collection.
 * DosthBeforeLogin fills the cache from the table when it is empty, and initBeanBySDR turns each
 * reader row into a bean. myCreateTable contributes the table's column definitions, and
 * getNextCreateIMP hands table creation on to BigSessionManager. The data is marked as system
 * level.
 */
using System.Collections;
using System;
using SQLite4Unity3d;
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class MonsterBeanManager : BeanManager, LoginIMP
    {
        public MonsterBeanManager()
        {
            /* 配置Bean的表名，用于初始化可能不是此表名*/
            sTableName = "tbl_monster";
            /*配置Bean缓存的数量*/
            sConllectionName = "MonsterBeanManager,sColName";
            // Starting size of the bean cache.
            iConllectioninitNum = 10;
            collectiontype = typeof(Hashtable);
            /*初始化Bean的缓存，需要将初始化Bean初始长度放到所有setting之后*/
            initConllection();

        }
        /// <summary>
        /// 是否是系统级的数据（不会因为注销等原因删除）
        /// </summary>
        public override bool isSystemData()
        {
            return true;
        }
        /// <summary>
        /// 初始化manager,在登陆服务器的时候统一调用，如果在下载的时候修改需要重新redo无论是否登陆
        /// </summary>
        public bool DosthBeforeLogin()
        {
            // Matches the hook name that DoLogin hands on through LoginIMP. A non-empty cache
            // skips the read, so a later login reuses the rows already loaded. The method returns
            // true whether or not rows were read.
            if (size() <= 0)
            {
                DBparameter dbpara = new DBparameter();
                dbpara.tableName = sTableName;
                // Selects every column; initBeanBySDR then picks the ones it needs by name.
                dbpara.cols = new string[] { "*" };
                initBeanFromTable(dbpara);
            }
            return true;
        }

        public override Bean initBeanBySDR(mySqliteReader sqReader, DBManager2 db2, DBManager2 db3)
        {
            // Reads the skill and monster type columns as well, which the create-table list also
            // defines.
            MonsterBean _MonsterBean = new MonsterBean(sqReader.getStr("sMonsterID"))
            {
                OpiCow = sqReader.getInt("iCow"),
                OpsResourceName = sqReader.getStr("sResourceName"),
                OpiRound = sqReader.getInt("iRound"),
                OpiRow = sqReader.getInt("iRow"),
                OpiSessionRound = sqReader.getInt("iSessionRound"),
                OpsAttributeType = sqReader.getStr("sAttributeType"),
                OpsMonsterTypeID = sqReader.getStr("sMonsterTypeID"),
                OpsSmallSessionID = sqReader.getStr("sSmallSessionID"),
                OpsAtlasNameForTK2D = sqReader.getStr("sAtlasNameForTK2D"),
                OpsSkillId=sqReader.getStr("sSkillId"),
                OpsMonsterType=sqReader.getStr("sMonsterType"),
            };
            return _MonsterBean;
        }

        public override void myCreateTable(List<DBparameter> dbpara)
        {
            DBManager2 db2 = null;
            try
            {
                db2 = new DBManager2();
                DBparameter _dbpara = new DBparameter();
                _dbpara.tableName = sTableName;
                // Twelve names and twelve types pair by index. iRound, iRow, iCow and
                // iSessionRound are integer and the rest are text, so add or reorder both arrays
                // together.
                _dbpara.cols =new string[] { "sMonsterID", "sAttributeType", "iRound", "sResourceName", "iRow", "iCow", "sMonsterTypeID", "sSmallSessionID", "iSessionRound", "sMonsterType", "sAtlasNameForTK2D", "sSkillId" };
                _dbpara.colType = new string[] { "text", "text", "integer",
                "text","integer","integer","text",
                "text","integer","text","text","text"};
                // This only appends to the caller's list; no table is created here.
                dbpara.Add(_dbpara);
            }
            catch (Exception e)
            {
                // An exception is swallowed, leaving the list without this table's entry.
                e.ToString();
            }
            finally
            {
                if (db2 != null)
                {
                    // The connection opened above is closed even when building the parameters
                    // fails.
                    db2.CloseSqlConnection();
                }
            }
        }
        public override CreateTableIMP getNextCreateIMP()
        {
            // Links the create chain on to BigSessionManager.
            return BeanManager.getManagerInstance("BigSessionManager");
        }

        public override string getBeanName()
        {
            return "AssemblyCSharp.MonsterBean";
        }
    }

}
