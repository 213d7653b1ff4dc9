using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// Reads and writes the appSettings of a .config file ("add" elements with key and value).
    /// Without CfgFile it reads the running program's own .config file.
    /// </summary>
    public class AppConfig
    {
        private string cfgFile = string.Empty;

        /// <summary>
        /// Full path of the config file; empty means the running program's .config file.
        /// </summary>
        public string CfgFile
        {
            get { return cfgFile.Length > 0 ? cfgFile : AppDomain.CurrentDomain.SetupInformation.ConfigurationFile; }
            set { cfgFile = value ?? string.Empty; }
        }

        /// <summary>
        /// True when the config file exists.
        /// </summary>
        public bool FileExists()
        {
            return File.Exists(CfgFile);
        }

        /// <summary>
        /// Returns the value of an appSettings key; throws InvalidOperationException when the key
        /// is absent.
        /// </summary>
        public string GetValue(string key)
        {
            XmlElement add = FindKey(Load(), key);
            if (add == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "The key '{0}' does not exist in the appSettings of {1}.", key, CfgFile));
            }
            return add.GetAttribute("value");
        }

        /// <summary>
        /// Returns the value of an appSettings key converted to the type; throws when the key is
        /// absent or the value cannot be converted.
        /// </summary>
        public object GetValue(string key, Type type)
        {
            string value = GetValue(key);
            try
            {
                return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "The value '{0}' of key '{1}' is not a {2}.", value, key, type.Name), e);
            }
        }

        /// <summary>
        /// Sets an appSettings key (adding it when absent) and saves the file.
        /// </summary>
        /// <returns>True when the file was written.</returns>
        public bool SetValue(string key, int value)
        {
            try
            {
                XmlDocument doc = Load();
                XmlElement add = FindKey(doc, key);
                if (add == null)
                {
                    XmlNode settings = doc.SelectSingleNode("//appSettings");
                    if (settings == null)
                    {
                        return false;
                    }
                    add = doc.CreateElement("add");
                    add.SetAttribute("key", key);
                    settings.AppendChild(add);
                }
                add.SetAttribute("value", value.ToString(CultureInfo.InvariantCulture));
                doc.Save(CfgFile);
                return true;
            }
            catch (Exception e) when (e is IOException || e is XmlException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }

        private XmlDocument Load()
        {
            var doc = new XmlDocument { XmlResolver = null };
            doc.Load(CfgFile);
            return doc;
        }

        private static XmlElement FindKey(XmlDocument doc, string key)
        {
            foreach (XmlElement add in doc.SelectNodes("//appSettings/add"))
            {
                if (add.GetAttribute("key") == key)
                {
                    return add;
                }
            }
            return null;
        }
    }
}
