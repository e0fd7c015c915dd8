using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// Managers that create their tables in the local database, each handing on to the next.
	/// </summary>
	public interface CreateTableIMP
	{
		void CreateTable(List<DBparameter> dbpara);
	}
}
