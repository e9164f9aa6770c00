using System;
using System.Configuration;
using System.IO;
using System.Xml;

namespace Talrelor.DALLENOR.Remote
{
    /// <summary>
    /// The system settings, a file SystemSettings.xml in the settings folder: one element per
    /// section, holding one element per key whose text is the value.
    /// </summary>
    public static class AutomationSettings
    {
        /// <summary>
        /// The settings folder: the "SettingsFolder" setting, relative to the program's folder;
        /// "settings" when unset. The stored startup and shutdown settings go there too.
        /// </summary>
        public static string Folder
        {
            get
            {
                string folder = ConfigurationManager.AppSettings["SettingsFolder"];
                return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.IsNullOrEmpty(folder) ? "settings" : folder);
            }
        }

        /// <summary>
        /// The value of a key in a section; null when the file, section or key is missing.
        /// </summary>
        public static string LoadSystemSetting(string section, string key)
        {
            string file = Path.Combine(Folder, "SystemSettings.xml");
            if (!File.Exists(file))
            {
                return null;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlElement value = doc.DocumentElement[section]?[key];
            return value?.InnerText;
        }
    }
}
