using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// The changes of one release. Changes holds entries "XY:text" joined by '|': X is A (added),
    /// B (bug fixed) or C (changed), Y is E (external) or I (internal).
    /// </summary>
    public class ReleaseNote
    {
        /// <summary>Changes, "XY:text" joined by '|'.</summary>
        public StringBuilder Changes { get; } = new StringBuilder();

        /// <summary>Release date.</summary>
        public DateTime Date { get; set; }

        /// <summary>Release version.</summary>
        public string Version { get; set; } = string.Empty;

        /// <summary>
        /// Builds the release notes text: a heading line, then per release a line starting with
        /// "Version" followed by its changes, one per line.
        /// </summary>
        /// <param name="notes">releases, newest first</param>
        /// <param name="currentVersion">version of the running program</param>
        /// <param name="externalOnly">leave out the internal (?I) changes</param>
        public static string MakeReleaseNotes(Collection<ReleaseNote> notes, string currentVersion, bool externalOnly)
        {
            var text = new StringBuilder();
            text.AppendFormat(CultureInfo.InvariantCulture, "Release notes of {0} version {1}", General.AppTitle, currentVersion);

            foreach (ReleaseNote note in notes)
            {
                var lines = new StringBuilder();
                foreach (string change in note.Changes.ToString().Split('|'))
                {
                    int pos = change.IndexOf(':');
                    string code = pos == 2 ? change.Substring(0, 2).ToUpperInvariant() : string.Empty;
                    if (code.Length == 0 || (externalOnly && code[1] == 'I'))
                    {
                        continue;
                    }
                    string kind = code[0] == 'A' ? "Added" : code[0] == 'B' ? "Fixed" : "Changed";
                    lines.AppendFormat(CultureInfo.InvariantCulture, "\n  {0,-8}{1}{2}", kind + ":", change.Substring(3), code[1] == 'I' ? " (internal)" : string.Empty);
                }
                if (lines.Length > 0)
                {
                    text.AppendFormat(CultureInfo.InvariantCulture, "\n\nVersion {0} ({1:yyyy-MM-dd})", note.Version, note.Date).Append(lines);
                }
            }
            return text.ToString();
        }
    }
}
