/*
 * Runs the resource update at startup as a coroutine. It loads the server manifest and asks
 * ResOldBeanBasic which packs are new or changed. It downloads those packs into persistentDataPath
 * while advancing a progress bar by up to 0.8. It then records the server versions in the local
 * manifest and saves it. Completion is signalled through QQLoginButton.isDownAllRes and the
 * GlobalGame.isDownLoadRes event, both set only after the local manifest has been written.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

using System.IO;
using LitJson;
using System;

namespace AssemblyCSharp
{
    public class ResBeanBasic : BeanBasic
    {
        protected ResBeanBasic()
        {
        }
        public static ResBeanBasic instance = null;
        /// <summary>
        /// Lazily created shared instance; the protected constructor sends other code through
        /// getInstance.
        /// </summary>
        public static ResBeanBasic getInstance()
        {
            if (instance == null)
                instance = new ResBeanBasic();
            return instance;
        }

        public IEnumerator DownRes(LoadingResSlider loadingResSlider)
        {
            // Marks the download as started, then yields once so the caller's frame completes
            // before the manifest is read.
            QQLoginButton.isStartDown = true;
            yield return null;


            ResOldBeanManager resOldBeanManager = (ResOldBeanManager)BeanManager.getManagerInstance("ResOldBeanManager");
            ResBeanManager resBeanManager = (ResBeanManager)BeanManager.getManagerInstance("ResBeanManager");
            // Must run before the list is taken, since it fills ResBeanManager from the server
            // manifest file.
            resBeanManager.dosthOnStartGame();  //把服务器上的json加载道缓存里面来
            List<Bean> list0 = BeanManager.getManagerInstance("ResBeanManager").getListFromCollection(null, OrderType.Desc);
            List<Bean> list = ResOldBeanBasic.getInstance().checkNeedDown(list0);//需要的res
            List<string> failedKeys = new List<string>();
            //列表里面为新增的res，或者更新过的res
            if (list != null)
            {
                // Total size of the packs to fetch; each pack's share of the 0.8 progress range is
                // its size over this total.
                float fAllResSize = 0;
                if (list.Count > 0)
                {
                    for (int k = 0; k < list.Count; k++)
                    {
                        fAllResSize = fAllResSize + ((ResBean)list[k]).OpfResSize;
                    }

                    loadingResSlider.OpsAllDataSize = fAllResSize + string.Empty;
                }
                else
                {
                    // Nothing to download, so the whole download share of the bar is granted at
                    // once.
                    loadingResSlider.OpiProcess = loadingResSlider.OpiProcess + 0.8f;
                }

                //下载list里面记录的.unity3d文件
                for (int i = 0; i < list.Count; i++)
                {
                    string sKey = list[i].getKey();//键
                    // The server URL and the local file both use the pack's load path followed by
                    // its name, so the on-disk layout mirrors the server.
                    string url = GlobalGame.ResServerUrl + ((ResBean)list[i]).OpsLocalResLoadPath + ((ResBean)list[i]).OpsName;//要下载的内容在服务器上的路径
                    // Parsed but not used; a version that is not a number throws here and stops
                    // the coroutine.
                    float version = float.Parse(((ResBean)list[i]).OpsVersion);

                    String path = Application.persistentDataPath + ((ResBean)list[i]).OpsLocalResLoadPath;
                    String filePath = path + ((ResBean)list[i]).OpsName;
                    // Both the folder and the file must resolve inside persistentDataPath; a
                    // manifest path whose ".." segments climb out is logged and not downloaded.
                    if (isUnderDir(Application.persistentDataPath, path) && isUnderDir(Application.persistentDataPath, filePath))
                    {
                        WWW www = new WWW(url);

                        yield return www;

                        // A transfer error or an empty body counts as a failure. The key is
                        // remembered so the local manifest keeps its previous entry for that pack.
                        if (!string.IsNullOrEmpty(www.error) || www.bytes == null || www.bytes.Length == 0)
                        {
                            Debug.LogWarning("res download failed: " + sKey);
                            failedKeys.Add(sKey);
                        }
                        else
                        {
                            //创建目录
                            if (!Directory.Exists(path))
                            {
                                Directory.CreateDirectory(path);
                            }

                            // Overwrites any earlier copy of the file.
                            File.WriteAllBytes(filePath, www.bytes);
                        }
                    }
                    else
                    {
                        Debug.LogWarning("res path outside data folder: " + sKey);
                    }
                    // Progress grows by the pack's size share even when the pack failed or was
                    // skipped; with packs of size 3 and 1, the bar rises by 0.6 and then by 0.2.
                    loadingResSlider.OpiProcess = loadingResSlider.OpiProcess + (((ResBean)list[i]).OpfResSize / fAllResSize) * 0.8f;
                }
            }
            else
            {
                loadingResSlider.OpiProcess = loadingResSlider.OpiProcess + 0.8f;
            }

            try
            {
                // Every server entry, including those not downloaded but excluding packs whose
                // download failed, is copied into the old manifest, so the next start compares
                // against these versions.
                if (list0 != null)//将服务器上的资源加到缓存里
                {
                    for (int i = 0; i < list0.Count; i++)
                    {
                        string sKey = list0[i].getKey();
                        if (failedKeys.Contains(sKey))
                            continue;
                        Bean bean = resOldBeanManager.getBeanWithOutNet(sKey);//从资源缓存里面拿
                        if (bean == null)  //如果找不到，新写
                        {
                            // A pack seen for the first time gets a new local-manifest entry under
                            // the same key.
                            bean = new ResOldBean(sKey);
                        }
                        ResOldBean resOldBean = (ResOldBean)bean;

                        resOldBean.Oprespath = ((ResBean)list0[i]).Oprespath;
                        resOldBean.OpsVersion = ((ResBean)list0[i]).OpsVersion;
                        resOldBean.OpsLocalResLoadPath = ((ResBean)list0[i]).OpsLocalResLoadPath;
                        resOldBean.OpsName = ((ResBean)list0[i]).OpsName;
                        resOldBean.OpsScenceInUse = ((ResBean)list0[i]).OpsScenceInUse;
                        resOldBean.OpfResSize = ((ResBean)list0[i]).OpfResSize;
                        resOldBean.Opisres = ((ResBean)list0[i]).Opisres;
                        resOldBeanManager.putBean(resOldBean);
                    }
                }
            }
            catch (Exception e)
            {
                // An error here is only logged; the manifest is still saved and the completion
                // flags are still set below.
                Debug.Log(e.ToString());
            }
            // Writes the local manifest to disk, so the next start compares against the versions
            // just recorded.
            resOldBeanManager.putAll2Db();
            QQLoginButton.isDownAllRes = true;
            GlobalGame.isDownLoadRes.Set();
        }

        /// <summary>
        /// Compares full paths with a trailing separator on both, so "/data/ab" is not counted as
        /// inside "/data/a", while a target equal to the base counts as inside. The comparison is
        /// ordinal and so case-sensitive.
        /// </summary>
        private static bool isUnderDir(string baseDir, string target)
        {
            char[] seps = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            string root = Path.GetFullPath(baseDir).TrimEnd(seps) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(target).TrimEnd(seps) + Path.DirectorySeparatorChar;
            return full.StartsWith(root, StringComparison.Ordinal);
        }
    }
}
