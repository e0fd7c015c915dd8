/*
 * Compares the server manifest with the local one and loads asset bundles listed locally.
 * checkNeedDown decides which packs ResBeanBasic downloads. getAsset and getRes map an asset path
 * or key to a ResOldBean and either reuse its cached mainasset or load the bundle. A bundle comes
 * from streaming assets when its version equals GlobalGame.PacketResVersion, and from under
 * GlobalGame.ResHead otherwise. A loaded main asset is cached on its bean, so later requests skip
 * the bundle.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class ResOldBeanBasic : BeanBasic
    {
        protected ResOldBeanBasic()
        {
        }
        public static ResOldBeanBasic instance = null;
        public static ResOldBeanBasic getInstance()
        {
            if (instance == null)
                instance = new ResOldBeanBasic();
            return instance;
        }

        /// <summary>
        /// list是本地res文件 对象列表，改方法返回 本地资源文件列表与 String list 版本不符的列表
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<Bean> checkNeedDown(List<Bean> list)
        {
            // Walks the server entries in order; a non-numeric version in either manifest throws
            // out of the method.
            List<Bean> blist = new List<Bean>();
            ResBean resBean=null;
            Bean resoldBean=null;

            BeanManager beanmanager = BeanManager.getManagerInstance("ResOldBeanManager");

            for (int i = 0; i < list.Count; i++)
            {
                resBean = (ResBean)list[i];
                resoldBean = beanmanager.getBeanWithOutNet(resBean.getKey());//从缓存里取，找不到就是新的不在本地

                float newVersion = (float.Parse(resBean.OpsVersion));
                // A pack with no local entry is needed only if its version differs from the
                // packaged version, because a pack at the packaged version is read from streaming
                // assets.
                if (resoldBean == null)
                {
                    if (GlobalGame.PacketResVersion != newVersion)
                        blist.Add(resBean);//将资源加进list
                    continue;
                }

                float oldVersion = (float.Parse(((ResOldBean)resoldBean).OpsVersion));
                // Versions are compared as floats, so "1.5" against "1.50" is no change, while
                // "1.5" against "1.6" adds the pack.
                if (oldVersion != (newVersion))//版本不符需要更新
                {
                    blist.Add(resBean);//将资源加进list
                }
            }
            return blist;
        }
        /// <summary>
        /// 从内存 加载directorys，~1.directorys，~1.assets。
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static UnityEngine.Object getAsset(string path)
        {
            // Turns a Resources-style path into a manifest key: "ui/page" becomes folder "/ui/"
            // and name "page.unity3d", giving "/unity3d/Resources/ui/|page.unity3d". A path
            // without "/" maps to "/unity3d/Resources/|page.unity3d". Only an already cached
            // mainasset is returned; otherwise it falls back to Resources.Load with the original
            // path, and a path StringDeal.isNull rejects returns null.
            UnityEngine.Object obj = null;
            /*
             *  将路径转换成如下格式：
             *  所在文件夹          MyDire/
             *  加载名              MyName.unity3d
             */

            string sdire = string.Empty;
            string sname = string.Empty;
            string p = path;
            if (StringDeal.isNull(p))
                return obj;
            if (p.IndexOf("/") >= 0)
            {
                if (!p.StartsWith("/"))
                {
                    p = "/" + p;
                }
                // The last "/" splits folder from name, and the folder keeps its trailing slash.
                int p1 = p.LastIndexOf("/");
                sdire = p.Substring(0, p1 + 1);
                sname = p.Substring(p1 + 1) + ".unity3d";
            }
            else
            {
                sdire = "/";
                sname = p + ".unity3d";
            }

            if (StringDeal.isNull(sdire) || StringDeal.isNull(sname))
                return obj;
            sdire = "/unity3d/Resources" + sdire;

            BeanManager bm = BeanManager.getManagerInstance("ResOldBeanManager");

            Bean bean = bm.getBeanWithOutNet(sdire + "|" + sname);
            if (bean == null)
                return Resources.Load(path);
            if (((ResOldBean)bean).mainasset == null)
                return Resources.Load(path);
            return ((ResOldBean)bean).mainasset;
        }


        /// <summary>
        /// Maps the path to a key exactly as getAsset does and returns the matching local manifest
        /// entry without loading anything; a rejected path or an unknown key gives null.
        /// </summary>
        public ResOldBean getprepareAsset(string path, setMyObj o, object i)
        {
            /*
			    *  将路径转换成如下格式：
			    *  所在文件夹          MyDire/
			    *  加载名              MyName.unity3d
			    */
            string sdire = string.Empty;
            string sname = string.Empty;
            string p = path;
            if (!StringDeal.isNull(p))
            {
                if (p.IndexOf("/") >= 0)
                {
                    if (!p.StartsWith("/"))
                    {
                        p = "/" + p;
                    }
                    int p1 = p.LastIndexOf("/");
                    sdire = p.Substring(0, p1 + 1);
                    sname = p.Substring(p1 + 1) + ".unity3d";
                }
                else
                {
                    sdire = "/";
                    sname = p + ".unity3d";
                }
                if (!StringDeal.isNull(sdire) && !StringDeal.isNull(sname))
                {
                    sdire = "/unity3d/Resources" + sdire;
                    BeanManager beanmanager = BeanManager.getManagerInstance("ResOldBeanManager");
                    Bean bean = beanmanager.getBeanWithOutNet(sdire + "|" + sname);
                    ResOldBean rb = (ResOldBean)bean;
                    return rb;
                }

            }
            return null;
        }
        public IEnumerator getRes(string sLocalPath, string sName, setMyObj o, int i)
        {
            // Builds the key as path, "|", then the name with ".unity3d" appended, and hands it to
            // the key-based overload.
            return getRes(sLocalPath + "|" + sName + ".unity3d", o, i);
        }
        /// <summary>
        /// 加载资源文件
        /// </summary>
        /// <returns></returns>
        public IEnumerator getRes(ResOldBean resOldBean, setMyObj o, object i)
        {
            // Coroutine that passes the bean's main asset to callback o together with the caller's
            // i. A cached asset is delivered after one yielded frame. Otherwise the bundle is
            // downloaded, and its main asset is cached on the bean and the bean stored back in the
            // manager.
            UnityEngine.Object go = null;
            UnityEngine.AssetBundle bundle = null;

            if (resOldBean.mainasset != null)
            {
                go = resOldBean.mainasset;
                yield return null;
            }
            else
            {
                WWW www = null;
                // The packaged version is read from streaming assets, any other version from under
                // GlobalGame.ResHead, both with the same folder-and-name layout used for
                // downloads.
                if (float.Parse(resOldBean.OpsVersion) == GlobalGame.PacketResVersion)
                {
                    www = new WWW(GlobalGame.MystreamingAssetsPath + resOldBean.OpsLocalResLoadPath + resOldBean.OpsName);
                }
                else
                {
                    www = new WWW(GlobalGame.ResHead + resOldBean.OpsLocalResLoadPath + resOldBean.OpsName);
                }
                yield return www;

                if (StringDeal.isNull(www.error))
                {
                    bundle = www.assetBundle;
                    resOldBean.mainasset = bundle.mainAsset;
                    go = bundle.mainAsset;
                    BeanManager.getManagerInstance("ResOldBeanManager").putBean(resOldBean);
                }
                else
                {
                    Debug.Log("www.error==" + www.error);
                }
            }

            if (bundle != null)
            {
                // Unload(false) frees the bundle but keeps objects already loaded from it, so the
                // cached mainasset stays usable.
                bundle.Unload(false);
            }
            // When loading fails, the callback is never called, so the caller receives nothing.
            if (go != null)
            {
                o(go, i);
            }
            // Runs on every path, including when the cached asset was reused.
            Resources.UnloadUnusedAssets();
        }

        public IEnumerator getRes(string sKey, setMyObj o, int i)
        {
            Bean bean = BeanManager.getManagerInstance("ResOldBeanManager").getBeanWithOutNet(sKey);
            // An unknown key returns null instead of an enumerator.
            if (bean != null)
                return getRes((ResOldBean)bean, o, i);
            return null;
        }

        public static string getPath(GameObject obj)
        {
            // Builds the hierarchy path from the root down, joined with "-": a Button under Panel
            // under Root gives "Root-Panel-Button".
            if (obj.transform.parent == null)
                return obj.name;

            return getPath(obj.transform.parent.gameObject) + "-" + obj.name;

        }


    }
}
