/*
 * Keeps the local resource manifest, the versions of packs already on the device, as a Hashtable
 * of ResOldBean entries mirrored to the file ResTxtName. dosthOnStartGame loads that file at
 * startup, and ResBeanBasic updates entries after downloading. putAll2Db then rewrites the whole
 * file in the same JSON layout it is read from.
 */
using UnityEngine;
using System.Collections;

using System.IO;
using LitJson;
using System.Text;
using System;

namespace AssemblyCSharp
{
    public class ResOldBeanManager : BeanManager, StartGameIMP
    {

        private ArrayList infoall;
        private string path = string.Empty;
        private string stringToEdit=string.Empty;


        /// <summary>
        /// Local manifest file, written by putAll2Db and read back by dosthOnStartGame.
        /// </summary>
        public static readonly String ResTxtName = "myjsontest.txt";
        /// <summary>
        /// Server manifest file, read by ResBeanManager.dosthOnStartGame.
        /// </summary>
        public static readonly String NewResTxtName = "newmyjsontest.txt";
        public ResOldBeanManager()
        {
            this.sConllectionName = "ResOldBeanManager,sResOld";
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
            return "AssemblyCSharp.ResOldBean";
        }

        /// <summary>
        /// 读取txt文件里的内容 缓存   主要是为了写入的
        /// </summary>
        /// <param name="path"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private ArrayList LoadFile(string path, string name)
        {//加载本地data
            // Returns the file's lines in order, or null when it cannot be opened; an empty file
            // gives an empty list.
            StreamReader sr = null;
            try
            {
                sr = File.OpenText(path + "//" + name);

            }
            catch (Exception ex)////报错则返回空
            {
                return null;
            }
            string line;
            ArrayList arrlist = new ArrayList();
            while ((line = sr.ReadLine()) != null)
            {
                arrlist.Add(line);
            }
            sr.Close();
            sr.Dispose();
            
            return arrlist;
        }

        private void CreateFile(string path, string name, string info)
        {
            // Appends info as a new line, creating the file first if it is missing, so repeated
            // calls add lines rather than replace them.
            StreamWriter sw;
            FileInfo t;
            t = new FileInfo(path + "//" + name);
            if (!t.Exists)
            {
                sw = t.CreateText();
            }
            else
            {
                sw = t.AppendText();

            }
            sw.WriteLine(info);
            sw.Close();
            sw.Dispose();
        }


        /// <summary>
        /// 读取data文件，创建data缓存
        /// </summary>
        public void dosthOnStartGame()
        {
            // Reads from GlobalGame.persistentDataPath, while putAll2Db writes under
            // Application.persistentDataPath. Any error, such as a missing file, is logged and
            // leaves the entries read so far. With no local entries, every server pack whose
            // version differs from the packaged one counts as new.
            StreamReader sr = null;
            try
            {
                sr = File.OpenText(GlobalGame.persistentDataPath + "//" + ResOldBeanManager.ResTxtName);
                string mytext = sr.ReadToEnd();
                JsonData Linfodata = JsonMapper.ToObject(mytext);

                JsonData Memconf = Linfodata["resconf"];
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


                        // Same "path|name" key as ResBean, so checkNeedDown can match each server
                        // entry to its local one.
                        ResOldBean embean = new ResOldBean(Labelreslocalpath + "|" + Labelresname);
                        embean.OpsLocalResLoadPath = Labelreslocalpath;
                        embean.OpsName = Labelresname;
                        embean.OpsVersion = Labelresversion;
                        embean.OpsScenceInUse = Labelusesence;
                        embean.OpfResSize = LabelfResSize;
                        embean.Opisres = Labelisres;
                        BeanManager.getManagerInstance("ResOldBeanManager").putBean(embean);
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.ToString());
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
            }
        }

        public override void putAll2Db()
        {
            // Only a Hashtable collection is written out; the base class's putAll2Db runs either
            // way.
            if (ih != null && ih.GetType() == typeof(Hashtable))
            {
                String path = Application.persistentDataPath + "//" + ResOldBeanManager.ResTxtName;
                FileInfo t;
                t = new FileInfo(path);
                if (File.Exists(path))
                {
                    // The old file is deleted before writing, so if writing fails the file is left
                    // missing or empty until the next save.
                    File.Delete(path);
                }
                StreamWriter fileStream = null;
                StringBuilder sb=null;
                JsonWriter wr = null;
                try
                {
                    fileStream = t.CreateText();
                    sb = new StringBuilder();
                    wr = new JsonWriter(sb);

                    // Produces {"resconf":[{"resversioninfo":[...]}]}, a single resconf element
                    // holding every entry, the shape both manifest readers walk.
                    wr.WriteObjectStart();
                    wr.WritePropertyName("resconf");
                    wr.WriteArrayStart();
                    wr.WriteObjectStart();
                    wr.WritePropertyName("resversioninfo");
                    wr.WriteArrayStart();
                    //遍历hashtable
                    ResOldBean on = null;
                    string sLabelreslocalpath;
                    string sLabelresversion;
                    string sLabelresname;
                    string sLabelusesence;
                    float fLabelfResSize;
                    int iLabelisres;
                    // Hashtable order is not defined, so entries may appear in the file in any
                    // order.
                    foreach (DictionaryEntry c in (Hashtable)ih)
                    {
                        on = (ResOldBean)c.Value;

                        sLabelreslocalpath = on.OpsLocalResLoadPath;
                        sLabelresversion = on.OpsVersion;
                        sLabelresname = on.OpsName;
                        sLabelusesence = on.OpsScenceInUse;
                        fLabelfResSize = on.OpfResSize;
                        iLabelisres = on.Opisres;

                        wr.WriteObjectStart();
                        wr.WritePropertyName("reslocalpath");
                        wr.Write(sLabelreslocalpath);
                        wr.WritePropertyName("resversion");
                        wr.Write(sLabelresversion);
                        wr.WritePropertyName("resname");
                        wr.Write(sLabelresname);
                        wr.WritePropertyName("usesence");
                        wr.Write(sLabelusesence);
                        wr.WritePropertyName("fResSize");
                        // Size and isres are written as strings because both readers cast each
                        // field to string before parsing; a size of 1.5 is stored as "1.5".
                        wr.Write(fLabelfResSize+string.Empty);
                        wr.WritePropertyName("isres");
                        wr.Write(iLabelisres+string.Empty);
                        wr.WriteObjectEnd();
                        
                    }

                    wr.WriteArrayEnd();
                    wr.WriteObjectEnd();
                    wr.WriteArrayEnd();
                    wr.WriteObjectEnd();

                    // The JSON is built in memory and reaches the file as one line only after
                    // every entry has been written.
                    fileStream.WriteLine(sb.ToString());
                    
                }
                catch (Exception e)
                {
                    Debug.Log(e.ToString());
                }
                finally
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                        fileStream.Dispose();
                    }
                }
            }

            // Called after the file is written.
            base.putAll2Db();
        }
        public int getStartSeq()
        {
            return 0;
        }

    }
}
