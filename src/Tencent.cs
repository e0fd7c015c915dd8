using UnityEngine;

public class Tencent
{
	public Tencent ()
	{
	}

	public static void TencentInit ()
	{
	}
	//登陆QQ平台
	//	The parameter scope : all
	//	The default can be omitted,below are explanatory text:
	//	get_user_info： Required interface for getting user's general information //一般信息 接口(必选)
	//	get_simple_userinfo： Accesss user's simple information(verified/VIP/NickName)// 帐号 等简单信息
	//	All: Require all mobile operating permissions // 全部 接口
	public static void TencentOAuth (object[] objparam)
	{
		// Each call looks up Unity's current Android activity and calls the named Java method on
		// it, so these calls only work in an Android player.
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		jo.Call ("loginSDK", objparam);
	}

	public static void PhoneInfo ()
	{
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		// Passes a two-element array whose entries are both null.
		jo.Call ("getSystemProperty", new object[2]);
	}

	public static void GetUserInfo (object[] objparam)
	{
		


	}
	//分享
	public static void AddShare (object[] objparam)
	{
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		jo.Call ("onshare", objparam);
	}

	public static void Pay (object[] objparam)
	{
		AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		jo.Call ("paySDK", objparam);
	}
}
