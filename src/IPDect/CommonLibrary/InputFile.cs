using System;
using System.Globalization;
using System.IO;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// Reads settings from an ini file: "[SECTION]" headers followed by "KEY=value" lines.
    /// </summary>
    public class InputFile
    {
        private string fullPath = string.Empty;

        /// <summary>
        /// Full path of the ini file.
        /// </summary>
        public string FullPath
        {
            get { return fullPath; }
            set { fullPath = value ?? string.Empty; }
        }

        /// <summary>
        /// True when the file named by FullPath exists.
        /// </summary>
        public bool FileExists
        {
            get { return File.Exists(fullPath); }
        }

        /// <summary>
        /// File name part of FullPath.
        /// </summary>
        public string FileName
        {
            get { return Path.GetFileName(fullPath); }
        }

        /// <summary>
        /// Returns the text after the first '=' of the key's line in the section, or "" when the
        /// file, the section or the key is absent.
        /// </summary>
        /// <param name="section">section name with brackets, e.g. "[SIP_SERVERS]"</param>
        /// <param name="key">key name</param>
        public string ReadIniSettings(string section, string key)
        {
            if (!FileExists)
            {
                return string.Empty;
            }

            bool inSection = false;
            foreach (string raw in File.ReadAllLines(fullPath))
            {
                string line = raw.Trim();
                if (line.StartsWith("[", StringComparison.Ordinal))
                {
                    inSection = string.Equals(line, section, StringComparison.OrdinalIgnoreCase);
                }
                else if (inSection && !line.StartsWith(";", StringComparison.Ordinal))
                {
                    int pos = line.IndexOf('=');
                    if (pos > 0 && string.Equals(line.Substring(0, pos).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        return line.Substring(pos + 1).Trim();
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Converts a decimal text to int; 0 when empty or invalid.
        /// </summary>
        public static int ToInt(string text)
        {
            return ToInt(text, 0);
        }

        /// <summary>
        /// Converts a decimal text to int; the default value when empty or invalid.
        /// </summary>
        public static int ToInt(string text, int defaultValue)
        {
            int value;
            return int.TryParse((text ?? string.Empty).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }
    }
}
