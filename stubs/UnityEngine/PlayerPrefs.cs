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
            // Writes the file on every set; Unity keeps changes in memory until Save or quit.
            Save();
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

    }
}
