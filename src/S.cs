using System;

namespace AssemblyCSharp
{
	/// <summary>
	/// S内存（整个游戏期间存放的静态数据（主动加载获取的数据））
	/// </summary>
	public static class S {
		
		/// <summary>
		/// 获取Conllection集合
		/// </summary>
		/// <param name="collectionName">Conllection名称</param>
		/// <returns>The conllection.</returns>
		public static System.Object getConllection(System.String collectionName) {
			// Returns null when no collection is registered under that name.
			return SysMemoryManager.getMem(collectionName);
		}
			
	}
}
