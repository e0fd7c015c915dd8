/*
 * Holds one entry of the local resource manifest, with the same fields as ResBean plus mainasset,
 * which caches the main asset once its bundle has been loaded.
 */
using System;
using UnityEngine;


namespace AssemblyCSharp
{
	public class ResOldBean : Bean
	{

		/// <summary>
		/// Set by ResOldBeanBasic.getRes after a bundle loads; while it is non-null, getRes and
		/// getAsset return it without reloading the bundle.
		/// </summary>
		public UnityEngine.Object mainasset;//主要加载的对象
        private String respath = string.Empty;//资源存放路径
        private String sVersion = string.Empty;

		private String sLocalResLoadPath = string.Empty;//资源本地加载路径
		private String sName = string.Empty;
		private float fResSize;
		private String sScenceInUse;
		public int isres=0;

		/// <summary>
		/// The key is path and name joined with "|", as for ResBean.
		/// </summary>
		public ResOldBean(string sKey):base(sKey)
		{
			this.ig =sKey;
		}

		public String Oprespath { 
			get{ return respath;}
			set{respath=value;}
		}
        public String OpsVersion
        {
            get { return sVersion; }
            set { sVersion = value; }
        }

        public String OpsLocalResLoadPath
        {
            get { return sLocalResLoadPath; }
            set { sLocalResLoadPath = value; }
        }

		public float OpfResSize
		{
			get{return fResSize;}
			set{fResSize=value;}
		}

		public String OpsScenceInUse
		{
			get{return sScenceInUse;}
			set{sScenceInUse=value;}
		}

		public int Opisres
		{
			get{return isres;}
			set{isres=value;}
		}

		public String OpsName
		{
			get{return sName;}
			set{sName=value;}
		}
	}
}
