// Stand-in for Unity's Application, RuntimePlatform, Screen and SystemInfo. The folders come from
// settings (environment variables, read once):
//   UNITY_PERSISTENT_DATA_PATH   Application.persistentDataPath   (default ./run/persistent)
//   UNITY_STREAMING_ASSETS_PATH  Application.streamingAssetsPath  (default ./StreamingAssets)
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    internal static class Settings
    {
        internal static readonly string PersistentDataPath = Folder("UNITY_PERSISTENT_DATA_PATH", "run/persistent", true);
        internal static readonly string StreamingAssetsPath = Folder("UNITY_STREAMING_ASSETS_PATH", "StreamingAssets", false);
        internal static readonly string PlayerPrefsFile = Path.Combine(PersistentDataPath, "playerprefs.txt");

        internal static string Setting(string name, string fallback)
        {
            var value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        static string Folder(string variable, string fallback, bool create)
        {
            var path = Path.GetFullPath(Setting(variable, fallback)).TrimEnd('/', '\\');
            if (create) Directory.CreateDirectory(path);
            return path;
        }
    }

    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11,
    }

    public static class Application
    {
        static string levelName = "";
        static int levelIndex = -1;

        public static string persistentDataPath { get { return Settings.PersistentDataPath; } }
        public static string streamingAssetsPath { get { return Settings.StreamingAssetsPath; } }

        // The game was built for Android devices; the scripts see that platform.
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        /// <summary>
        /// Always true in this stub, even outside play mode, unlike Unity, where it is false in the
        /// editor until play starts.
        /// </summary>
        public static bool isPlaying { get { return true; } }

        public static string loadedLevelName { get { return levelName; } }
        public static int loadedLevel { get { return levelIndex; } }

        internal static void SetLevel(string name, int index) { levelName = name; levelIndex = index; }

        // The level changes at the start of the next frame (see PlayerLoop).
        public static void LoadLevel(string name) { PlayerLoop.RequestLevel(name, null); }

        public static void LoadLevel(int index)
        {
            var name = PlayerLoop.LevelName(index);
            if (name == null) Debug.LogError("Level " + index + " couldn't be loaded: no level has that number.");
            else LoadLevel(name);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation();
            PlayerLoop.RequestLevel(name, op);
            return op;
        }

        /// <summary>
        /// This stub only logs the URL; Unity's Application.OpenURL opens it in the device's
        /// browser or handler.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        public static void Quit()
        {
            PlayerPrefs.Save();
            PlayerLoop.QuitRequested = true;
            Debug.Log("Application.Quit");
        }
    }

    // A portrait phone screen.
    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 640 by 960 in this stub, whatever the window, unlike Unity, where
        /// Screen.width and Screen.height report the current screen or window in pixels.
        /// </summary>
        public static int width { get { return 640; } }
        public static int height { get { return 960; } }
    }

    public static class SystemInfo
    {
        static string deviceId;

        // A stable id for this machine and user (a hex digest, like Unity's).
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (deviceId == null)
                    using (var sha = SHA1.Create())
                    {
                        var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                        deviceId = BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
                    }
                return deviceId;
            }
        }
    }
}
