/*
 * Parses an ini file into sections kept in file order, each holding a case-insensitive key/value
 * dictionary. Read builds the section list once, line by line, and Get and Has then search that
 * list by section name.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace IPDect.DataLibrary
{
    /// <summary>
    /// The sections of an ini file ("[NAME]" headers, "KEY=value" lines; ';' lines are comments),
    /// in file order. Used by the data classes that read ini files.
    /// </summary>
    internal sealed class IniText
    {
        /// <summary>
        /// A list rather than a dictionary keeps the file order, and a repeated section name gets
        /// its own entry.
        /// </summary>
        private readonly List<KeyValuePair<string, Dictionary<string, string>>> sections =
            new List<KeyValuePair<string, Dictionary<string, string>>>();

        /// <summary>Reads a file; IOException escapes.</summary>
        internal static IniText Read(string path)
        {
            var ini = new IniText();
            // Stays null until the first header, so key lines before any header are dropped.
            Dictionary<string, string> current = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[", StringComparison.Ordinal) && line.EndsWith("]", StringComparison.Ordinal))
                {
                    current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    // Only the brackets are stripped, so "[ XDS ]" is stored as " XDS ".
                    ini.sections.Add(new KeyValuePair<string, Dictionary<string, string>>(line.Substring(1, line.Length - 2), current));
                }
                else if (current != null && line.Length > 0 && !line.StartsWith(";", StringComparison.Ordinal))
                {
                    int pos = line.IndexOf('=');
                    // Needs pos > 0, which skips lines without '=' and lines with an empty key
                    // such as "=x".
                    if (pos > 0)
                    {
                        // Splits at the first '=', so "a=b=c" gives key "a" and value "b=c". A
                        // repeated key overwrites the earlier value.
                        current[line.Substring(0, pos).Trim()] = line.Substring(pos + 1).Trim();
                    }
                }
            }
            return ini;
        }

        /// <summary>Section names in file order.</summary>
        internal IEnumerable<string> Sections
        {
            get
            {
                foreach (var section in sections) yield return section.Key;
            }
        }

        /// <summary>A key's value, "" when absent.</summary>
        internal string Get(string section, string key)
        {
            foreach (var s in sections)
            {
                string value;
                // With repeated sections, the first one holding the key wins.
                if (s.Key.Equals(section, StringComparison.OrdinalIgnoreCase) && s.Value.TryGetValue(key, out value))
                {
                    return value;
                }
            }
            // An absent key and a key with an empty value both give "".
            return string.Empty;
        }

        /// <summary>True when the section is present.</summary>
        internal bool Has(string section)
        {
            foreach (var s in sections)
            {
                // A header with no keys still counts as present.
                if (s.Key.Equals(section, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }
    }
}
