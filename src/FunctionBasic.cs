/*
 * Base for components that load beans when enabled: a subclass's getAllData supplies a table keyed
 * by name whose values hold string arrays, getAllBean fetches the matching beans off the main
 * thread through a delegate's BeginInvoke, and putAllData assigns each bean to the member named by
 * the array's first entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



namespace AssemblyCSharp{


	public class FunctionBasic : BasicProcess {
	
		public void Start(){
			base.Start();
		}

		public void OnEnable (){

		    base.OnEnable ();
			Hashtable hashtable = this.getAllData();
			if (hashtable != null) {
                AsyncFunctiongetAllBean functiongetAllBean = new AsyncFunctiongetAllBean(this.getAllBean);
                functiongetAllBean.BeginInvoke(hashtable, null, null);
			}
		}

		public virtual Hashtable getAllData() {
			return null;
		}

		public void getAllBean(Hashtable hashtable) {
			Hashtable tHashtable = null;
			tHashtable = BeanManager.getAllBean(hashtable, this.GetType()+"");			
			if (tHashtable != null) { 

			}
			putAllData(hashtable, tHashtable);
		}

		public virtual void putAllData(Hashtable hashtable, Hashtable tablevalue) {
			object[] myObjArray = new object[hashtable.Count];
			try{
				hashtable.Keys.CopyTo(myObjArray,0);
				
				Bean tBean = null;
				TempData<string[]> tTempData = null;
				string[] rsSTR = null;
				// Keys missing from the fetched table or with a null array are skipped; an
				// exception ends the loop with nothing reported.
				foreach(string sKey in myObjArray) {
					if (!tablevalue.ContainsKey(sKey)) {
						continue;
					}
					tTempData = (TempData<string[]>)hashtable[sKey];
					rsSTR = tTempData.getTValue();
					if (rsSTR != null) {
							tBean = (Bean)tablevalue[sKey];
						if (tBean != null) {
							
						}
						T.setAttribute(this, rsSTR[0], tBean);
					}
				}
			}catch (Exception e) {
				e.ToString();
			}
		}
	}
}
