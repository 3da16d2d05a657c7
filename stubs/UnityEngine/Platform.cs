// Stand-in for the game engine's time, scenes, application, prefs and the phone's Java side (UnityEngine).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now, levelStart;
        public static float deltaTime { get { return Host.frameStep; } }
        public static float time { get { return (float)now; } }
        public static double timeAsDouble { get { return now; } }
        public static float timeSinceLevelLoad { get { return (float)(now - levelStart); } }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string productName = "Kitchen Maker";
        public static string dataPath = "/app/Game_Data";
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-prefs");

        /// <summary>
        /// Only logs the URL, where Unity would open it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadSceneAsync(name); }
    }

    /// <summary>Kept in a file in Application.persistentDataPath, so a later start sees what an earlier one saved.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        /// <summary>
        /// Writes the file on every set, whereas Unity holds changes until PlayerPrefs.Save or
        /// quitting.
        /// </summary>
        static void Set(string key, string value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static int GetInt(string key) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0; }
        /// <summary>
        /// Tabs and newlines become spaces here, so a stored string may read back changed, while
        /// Unity keeps them as given.
        /// </summary>
        public static void SetString(string key, string value) { Set(key, value.Replace('\t', ' ').Replace('\n', ' ')); }
        public static string GetString(string key) { return Values.TryGetValue(key, out string v) ? v : ""; }
    }

    /// <summary>The phone's Java side: each call is printed and answered with what the host set for that method.</summary>
    public class AndroidJavaObject
    {
        internal readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        object Answer(string method, object[] args, Type type)
        {
            Debug.Log("AndroidJava " + className + "." + method + "(" + string.Join(", ", args) + ")");
            if (Host.javaAnswers.TryGetValue(method, out object v)) return v;
            if (type == typeof(AndroidJavaObject)) return new AndroidJavaObject(className);
            return type != null && type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        public void Call(string method, params object[] args) { Answer(method, args, null); }
        public T Call<T>(string method, params object[] args) { return (T)Answer(method, args, typeof(T)); }
        public void CallStatic(string method, params object[] args) { Answer(method, args, null); }
        public T CallStatic<T>(string method, params object[] args) { return (T)Answer(method, args, typeof(T)); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public class AsyncOperation { }

    public static class SceneManager
    {
        /// <summary>The scene is swapped at the end of the frame.</summary>
        public static AsyncOperation LoadSceneAsync(int index) { Host.pendingScene = Host.sceneNames[index]; return new AsyncOperation(); }
        public static AsyncOperation LoadSceneAsync(string name) { Host.pendingScene = name; return new AsyncOperation(); }
    }
}
