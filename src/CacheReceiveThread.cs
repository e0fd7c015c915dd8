/*
 * Lazily created singleton wrapping one thread whose body is CacheManager's SendData; start names
 * it and starts it with a null argument, and isALive reports whether it is running.
 */
using UnityEngine;
using System.Threading;
namespace AssemblyCSharp
{
	public class CacheReceiveThread
	{
		public Thread thread ;
		protected CacheReceiveThread()
		{
			thread = new Thread(new ParameterizedThreadStart(CacheManager.getInstance().SendData));
		}

		static public CacheReceiveThread instance = null;
		public static CacheReceiveThread getInstance()
		{
			if(instance == null)
			{
				instance = new CacheReceiveThread();
			}
			return instance;
		}

		/// <summary>
		/// Call once, since a started Thread cannot be started again.
		/// </summary>
		public void  start()
		{
			this.thread.Name = "CacheReceiveThread";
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
