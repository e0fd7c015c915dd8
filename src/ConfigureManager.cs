/*
 * Sets up the manager for ConfigureBean records as system data kept in a Hashtable. Callers fetch
 * the "basicconf" record through it.
 */
using System.Xml.XPath;

namespace AssemblyCSharp
{
	public class ConfigureManager : BeanManager
	{
		public ConfigureManager ():base()
		{
			sConllectionName = "ConfigureManager,sColName";
			iConllectioninitNum = 1;
			collectiontype = typeof  (System.Collections.Hashtable);
			initConllection ();
		}
		public override bool isSystemData ()
		{
			return true;
		}

		public override string getBeanName ()
		{
			return "AssemblyCSharp.ConfigureBean";
		}
	}
}
