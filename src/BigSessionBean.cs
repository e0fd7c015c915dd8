/*
 * Holds one big session row. Its ID is also the bean key, so the constructor, setKey and
 * OpsBigSessionID all read or write the same field. It also gives access to the small sessions
 * that belong to it.
 */
using System;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class BigSessionBean : Bean
	{
		private string sBigSessionID = string.Empty;
		private string sName = string.Empty;
		private string sSessionType = string.Empty;
		private string sIntro = string.Empty;
		private string sTime = string.Empty;
		
		public BigSessionBean (string sKey) : base (sKey)
		{
			sBigSessionID = sKey;
		}
		
		public override void setKey (string skey)
		{
			sBigSessionID = skey;
		}
		
		public override string getKey ()
		{
			return sBigSessionID;
		}

		public string OpsBigSessionID {
			get {
				return sBigSessionID;
			}
			set {
				sBigSessionID = value;
			}
		}
		
		public string OpsName {
			get {
				return sName;
			}
			set {
				sName = value;
			}
		}
				
		public string OpsSessionType {
			get {
				return sSessionType;
    		}
			set {
				sSessionType = value;
    		}
		}
		
		public string OpsIntro {
			get{
				return sIntro;
			}
			set{
				sIntro = value;
			}
		}
		
		public string OpsTime {
			get{
				return sTime;
			}
			set{
				sTime = value;
			}
		}

		private List<Bean> smallsessiontable = new List<Bean>(6);
		public List<Bean> Opsmallsessiontable {
			get {
				// Loaded lazily from SmallSessionManager, keeping rows whose sBigSessionID equals
				// this ID and sorting them ascending by key. An empty result is not kept, so each
				// access repeats the lookup until some small session matches.
				if(smallsessiontable==null||smallsessiontable.Count<=0){
					smallsessiontable = BeanManager.getManagerInstance(typeof(SmallSessionManager)).getListFromCollection(
					"getKey",OrderType.Asc,new string[]{"sBigSessionID"},new string[]{sBigSessionID});
				}
				return smallsessiontable;
			}
		}

		public override string getManagerName() {
    		return "BigSessionManager";
		}
	}
}
