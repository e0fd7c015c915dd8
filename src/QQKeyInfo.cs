/*
 * One queued QQDLThread job: the storage key for the bytes and the image URL.
 */
namespace AssemblyCSharp
{
	public class QQKeyInfo
	{
		
		public string sSub = string.Empty;
		public string sImgUrl = string.Empty;
		
		public QQKeyInfo(string sub,string imgUrl)
		{
			sSub = sub;
			sImgUrl = imgUrl;
		}
	}
}
