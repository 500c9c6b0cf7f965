// Stand-in for Xamarin.Essentials.Preferences: the values live in an XML file under the app's
// personal folder (shared_prefs/), the way Android keeps an app's shared preferences.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        static readonly object fileLock = new object();

        /// <summary>
        /// The file is looked up on every access, so a changed personal folder (a new app data
        /// folder) is followed.
        /// </summary>
        static string FilePath => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.Personal),
            "shared_prefs",
            "xamarin_essentials_preferences.xml");

        public static string Get(string key, string defaultValue) =>
            Read(key, "string", defaultValue, x => x.Value);

        public static int Get(string key, int defaultValue) =>
            Read(key, "int", defaultValue, x => int.Parse((string)x.Attribute("value"), CultureInfo.InvariantCulture));

        public static bool Get(string key, bool defaultValue) =>
            Read(key, "boolean", defaultValue, x => (bool)x.Attribute("value"));

        /// <summary>
        /// A null value removes the key, as on Android.
        /// </summary>
        public static void Set(string key, string value) =>
            Write(key, value == null ? null : new XElement("string", new XAttribute("name", key), value));

        public static void Set(string key, int value) =>
            Write(key, new XElement("int", new XAttribute("name", key), new XAttribute("value", value.ToString(CultureInfo.InvariantCulture))));

        public static void Set(string key, bool value) =>
            Write(key, new XElement("boolean", new XAttribute("name", key), new XAttribute("value", value ? "true" : "false")));

        static T Read<T>(string key, string type, T defaultValue, Func<XElement, T> convert)
        {
            lock (fileLock)
            {
                var entry = Find(Load(), key);
                return entry != null && entry.Name.LocalName == type ? convert(entry) : defaultValue;
            }
        }

        static void Write(string key, XElement entry)
        {
            lock (fileLock)
            {
                var map = Load();
                Find(map, key)?.Remove();
                if (entry != null)
                {
                    map.Root.Add(entry);
                }

                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                map.Save(FilePath);
            }
        }

        static XDocument Load() =>
            File.Exists(FilePath) ? XDocument.Load(FilePath) : new XDocument(new XElement("map"));

        static XElement Find(XDocument map, string key) =>
            map.Root.Elements().FirstOrDefault(x => (string)x.Attribute("name") == key);
    }
}
