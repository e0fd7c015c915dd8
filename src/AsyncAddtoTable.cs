namespace AssemblyCSharp
{
	/// <summary>
	/// Adds the beans of a table to a manager, asynchronously.
	/// </summary>
	public delegate void AsyncAddtoTable(BeanManager beanManager, string skey, System.Collections.Hashtable tablevalue, System.Collections.Hashtable hashtable);
}
