/*
 * Downloads the resource text files from GlobalGame.ResServerUrl into GlobalGame.ResTxtPath. Each
 * file has a blocking WebClient version that returns success, and a WWW coroutine version. Any
 * failure sets GlobalGame.isShowDisconnectDialog. Only the coroutine GetNewRes signals a wait
 * handle, isDownLoadConf, when it finishes; the coroutine GetRes signals nothing.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace AssemblyCSharp
{
	public class DownLoadtxt : MonoBehaviour
	{


		public static IEnumerator  GetRes (LoadingResSlider loadingResSlider)
		{
			string url = GlobalGame.ResServerUrl + "/" + ResOldBeanManager.ResTxtName;
		
			WWW www = (new WWW (url));
			yield return www;
			Debug.LogWarning ("www.error=" + www.error);
			// A non-empty error skips the write, so any existing local file stays in place.
			if (!StringDeal.isNull (www.error)) {
				GlobalGame.isShowDisconnectDialog = true;
			} else {
				byte[] bt = www.bytes;
				File.WriteAllBytes (GlobalGame.ResTxtPath + "/" + ResOldBeanManager.ResTxtName, bt);
			}
		
			Debug.LogWarning ("DownLoadTXT over");
		}
		/// <summary>
		/// Blocking version. It returns true only when both the download and the file write
		/// succeed.
		/// </summary>
		public static bool GetRes ()
		{
			bool bresult = false;
			string url = GlobalGame.ResServerUrl + "/" + ResOldBeanManager.ResTxtName;
			System.Net.WebClient client = new System.Net.WebClient ();
			try {
				byte[] info = client.DownloadData (url);
				File.WriteAllBytes (GlobalGame.ResTxtPath + "/" + ResOldBeanManager.ResTxtName, info);
				bresult = true;
			} catch (Exception e) {
				GlobalGame.isShowDisconnectDialog = true;
				bresult = false;
				Debug.Log (e.ToString ());
			}
		
			Debug.LogWarning ("DownLoadTXT over");
			return bresult;
		}

		/// <summary>
		/// Same as the blocking GetRes, but for the NewResTxtName file.
		/// </summary>
		public static bool GetNewRes ()
		{
			bool bresult = false;
			string url = GlobalGame.ResServerUrl + "/" + ResOldBeanManager.NewResTxtName;
			System.Net.WebClient client = new System.Net.WebClient ();
			try {
				byte[] info = client.DownloadData (url);
				File.WriteAllBytes (GlobalGame.ResTxtPath + "/" + ResOldBeanManager.NewResTxtName, info);
				bresult = true;
			} catch (Exception e) {
				GlobalGame.isShowDisconnectDialog = true;
				bresult = false;
				Debug.Log (e.ToString ());
			}
		
			Debug.LogWarning ("DownLoadNewTXT over");
			return bresult;
		}

		public static IEnumerator GetNewRes (LoadingResSlider loadingResSlider)
		{
			string url = GlobalGame.ResServerUrl + "/" + ResOldBeanManager.NewResTxtName;
		
			WWW www = (new WWW (url));
			yield return www;
			Debug.LogWarning ("www.error=" + www.error);
			if (!StringDeal.isNull (www.error)) {
				GlobalGame.isShowDisconnectDialog = true;
			} else {
				byte[] bt = www.bytes;
				File.WriteAllBytes (GlobalGame.ResTxtPath + "/" + ResOldBeanManager.NewResTxtName, bt);
			}
		
			Debug.LogWarning ("DownLoadNewTXT over");
			// Set after both success and failure, so a waiting thread always continues.
			GlobalGame.isDownLoadConf.Set ();
		}
	}
}
