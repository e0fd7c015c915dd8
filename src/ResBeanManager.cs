/*
 * Loads the server resource manifest from persistentDataPath into a Hashtable of ResBean entries
 * keyed by "reslocalpath|resname". The file is JSON shaped as resconf[].resversioninfo[] with
 * every field stored as a string, the same layout ResOldBeanManager reads and writes for the local
 * manifest.
 */
using UnityEngine;
using System.Collections;

using System.IO;
using LitJson;
using System;

namespace AssemblyCSharp
{
    public class ResBeanManager : BeanManager, StartGameIMP
    {
        /// <summary>
        /// Collection name, size and Hashtable type are set before initConllection, which uses
        /// them.
        /// </summary>
        public ResBeanManager()
        {
            this.sConllectionName = "ResBeanManager,sRes";
            this.iConllectioninitNum = 2;
            this.collectiontype = typeof(Hashtable);
            initConllection();
        }

        public override bool isSystemData()
        {
            return true;
        }

        public override string getBeanName()
        {
            // Full type name of the bean class this manager stores.
            return "AssemblyCSharp.ResBean";
        }

        //从本地data文件里进行数据读取转换
        /// <summary>
        /// 加载本地data文件
        /// </summary>
        public void dosthOnStartGame()
        {
            // Reads the file in one piece; fResSize and isres are stored as strings and parsed
            // here. A missing file or a bad entry throws, which is logged and ends the load,
            // leaving any entries already read in the collection.
            StreamReader sr = null;
            try
            {
                sr = File.OpenText(Application.persistentDataPath + "//" + ResOldBeanManager.NewResTxtName);
                string mytext = sr.ReadToEnd();  //一次性读完文件里面的内容
                JsonData Linfodata = JsonMapper.ToObject(mytext); //内容读取出来

                JsonData Memconf = Linfodata["resconf"];  //读取资源配置文件里面的内容
                for (int i = 0; i < Memconf.Count; i++)
                {
                    JsonData Labelconf = (JsonData)Memconf[i]["resversioninfo"];
                    for (int j = 0; j < Labelconf.Count; j++)
                    {
                        string Labelreslocalpath = (string)Labelconf[j]["reslocalpath"];
                        string Labelresversion = (string)Labelconf[j]["resversion"];
                        string Labelresname = (string)Labelconf[j]["resname"];
                        string Labelusesence = (string)Labelconf[j]["usesence"];
                        float LabelfResSize = float.Parse((string)Labelconf[j]["fResSize"]);
                        int Labelisres = int.Parse((string)Labelconf[j]["isres"]);


                        // The key joins path and name with "|", matching ResOldBean keys so the
                        // two manifests can be compared entry by entry.
                        ResBean embean = new ResBean(Labelreslocalpath + "|" + Labelresname);
                        embean.OpsLocalResLoadPath = Labelreslocalpath;
                        embean.OpsName = Labelresname;
                        embean.OpsVersion = Labelresversion;
                        embean.OpsScenceInUse = Labelusesence;
                        embean.OpfResSize = LabelfResSize;
                        embean.Opisres = Labelisres;
                        BeanManager.getManagerInstance("ResBeanManager").putBean(embean);//把缓存和新数据 放数据管理处理 ，找出需要更新的更新掉，其他保留旧资源
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.ToString());
            }
            finally
            {
                // The reader is closed whether or not parsing succeeded.
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
            }
        }

        public int getStartSeq()
        {
            return 0;
        }
    }
}
