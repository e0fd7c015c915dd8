// Stand-in for Unity's AndroidJavaClass/AndroidJavaObject and for the game's Android activity
// ("com.unity3d.player.UnityPlayer".currentActivity), which Tencent.cs calls. There is no Java
// and no phone here: the activity answers the way its Java side would, through Unity's
// UnitySendMessage(object, method, text), one frame later, on the frame thread:
//   getSystemProperty -> receivePhoneInfo("model=..&os=..&deviceid=..")  (plain facts of this machine)
//   loginSDK          -> messgae("uid=..&sid=..&expires_in=..&pay_token=..&pfKey=..&pf=..&nickname=..")
//                        SIGN-IN STAND-IN: no real sign-in; the uid comes from the setting
//                        UNITY_QQ_UID (default 10001) and the session is session-<uid>, or both
//                        from the saved session the game hands in.
//   paySDK            -> BILLING STAND-IN: no payment is ever made; the call is only logged. The
//                        scripts expect no answer from the pay call (they have no pay callback).
//   onshare           -> logged, then onQQSuccess(<the share's "type" value>); a share without a type is only logged.
// The game names no object (it passes null), so the message goes to every active object that has
// an enabled script with that method (a disabled one never made the call).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal readonly string javaClass;

        internal AndroidJavaObject(string className) { javaClass = className; }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (javaClass == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
            {
                object activity = new AndroidJavaObject("currentActivity");
                if (activity is FieldType) return (FieldType)activity;
            }
            Debug.LogWarning("AndroidJavaObject stand-in: no static field " + javaClass + "." + fieldName);
            return default(FieldType);
        }

        public void Call(string methodName, params object[] args)
        {
            if (javaClass != "currentActivity")
            {
                Debug.LogWarning("AndroidJavaObject stand-in: " + javaClass + " has no method " + methodName);
                return;
            }
            string text = args != null && args.Length > 1 ? args[1] as string : null;
            switch (methodName)
            {
                case "getSystemProperty":
                    Reply("receivePhoneInfo", PhoneInfo());
                    break;
                case "loginSDK":
                    Reply("messgae", LoginReply(Field(text, "uid"), Field(text, "sSessionKey")));
                    break;
                case "paySDK":
                    Debug.Log("Billing stand-in: paySDK(" + text + ") - no payment made, the order stays unpaid.");
                    break;
                case "onshare":
                    string type = Field(text, "type");
                    if (string.IsNullOrEmpty(type)) Debug.Log("Share stand-in: onshare(" + text + ") has no type; no answer.");
                    else { Debug.Log("Share stand-in: onshare(" + text + ") answers onQQSuccess(" + type + ")."); Reply("onQQSuccess", type); }
                    break;
                default:
                    Debug.LogWarning("Activity stand-in: unknown method " + methodName);
                    break;
            }
        }

        static string PhoneInfo()
        {
            return "model=" + Plain(Environment.MachineName) + "&os=" + Plain(Environment.OSVersion.ToString())
                + "&deviceid=" + SystemInfo.deviceUniqueIdentifier;
        }

        // A saved session handed in is signed in again as it is.
        static string LoginReply(string savedUid, string savedSession)
        {
            string uid = savedUid ?? Settings.Setting("UNITY_QQ_UID", "10001");
            string session = savedSession ?? "session-" + uid;
            return "uid=" + uid + "&sid=" + session + "&expires_in=7776000&pay_token=paytoken-" + uid
                + "&pfKey=pfkey-" + uid + "&pf=standin&nickname=player" + uid;
        }

        static string Plain(string s) { return s.Replace('&', ' ').Replace('=', ' '); }

        // A value from "k=v&amp;k=v" (the scripts write "&amp;") or "k=v&k=v".
        static string Field(string text, string key)
        {
            if (text == null) return null;
            foreach (var pair in text.Replace("&amp;", "&").Split('&'))
                if (pair.StartsWith(key + "=")) return pair.Substring(key.Length + 1);
            return null;
        }

        // UnitySendMessage, on the next frame.
        static void Reply(string method, string text)
        {
            PlayerLoop.Post(delegate
            {
                var receivers = new List<GameObject>();
                foreach (var mb in Scene.BehavioursSnapshot())
                    if (!mb.destroyed && mb.EnabledFlag && mb.owner.activeInHierarchy && Messages.HasMethod(mb.GetType(), method)
                        && !receivers.Contains(mb.owner)) receivers.Add(mb.owner);
                if (receivers.Count == 0) Debug.LogWarning("UnitySendMessage stand-in: no object receives " + method);
                foreach (var go in receivers) go.SendMessage(method, text, SendMessageOptions.DontRequireReceiver);
            });
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
