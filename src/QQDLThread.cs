/*
 * Background download queue that fetches image bytes, each job under its own key. AddQQKeyList
 * enqueues a key and URL unless that key is already pending or already stored in
 * GlobalGame.QQSpriteTable. run polls the queue every 200 ms, downloads the head item's bytes into
 * QQSpriteTable, and then dequeues it. After each item every downOverDele handler is called with
 * it, and once the queue is empty the downAllOverDele handlers are called once and detached.
 * QQKeyTable mirrors QQKeyList for quick duplicate checks, and both are changed only under
 * QQKeyLock.
 */
using System;
using System.Collections;
using System.Threading;
using System.Net;

namespace AssemblyCSharp
{
	internal class QQDLThread
	{

		private static ArrayList QQKeyList = new ArrayList();
		private static Hashtable QQKeyTable = new Hashtable();
		private static readonly object QQKeyLock = new object();


		public static DownOverDele downOverDele;
		public static DownAllOverDele downAllOverDele;


		/// <summary>
		/// If the same key is added twice before its download ends, only the first URL is kept. A
		/// key whose bytes are already stored is never queued again.
		/// </summary>
		public static void AddQQKeyList(string sSub,string sImgUrl)
		{
			lock(QQKeyLock)
			{
			if(QQKeyTable.ContainsKey(sSub))
				return;
			if(GlobalGame.QQSpriteTable == null)
			{
				GlobalGame.QQSpriteTable = new Hashtable();
				
			}
			if(GlobalGame.QQSpriteTable.ContainsKey(sSub))
			{
				 return;
			}
			QQKeyTable.Add(sSub,sImgUrl);
			QQKeyList.Add(new QQKeyInfo(sSub,sImgUrl));
			}
		}

		public static void run()
		{
			try
			{
				if(GlobalGame.QQSpriteTable == null)
				{
					GlobalGame.QQSpriteTable = new Hashtable();
					
				}

				while(true)
				{
					// The head item is only read here, not removed, so AddQQKeyList can keep
					// appending while the download runs outside the lock.
					QQKeyInfo fi = null;
					lock(QQKeyLock)
					{
						if(QQKeyList!=null&&QQKeyList.Count>0)
							fi = (QQKeyInfo)QQKeyList[0];
					}
					if(fi!=null)
					{
						WebClient wc = new WebClient();
						// An empty URL or an already stored key skips the download, but the item
						// is still dequeued and the handlers still fire.
						if(!StringDeal.isNull(fi.sImgUrl)
						          &&!GlobalGame.QQSpriteTable.ContainsKey(fi.sSub))
						{
							try
							{
								// A failed download is logged and the item is dequeued anyway, so
								// it is not retried unless it is queued again.
								GlobalGame.QQSpriteTable.Add(fi.sSub,wc.DownloadData(fi.sImgUrl));
							}catch(Exception ttt)
							{UnityEngine.Debug.Log(ttt.ToString());
							}
							
						}
						
						lock(QQKeyLock)
						{
							QQKeyTable.Remove(fi.sSub);
							QQKeyList.RemoveAt(0);
						}
						
						//调用委托事件
						if(downOverDele != null)
						{
							Delegate[] ds = downOverDele.GetInvocationList();
							if(ds!=null)
							{
								// Each handler runs in its own try block, so one that throws does
								// not stop the others.
								for(int i = 0;i<ds.Length;i++)
								{
									try
									{
										((DownOverDele)ds[i])(fi);
									}catch(Exception e)
									{
										UnityEngine.Debug.LogWarning(e.ToString());
									}
								}
							}
						}
						
						//所有下载结束委托
						bool allDone;
						// An item added after the removal above keeps the count above zero, so the
						// all-done handlers wait until that item finishes too.
						lock(QQKeyLock)
							allDone = QQKeyList.Count <=0;
						if(allDone)
						{
							// The handlers are taken off before they fire, so screens must subscribe
							// again (they do so in OnEnable), and a new subscription is kept.
							DownAllOverDele fired = Interlocked.Exchange(ref downAllOverDele, null);
							if(fired!=null)
							{
								Delegate[] ds = fired.GetInvocationList();
								if(ds!=null)
								{
									for(int i = 0;i<ds.Length;i++)
									{
										try
										{
											((DownAllOverDele)ds[i])();
										}catch(Exception e)
										{
											UnityEngine.Debug.LogWarning(e.ToString());
										}
									}
								}
							}
						}
					}

				
					
					Thread.Sleep(200);
				}
			}catch(Exception e)
			{
				// Only exceptions that get past the inner handlers reach this point, and they end
				// the polling loop for good.
				UnityEngine.Debug.LogError(e.ToString());
			}
			
	
		}
	
	}
}
