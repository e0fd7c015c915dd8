/*
 * Manages the skill table "tbl_skill_sys". The constructor sets the table and a Hashtable
 * collection, then calls initConllection. DosthBeforeLogin loads all rows, but only if none are
 * held yet. initBeanBySDR maps each row to a SkillSysBean keyed by sSkillId. myCreateTable adds
 * the ten-column schema, and getNextCreateIMP passes table creation on to SkillEffTypeManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class SkillSysManager : BeanManager, CreateTableIMP, LoginIMP
    {

         public SkillSysManager()
            : base()
        {
            sTableName = "tbl_skill_sys";
            sConllectionName = "SkillSysManager,sColName";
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
             // The table is read only when the collection is empty, so a second login keeps the
             // loaded rows.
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

             // Every column is copied into a property; iSkillRound and iSkilllast are read with
             // getInt, and all the others as strings.
             SkillSysBean ucp = new SkillSysBean(sqReader.getStr("sSkillId"))
             {

                 OpsPara1 = sqReader.getStr("sPara1"),
                 OpsPara2 = sqReader.getStr("sPara2"),
                 OpsSkillAttribute= sqReader.getStr("sSkillAttribute"),
                 OpsSkillName = sqReader.getStr("sSkillName"),
                 OpiSkillRound = sqReader.getInt("iSkillRound"),
                 OpiSkilllast = sqReader.getInt("iSkilllast"),
                 OpsSkillIntro = sqReader.getStr("sSkillIntro"),
                 OpsSkillType = sqReader.getStr("sSkillType"),
                 OpsSkillNameSound = sqReader.getStr("sSkillNameSound")
       

             };

             return ucp;
         }

         public override void myCreateTable(List<DBparameter> dbpara)
         {
             try
             {
                 DBparameter dbpar = new DBparameter();
                 dbpar.tableName = sTableName;

                 // cols and colType are matched by position: the sixth column, iSkillRound, gets
                 // the sixth type, "integer", and so does iSkilllast.
                 dbpar.cols = new string[] { 
                    "sSkillId",
                    "sSkillName",
                    "sPara1",
                    "sPara2",
                    "sSkillAttribute",
                    "iSkillRound",
                    "iSkilllast",
                    "sSkillType",
                    "sSkillIntro",
                    "sSkillNameSound"           
                  

                };

                 dbpar.colType = new string[] {  
                    "text" , "text" , "text" , "text" , "text" ,"integer",
                     "integer",
                      "text" ,
                     "text" ,
                      "text" }; 
                 // The schema is only appended to the caller's list; if an exception is thrown
                 // before this line, it is swallowed and nothing is added.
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
             // Passes table creation on to SkillEffTypeManager, which in turn passes it to
             // CardSysManager.
             return BeanManager.getManagerInstance("SkillEffTypeManager");
         }

         public override string getBeanName()
         {
             return "AssemblyCSharp.SkillSysBean";
         }
     


    }
}
