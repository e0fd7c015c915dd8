/*
 * Holds one entry of the server resource manifest: the pack's local load path, file name, version
 * string, size and scene, plus the isres flag. ResBeanManager builds these from the manifest file,
 * and ResBeanBasic compares and downloads them.
 */
using System;
using UnityEngine;


namespace AssemblyCSharp
{
    public class ResBean : Bean
    {
        private String respath = string.Empty;//资源存放路径
        private String sLocalResLoadPath = string.Empty;
        private String sVersion = string.Empty;
        private String sScenceInUse;
        private float fResSize;
        private string sName = string.Empty;
        /// <summary>
        /// Public and also wrapped by Opisres, so both read and write the same value.
        /// </summary>
        public int isres = 0;

        /// <summary>
        /// The key is the manifest's reslocalpath and resname joined with "|", the same key the
        /// matching ResOldBean uses.
        /// </summary>
        public ResBean(string sKey)
            : base(sKey)
        {
            this.ig = sKey;
        }

        /// <summary>
        /// Not set when ResBeanManager parses the manifest; ResBeanBasic copies it across as is.
        /// </summary>
        public String Oprespath
        {
            get { return respath; }
            set { respath = value; }
        }
        public String OpsLocalResLoadPath
        {
            get { return sLocalResLoadPath; }
            set { sLocalResLoadPath = value; }
        }

        public String OpsScenceInUse
        {
            get { return sScenceInUse; }
            set { sScenceInUse = value; }
        }


        /// <summary>
        /// Kept as a string; comparisons parse it with float.Parse, so "2" and "2.0" count as the
        /// same version.
        /// </summary>
        public String OpsVersion
        {
            get { return sVersion; }
            set { sVersion = value; }
        }

        public float OpfResSize
        {
            get { return fResSize; }
            set { fResSize = value; }
        }

        public int Opisres
        {
            get { return isres; }
            set { isres = value; }
        }

        public String OpsName
        {
            get { return sName; }
            set { sName = value; }
        }

        /// <summary>
        /// Names "ResBeanManager" as the manager that holds these beans.
        /// </summary>
        public override String getManagerName()
        {
            return "ResBeanManager";
        }


    }
}
