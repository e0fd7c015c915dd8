/*
 * Once setgo has set the static cansetgo flag, the next Update calls dosthOnStartGame on a new
 * ResOldBeanManager and clears the flag. The first time after setgo, it also instantiates the
 * stored object as a child of this GameObject.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	[System.Serializable]
	public class addtext : FunctionBasic
	{
		private Object go;
		public static bool cansetgo;

    	// Use this for initialization
    	void Start () {
    		
    	}
    	
    	void OnClick () {
    		
    	}
    	
    	// Update is called once per frame
    	void Update () {
    		if(cansetgo)
			{
                ResOldBeanManager r = new ResOldBeanManager();
                r.dosthOnStartGame();
				cansetgo = false;
				// isInit is static, so only one addtext instance creates the child after each
				// setgo.
				if(!isInit)
				{
					isInit = true;
					GameObject child = (GameObject)Instantiate(go);
					child.transform.parent = this.gameObject.transform;
				}
			}
    	}

		private void setMyObj(Object o)
		{
			this.go = o;
			addtext.setgo();
		}
		
		public static bool isInit = false;
		/// <summary>
		/// Also clears isInit, so the child can be created again after every call.
		/// </summary>
		public static void setgo()
		{
			addtext.cansetgo = true;
			addtext.isInit = false;
		}
		public static void getversion()
		{
			
		}
	}
}
