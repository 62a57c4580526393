// Stand-in for the Unity engine: Application, set by the host, and PlayerPrefs, kept in memory.
namespace UnityEngine{
    using System;
    using System.Collections.Generic;

    public enum RuntimePlatform { LinuxEditor, Android }

    public enum SystemLanguage { English, Russian, Portuguese, Spanish }

    public static class Application
    {
        /// <summary>
        /// Settable here; in Unity platform is read-only.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxEditor;
        public static string version;
        public static string bundleIdentifier;
        public static SystemLanguage systemLanguage = SystemLanguage.English;

        public static void Quit()
        {
            C_UnityHost.m_isQuit = true;
        }

        public static void OpenURL(string _url)
        {
            // Unity opens the address; this stub only prints and records it.
            Console.WriteLine("OpenURL: " + _url);
            C_UnityHost.m_urls.Add(_url);
        }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> m_ints = new Dictionary<string, int>();

        public static bool HasKey(string _key)
        {
            return m_ints.ContainsKey(_key);
        }

        public static void SetInt(string _key, int _value)
        {
            m_ints[_key] = _value;
        }

        public static int GetInt(string _key)
        {
            return m_ints.TryGetValue(_key, out int value) ? value : 0;
        }
    }
}
