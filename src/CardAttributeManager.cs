/*
 * Keeps CardAttributeBean rows in a Hashtable and ties them to the tbl_card_att table. It supplies
 * the column layout for table creation and builds one bean per row read. As a LoginIMP, it loads
 * the whole table before login, but only when nothing is loaded yet. Table creation then continues
 * with MonsterTypeManager.
 */
namespace AssemblyCSharp
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    public class CardAttributeManager : BeanManager, CreateTableIMP, LoginIMP
    {
        public CardAttributeManager()
        {
            this.sTableName = "tbl_card_att";
            this.sConllectionName = "CardAttributeManager,sColName";
            this.iConllectioninitNum = 15;
            this.collectiontype = typeof(Hashtable);
            this.initConllection();
        }

        public bool DosthBeforeLogin()
        {
            // Loads only when the collection is empty, so later logins reuse the rows already
            // cached. It returns true either way, so the login always proceeds.
            if (this.size() <= 0)
            {
                DBparameter dbPara = new DBparameter();
                dbPara.tableName = this.sTableName;
                dbPara.cols = new string[] { "*" };
                this.initBeanFromTable(dbPara);
            }
            return true;
        }

        public override string getBeanName() => 
            "AssemblyCSharp.CardAttributeBean";

        public override int getComparePara() => 
            6;

        public override CreateTableIMP getNextCreateIMP() => 
            BeanManager.getManagerInstance("MonsterTypeManager");

        public override void myCreateTable(List<DBparameter> dbpara)
        {
            try
            {
                DBparameter item = new DBparameter();
                item.tableName = this.sTableName;
                // Column names and types are paired by index: sCardID is text and the seven stats
                // are integers. These names must match those read in initBeanBySDR.
                item.cols = new string[] { "sCardID", "iAttack", "iDefence", "iHP", "iUpAttack", "iUpDefence", "iUpHP", "iNum" };
                item.colType = new string[] { "text", "integer", "integer", "integer", "integer", "integer", "integer", "integer" };
                dbpara.Add(item);
            }
            catch (Exception exception1)
            {
                exception1.ToString();
            }
        }

        /// <summary>
        /// One bean per row, keyed by sCardID, with each stat read by its column name.
        /// </summary>
        public override Bean initBeanBySDR(mySqliteReader sqReader, DBManager2 db2, DBManager2 db3) => 
            new CardAttributeBean(sqReader.getStr("sCardID")) { OpiAttack = sqReader.getInt("iAttack"), OpiDefence = sqReader.getInt("iDefence"), OpiHP = sqReader.getInt("iHP"), OpiUpAttack = sqReader.getInt("iUpAttack"), OpiUpDefence = sqReader.getInt("iUpDefence"), OpiUpHP = sqReader.getInt("iUpHP"), OpiNum = sqReader.getInt("iNum") };

        public override bool isSystemData() => 
            true;
    }
}
