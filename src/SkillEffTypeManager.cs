/*
 * Manages the skill-type to effect-type table "tbl_skill_eff_sys". The constructor sets the table
 * name and a Hashtable collection before initConllection. DosthBeforeLogin loads every row, but
 * only when the collection is empty. initBeanBySDR turns each row into a SkillEffectTypeBean,
 * myCreateTable adds the two-column text schema, and getNextCreateIMP passes table creation on to
 * CardSysManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace AssemblyCSharp
{
    public class SkillEffTypeManager:BeanManager,CreateTableIMP,LoginIMP
    {
        public SkillEffTypeManager()
            : base()
        {
            sTableName = "tbl_skill_eff_sys";
            sConllectionName = "SkillEffTypeManager,sColName";
            iConllectioninitNum = 15;
            collectiontype = typeof(System.Collections.Hashtable);
            initConllection();
        }


        public override bool isSystemData()
        {
            return true;
        }


        public bool DosthBeforeLogin()
        {
            // Rows are read only while the collection is empty, so repeated logins do not reload
            // the table.
            if (size() <= 0)
            {
                DBparameter dbpara = new DBparameter();
                dbpara.tableName = sTableName;
                dbpara.cols = new string[] {
                    "*"
                };
                initBeanFromTable(dbpara);
            }
           
            return true;
        }

        public override Bean initBeanBySDR(mySqliteReader sqReader, DBManager2 db2, DBManager2 db3)
        {

            // The sSkillType column becomes the bean key.
            SkillEffectTypeBean ucp = new SkillEffectTypeBean(sqReader.getStr("sSkillType"))
            {
               
                OpsSkillEffType = sqReader.getStr("sSkillEffType")
            };

            return ucp;
        }
        public override void myCreateTable(List<DBparameter> dbpara)
        {
            try
            {
                DBparameter dbpar = new DBparameter();

                dbpar.tableName = sTableName;
                dbpar.cols = new string[] { 
                    "sSkillType",
                    "sSkillEffType"
                    
                
                };

                dbpar.colType = new string[] {  
                    "text" ,
                     "text"};
                // The schema is only appended to the caller's list; an exception here is
                // swallowed, and then nothing is added.
                dbpara.Add(dbpar);
            }
            catch (System.Exception e)
            {
                e.ToString();
            }
            finally
            {



            }
        }

        public override CreateTableIMP getNextCreateIMP()
        {
            // The next manager in the table-creation chain.
            return BeanManager.getManagerInstance("CardSysManager");
        }

        public override string getBeanName()
        {
            // Fully qualified type name of the beans this manager builds.
            return "AssemblyCSharp.SkillEffectTypeBean";
        }
    }
}
