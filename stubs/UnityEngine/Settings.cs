// Stand-in for the Unity engine's settings: Application.systemLanguage, RemoteSettings (a key's
// default unless it was set) and PlayerPrefs (kept in memory for the process).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        English,
    }

    public static class Application
    {
        /// <summary>
        /// Always English, whatever the machine's language, where Unity reports the device's
        /// language.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
    }

    public static class RemoteSettings
    {
        private static readonly Dictionary<string, int> s_ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return s_ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            s_ints[key] = value;
        }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> s_ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return s_ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            s_ints[key] = value;
        }

        public static void Save()
        {
        }

        public static void DeleteAll()
        {
            s_ints.Clear();
        }
    }
}
