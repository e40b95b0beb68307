// Stand-in for the Unity engine: PlayerPrefs, kept in PlayerPrefs.xml under persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_kValues;
        static string s_sLoadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.xml"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (s_kValues != null && s_sLoadedFrom == FilePath) return s_kValues;
                s_kValues = new Dictionary<string, string>();
                s_sLoadedFrom = FilePath;
                if (File.Exists(FilePath))
                    foreach (XElement e in XDocument.Load(FilePath).Root.Elements("pref"))
                        s_kValues[(string)e.Attribute("key")] = e.Value;
                return s_kValues;
            }
        }

        public static void Save()
        {
            XElement root = new XElement("prefs");
            foreach (KeyValuePair<string, string> pair in Values)
                root.Add(new XElement("pref", new XAttribute("key", pair.Key), pair.Value));
            new XDocument(root).Save(FilePath);
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

        public static void SetString(string key, string value) { Set(key, value); }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            string s;
            int v;
            return Values.TryGetValue(key, out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            string s;
            float v;
            return Values.TryGetValue(key, out s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            string s;
            return Values.TryGetValue(key, out s) ? s : defaultValue;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }
}
