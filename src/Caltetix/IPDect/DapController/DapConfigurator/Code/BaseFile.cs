/*
 * Reads INI-style text held as lines. A section starts at a line that begins with its header text,
 * matched ignoring case, and runs until the next line starting with "[". GetSection and
 * GetSectionAsList collect the body lines, and the SectionPresent overloads are built on them.
 * SectionExists only scans for the text anywhere in a line.
 */
using System;
using System.Collections.Generic;
using GeneralUtility = IPDect.CommonLibrary.General;

namespace Caltetix.IPDect.DapController.DapConfigurator.Code
{
    public class BaseFile
    {
        /// <summary>
        /// True only when a header line matches and GetSection finds at least one usable line, so a
        /// section holding only blank or ';' lines counts as absent.
        /// </summary>
        public bool SectionPresent(string section, string[] lines)
        {
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].IndexOf(string.Format("{0}", section), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return GetSection(section, lines) != null;
                }
            }
            return false;
        }

        /// <summary>
        /// Get the file contents of a certain section
        /// return null if section is not found
        /// </summary>
        /// <param name="section">section name</param>
        /// <param name="lines">file lines</param>
        public string[] GetSection(string section, string[] lines)
        {
            // Lines under every matching header are gathered in file order, and blank lines and
            // ';' comment lines are dropped. Example: ["[A]","x","",";c","[B]"] searched for "[A]"
            // gives ["x"].
            List<string> list = new List<string>();

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].IndexOf(string.Format("{0}", section), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // Steps past the header; the inner loop stops on the next "[" line, and the
                    // outer loop's increment then moves beyond it.
                    i++;
                    while (i < lines.Length && !lines[i].StartsWith("["))
                    {
                        if (lines[i] != string.Empty && !lines[i].StartsWith(";"))
                        {
                            list.Add(lines[i]);
                        }
                        i++;
                    }
                }
            }

            // An empty result becomes null so callers can test for a missing section.
            if (list.Count > 0)
            {
                return list.ToArray();
            }

            return null;
        }

        public bool SectionPresent(string section, List<string> lines)
        {
            return GetSectionAsList(section, lines).Count > 0;
        }

        /// <summary>
        /// Uses a case-sensitive substring match on any line, unlike the prefix match of the other
        /// members, and does not require the section to have a body.
        /// </summary>
        public bool SectionExists(string section, List<string> lines)
        {
            foreach (string line in lines)
            {
                if (line.Contains(section))
                {
                    return true;
                }
            }
            return false;
        }

        public List<string> GetSectionAsList(string section, List<string> lines)
        {
            return GetSectionAsList(section, lines.ToArray());
        }

        /// <summary>
        /// Unlike GetSection, keeps blank and ';' lines and returns an empty list instead of null;
        /// the example above gives ["x", "", ";c"].
        /// </summary>
        public List<string> GetSectionAsList(string section, string[] lines)
        {
            List<string> list = new List<string>();

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].IndexOf(string.Format("{0}", section), StringComparison.OrdinalIgnoreCase) == 0)
                {
                    i++;
                    while (i < lines.Length && !lines[i].StartsWith("["))
                    {
                        list.Add(lines[i]);
                        i++;
                    }
                }
            }

            return list;
        }
    }
}
