/*
 * Lazily created singleton wrapping one thread whose body is CacheManager's Send2NetThread; start
 * names it and starts it with a null argument, and isALive reports whether it is running.
 */
using UnityEngine;
using System.Threading;
namespace AssemblyCSharp
{
	public class CacheSendThread
	{
		public Thread thread ;
		protected CacheSendThread()
		{
			thread = new Thread(new ParameterizedThreadStart(CacheManager.getInstance().Send2NetThread));
		}
		
		static public CacheSendThread instance = null;
		public static CacheSendThread getInstance()
		{
			if(instance == null)
			{
				instance = new CacheSendThread();
			}
			return instance;
		}
		
		/// <summary>
		/// Call once, since a started Thread cannot be started again.
		/// </summary>
		public void  start()
		{
			this.thread.Name = "CacheSendThread";
			this.thread.Start(null);
			
		}
		
		public bool  isALive()
		{
			return this.thread.IsAlive;
		}
		
		static void startCache(object para)
		{
			Debug.Log("CacheReceiveThread start!!!!");
			
		}
		
	}
}
