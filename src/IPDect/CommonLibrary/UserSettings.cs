using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using IPDect.CommonLibrary.Serialization;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// The settings of the DAP Configurator's user, kept in an XML file (see
    /// <see cref="SetUserSettingsFilename"/>). Unset values are "", false or 0.
    /// </summary>
    public static class DapConfUserSettings
    {
        /// <summary>
        /// Sets the settings file; call it before any property. A rooted name is used as it is,
        /// another one is placed in the user's application data folder.
        /// </summary>
        /// <param name="fileName">The file name, e.g. "DapConfSettings.xml".</param>
        public static void SetUserSettingsFilename(string fileName)
        {
            UserSettings.FileName = Path.IsPathRooted(fileName)
                ? fileName
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), fileName);
        }

        /// <summary>Gets or sets a value indicating whether the PC's address may be changed automatically.</summary>
        public static bool AutoIPChange
        {
            get => UserSettings.Get("AutoIPChange").Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase);
            set => UserSettings.Set("AutoIPChange", value.ToString());
        }

        /// <summary>Gets or sets the last export folder.</summary>
        public static string ExportFolder
        {
            get => UserSettings.Get("ExportFolder");
            set => UserSettings.Set("ExportFolder", value);
        }

        /// <summary>Gets or sets the last import folder.</summary>
        public static string ImportFolder
        {
            get => UserSettings.Get("ImportFolder");
            set => UserSettings.Set("ImportFolder", value);
        }

        /// <summary>Gets or sets the MAC address of the network card in use.</summary>
        public static string MacAddress
        {
            get => UserSettings.Get("MacAddress");
            set => UserSettings.Set("MacAddress", value);
        }

        /// <summary>Gets or sets the encrypted multiband area (as hex).</summary>
        public static string Multiband
        {
            get => UserSettings.Get("Multiband");
            set => UserSettings.Set("Multiband", value);
        }

        /// <summary>Gets or sets the encrypted password.</summary>
        public static string Password
        {
            get => UserSettings.Get("Password");
            set => UserSettings.Set("Password", value);
        }

        /// <summary>Gets or sets the left of the main window.</summary>
        public static int WindowLeft
        {
            get => GetInt("WindowLeft");
            set => UserSettings.Set("WindowLeft", value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>Gets or sets the top of the main window.</summary>
        public static int WindowTop
        {
            get => GetInt("WindowTop");
            set => UserSettings.Set("WindowTop", value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Reads a number.
        /// </summary>
        /// <param name="name">The setting.</param>
        /// <returns>The number, 0 when unset or not a number.</returns>
        private static int GetInt(string name)
        {
            int value;
            return int.TryParse(UserSettings.Get(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }

    /// <summary>
    /// The store behind <see cref="DapConfUserSettings"/>: loaded from the file on first use,
    /// written back on every change.
    /// </summary>
    public static class UserSettings
    {
        /// <summary>Guards the store; settings are used from worker threads too.</summary>
        private static readonly object Sync = new object();

        /// <summary>The file name; null keeps the settings in memory only.</summary>
        private static string fileName;

        /// <summary>The loaded settings; null until first use.</summary>
        private static XmlSettingsStore store;

        /// <summary>
        /// Gets or sets the settings file (rooted). Setting it makes the next use load that file.
        /// </summary>
        internal static string FileName
        {
            get => fileName;
            set
            {
                lock (Sync)
                {
                    fileName = value;
                    store = null;
                }
            }
        }

        /// <summary>
        /// Writes the settings to the file.
        /// </summary>
        public static void Save()
        {
            lock (Sync)
            {
                Load().Save();
            }
        }

        /// <summary>
        /// Reads a setting.
        /// </summary>
        /// <param name="name">The setting.</param>
        /// <returns>The value, "" when unset.</returns>
        internal static string Get(string name)
        {
            lock (Sync)
            {
                return Load().Get(name);
            }
        }

        /// <summary>
        /// Changes a setting and writes the file.
        /// </summary>
        /// <param name="name">The setting.</param>
        /// <param name="value">The value.</param>
        internal static void Set(string name, string value)
        {
            lock (Sync)
            {
                XmlSettingsStore settings = Load();
                settings.Set(name, value);
                settings.Save();
            }
        }

        /// <summary>
        /// Loads the store on first use. A file that cannot be read leaves an empty store (so the
        /// next save replaces it) and the error is passed on to the caller.
        /// </summary>
        /// <returns>The store.</returns>
        private static XmlSettingsStore Load()
        {
            if (store == null)
            {
                store = new XmlSettingsStore(fileName);
                store.Load();
            }

            return store;
        }
    }
}

namespace IPDect.CommonLibrary.Serialization
{
    /// <summary>
    /// Name/value settings kept in an XML file:
    /// &lt;Settings&gt;&lt;Setting name="..."&gt;value&lt;/Setting&gt;...&lt;/Settings&gt;.
    /// </summary>
    public class XmlSettingsStore
    {
        /// <summary>The values by name.</summary>
        private readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlSettingsStore"/> class.
        /// </summary>
        /// <param name="path">The file; null keeps the values in memory only.</param>
        public XmlSettingsStore(string path)
        {
            this.Path = path;
        }

        /// <summary>Gets the file.</summary>
        public string Path { get; }

        /// <summary>
        /// Reads the file, when there is one.
        /// </summary>
        /// <exception cref="XmlException">The file is not valid XML.</exception>
        /// <exception cref="IOException">The file cannot be read.</exception>
        public void Load()
        {
            this.values.Clear();
            if (string.IsNullOrEmpty(this.Path) || !File.Exists(this.Path))
            {
                return;
            }

            XmlDocument doc = new XmlDocument { XmlResolver = null };
            doc.Load(this.Path);
            foreach (XmlElement setting in doc.SelectNodes("/Settings/Setting"))
            {
                this.values[setting.GetAttribute("name")] = setting.InnerText;
            }
        }

        /// <summary>
        /// Writes the file, creating its folder when needed.
        /// </summary>
        public void Save()
        {
            if (string.IsNullOrEmpty(this.Path))
            {
                return;
            }

            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement("Settings");
            doc.AppendChild(root);
            foreach (KeyValuePair<string, string> pair in this.values)
            {
                XmlElement setting = doc.CreateElement("Setting");
                setting.SetAttribute("name", pair.Key);
                setting.InnerText = pair.Value;
                root.AppendChild(setting);
            }

            string folder = System.IO.Path.GetDirectoryName(this.Path);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }

            doc.Save(this.Path);
        }

        /// <summary>
        /// Reads a value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The value, "" when unset.</returns>
        public string Get(string name)
        {
            string value;
            return this.values.TryGetValue(name, out value) ? value : string.Empty;
        }

        /// <summary>
        /// Sets a value.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value; null is kept as "".</param>
        public void Set(string name, string value)
        {
            this.values[name] = value ?? string.Empty;
        }
    }
}
