/*
 * Downloads the SQLite database file and writes it to DBconfig.ConnSqlLiteDbPath. ReleaseDB copies
 * it from streaming assets, while both GetDB methods fetch it from the resource server. Any
 * failure sets GlobalGame.isShowDisconnectDialog. GetSprite loads a texture into GlobalGame.tex.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace AssemblyCSharp
{
	public class DownLoadDB : MonoBehaviour
	{

		/// <summary>
		/// Set while a download is running. ReleaseDB clears it in every case, but the GetDB
		/// methods clear it only after a successful write.
		/// </summary>
		public static bool isReading = false;
		//download
		public static IEnumerator  ReleaseDB ()
		{
			isReading = true;
			string url = GlobalGame.MystreamingAssetsPath + "/db/" + DBconfig.DBName;
			WWW www = (new WWW (url));

			yield return www;
			// An empty error means the request succeeded, so the file is written.
			if (StringDeal.isNull (www.error)) {
				byte[] bt = www.bytes;
				File.WriteAllBytes (DBconfig.ConnSqlLiteDbPath, bt);	
			} else {
				GlobalGame.isShowDisconnectDialog = true;
				Debug.Log ("www.error==" + www.error);
			}


			isReading = false;
			// Clears the FirstScript ready flag after the copy, whether it succeeded or failed.
			FirstScript.isBeginReadyData = false;
		}
		//download
		public static bool GetDB ()
		{
			bool bresult = false;
			isReading = true;
			string url = GlobalGame.ResServerUrl + "/" + DBconfig.DBName;
			// Blocking download. It stops the calling thread until the data arrives or an
			// exception is thrown.
			System.Net.WebClient client = new System.Net.WebClient ();
			try {
				byte[] info = client.DownloadData (url);
				File.WriteAllBytes (DBconfig.ConnSqlLiteDbPath, info);	
				isReading = false;
				bresult = true;
			} catch (Exception e) {
				GlobalGame.isShowDisconnectDialog = true;
				bresult = false;
				Debug.Log (e.ToString ());
			}
		
			return bresult;
		}

		public static IEnumerator GetDB (LoadingResSlider loadingResSlider)
		{
			isReading = true;
			string url = GlobalGame.ResServerUrl + "/" + DBconfig.DBName;
		
			WWW www = (new WWW (url));
			yield return www;
			Debug.LogWarning ("www.error=" + www.error);
			if (!StringDeal.isNull (www.error)) {
				GlobalGame.isShowDisconnectDialog = true;
			} else {
				byte[] bt = www.bytes;
				File.WriteAllBytes (DBconfig.ConnSqlLiteDbPath, bt);
				isReading = false;
			}
			// Signals the wait handle after both success and failure, so a waiting thread is
			// always released. Callers must check isShowDisconnectDialog to tell the two apart.
			GlobalGame.isDownLoadDB.Set ();
			Debug.LogWarning ("DownLoadDB over");
		}

		public static IEnumerator GetSprite ()
		{
			string url = "http://qzapp.qlogo.cn/qzapp/APP_ID/USER_OPENID/50";
			MyDebug.Log ("friend", "url:" + url);
		
			WWW www = (new WWW (url));
			yield return www;
			// Stores the texture once the request finishes. No error check is made first.
			GlobalGame.tex = www.texture;
			MyDebug.Log ("friend", "down over:" + url);
		}
	}
}
