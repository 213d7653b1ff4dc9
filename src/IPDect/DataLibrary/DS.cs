using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using IPDect.CommonLibrary;

namespace IPDect.DataLibrary
{
    /// <summary>
    /// The DECT system data (ds.txt): PARI, SARI and the parameter list. The file has the
    /// sections of a PC-less dapcfg.txt, which carries the same data:
    /// [PARI] one line of hex, [SARI] one line of hex, [PARAM DEV LIST] "index value" lines in
    /// decimal, ascending. Lines above the first section and ';' lines are comments.
    /// </summary>
    public class DS : ICloneable, IComparable<DS>
    {
        /// <summary>Section of the PARI.</summary>
        internal const string PariSection = "[PARI]";

        /// <summary>Section of the SARI.</summary>
        internal const string SariSection = "[SARI]";

        /// <summary>Section of the parameter list.</summary>
        internal const string ParamSection = "[PARAM DEV LIST]";

        private readonly DCAppConfig dcAppConfig;
        private readonly Defaults defData;
        private SortedDictionary<int, int> paramList = new SortedDictionary<int, int>();

        /// <summary>Creates empty DECT system data.</summary>
        public DS(DCAppConfig dcAppConfig, Defaults defData)
        {
            this.dcAppConfig = dcAppConfig;
            this.defData = defData;
            Pari = string.Empty;
            Sari = "FFFFFFFF";
            Differences = string.Empty;
        }

        /// <summary>PARI, 8 hex digits.</summary>
        public string Pari { get; set; }

        /// <summary>SARI, 8 hex digits; "FFFFFFFF" when none.</summary>
        public string Sari { get; set; }

        /// <summary>The differences found by the last CompareTo, one per line.</summary>
        public string Differences { get; private set; }

        /// <summary>
        /// Resets the parameter list to the factory defaults, with the frequency and transmit
        /// power of the DECT band.
        /// </summary>
        public void Initialize(MultiBand multiBand)
        {
            paramList.Clear();
            foreach (Dect.ParamList param in Enum.GetValues(typeof(Dect.ParamList)))
            {
                int value = Dect.GetDefaultValue(param);
                if (value != int.MinValue)
                {
                    paramList[(int)param] = value;
                }
            }

            if (multiBand != null)
            {
                paramList[(int)Dect.ParamList.Frequencies] = (int)multiBand.Frequency;
                paramList[(int)Dect.ParamList.TxPower] = multiBand.Power;
            }

            Pari = string.Empty;
            Sari = "FFFFFFFF";
        }

        /// <summary>Value of an entry, int.MinValue when unset.</summary>
        public int ParamListEntry(Dect.ParamList param)
        {
            return ParamListEntry((int)param);
        }

        /// <summary>Value of an entry, int.MinValue when unset.</summary>
        public int ParamListEntry(int index)
        {
            int value;
            return paramList.TryGetValue(index, out value) ? value : int.MinValue;
        }

        /// <summary>Sets an entry; int.MinValue unsets it.</summary>
        public void SetParamListEntry(Dect.ParamList param, int value)
        {
            SetParamListEntry((int)param, value);
        }

        /// <summary>Sets an entry; int.MinValue unsets it.</summary>
        public void SetParamListEntry(int index, int value)
        {
            if (value == int.MinValue)
            {
                paramList.Remove(index);
            }
            else
            {
                paramList[index] = value;
            }
        }

        /// <summary>Sets an entry only when it is unset.</summary>
        public void InitParamListEntry(Dect.ParamList param, int value)
        {
            if (ParamListEntry(param) == int.MinValue)
            {
                SetParamListEntry(param, value);
            }
        }

        /// <summary>Sets a bit of an entry (an unset entry counts as 0).</summary>
        public void SetBitInEntry(Dect.ParamList param, int bit)
        {
            int value = ParamListEntry(param);
            SetParamListEntry(param, (value == int.MinValue ? 0 : value) | (1 << bit));
        }

        /// <summary>Clears a bit of an entry (an unset entry counts as 0).</summary>
        public void ResetBitInEntry(Dect.ParamList param, int bit)
        {
            int value = ParamListEntry(param);
            SetParamListEntry(param, (value == int.MinValue ? 0 : value) & ~(1 << bit));
        }

        /// <summary>
        /// Reads ds.txt, or the DS sections of a PC-less dapcfg.txt.
        /// </summary>
        /// <param name="path">Full path</param>
        /// <param name="pbxType">Set to the PBX type of the PBX-type entry (less 0x80)</param>
        /// <returns>False when the file or its parameter list is missing; the data is then unchanged.</returns>
        /// <exception cref="DataFileException">A line cannot be read.</exception>
        public bool ReadFile(string path, ref int pbxType)
        {
            if (!File.Exists(path))
            {
                return false;
            }

            string pari = null, sari = null;
            SortedDictionary<int, int> list = null;
            string section = string.Empty;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[", StringComparison.Ordinal))
                {
                    section = line.ToUpperInvariant();
                    if (section.StartsWith(ParamSection, StringComparison.Ordinal))
                    {
                        list = list ?? new SortedDictionary<int, int>();
                    }

                    continue;
                }

                if (line.Length == 0 || line.StartsWith(";", StringComparison.Ordinal))
                {
                    continue;
                }

                if (section.StartsWith(PariSection, StringComparison.Ordinal) && pari == null)
                {
                    pari = CheckHex(line, "Invalid PARI", path);
                }
                else if (section.StartsWith(SariSection, StringComparison.Ordinal) && sari == null)
                {
                    sari = CheckHex(line, "Invalid SARI", path);
                }
                else if (list != null && section.StartsWith(ParamSection, StringComparison.Ordinal))
                {
                    string[] tokens = CdaConfig.Tokens(line);
                    int index, value;
                    if (tokens.Length != 2 || !CdaConfig.TryInt(tokens[0], out index) || !CdaConfig.TryInt(tokens[1], out value) || index < 0)
                    {
                        throw new DataFileException("Corrupt parameter line", path, line);
                    }

                    list[index] = value;
                }
            }

            if (list == null)
            {
                return false;
            }

            paramList = list;
            Pari = pari ?? string.Empty;
            Sari = sari ?? "FFFFFFFF";
            int type = ParamListEntry(Dect.ParamList.PbxType);
            if (type != int.MinValue)
            {
                pbxType = type > 0x80 ? type - 0x80 : type;
            }

            return true;
        }

        /// <summary>
        /// Writes ds.txt.
        /// </summary>
        /// <param name="path">Full path</param>
        /// <param name="systemName">System name for the header</param>
        /// <param name="newSystemWithoutDaps">True for a new system that has no DAPs yet (not written)</param>
        /// <param name="area">DECT area, named in the header</param>
        /// <returns>True when written.</returns>
        public bool SaveFile(string path, string systemName, bool newSystemWithoutDaps, Dect.Areas area)
        {
            var lines = new List<string>();
            Dapcfg.AddHeader(lines, Path.GetFileName(path), systemName, "; DECT area " + area);
            AddSections(lines, true);
            try
            {
                File.WriteAllLines(path, lines.ToArray());
                return true;
            }
            catch (Exception e)
            {
                Diag.Except(e);
                return false;
            }
        }

        /// <summary>Returns a copy.</summary>
        public object Clone()
        {
            var copy = (DS)MemberwiseClone();
            copy.paramList = new SortedDictionary<int, int>(paramList);
            return copy;
        }

        /// <summary>
        /// 0 when equal, otherwise 1; Differences then lists the differences ("N" this, "O" other).
        /// </summary>
        public int CompareTo(DS other)
        {
            var diff = new StringBuilder();
            if (other == null)
            {
                diff.Append("No data to compare");
            }
            else
            {
                if (!CdaConfig.Same(Pari, other.Pari))
                {
                    diff.AppendFormat(CultureInfo.InvariantCulture, "PARI: N={0} O={1}{2}", Pari, other.Pari, Environment.NewLine);
                }

                if (!CdaConfig.Same(Sari, other.Sari))
                {
                    diff.AppendFormat(CultureInfo.InvariantCulture, "SARI: N={0} O={1}{2}", Sari, other.Sari, Environment.NewLine);
                }

                var indexes = new SortedSet<int>(paramList.Keys);
                indexes.UnionWith(other.paramList.Keys);
                foreach (int index in indexes)
                {
                    if (ParamListEntry(index) != other.ParamListEntry(index))
                    {
                        diff.AppendFormat(CultureInfo.InvariantCulture, "Entry {0}: N={1} O={2}{3}", index, Text(ParamListEntry(index)),
                            Text(other.ParamListEntry(index)), Environment.NewLine);
                    }
                }
            }

            Differences = diff.ToString().TrimEnd();
            return Differences.Length == 0 ? 0 : 1;
        }

        /// <summary>
        /// Adds [PARI] and, when all is true, [SARI] and [PARAM DEV LIST], each ended by an empty line.
        /// </summary>
        internal void AddSections(List<string> lines, bool all)
        {
            lines.Add(PariSection);
            if (!string.IsNullOrEmpty(Pari))
            {
                lines.Add(Pari);
            }

            lines.Add(string.Empty);
            if (all)
            {
                lines.Add(SariSection);
                lines.Add(string.IsNullOrEmpty(Sari) ? "FFFFFFFF" : Sari);
                lines.Add(string.Empty);
                lines.Add(ParamSection);
                foreach (KeyValuePair<int, int> entry in paramList)
                {
                    lines.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}", entry.Key, entry.Value));
                }

                lines.Add(string.Empty);
            }
        }

        private static string CheckHex(string line, string message, string path)
        {
            if (!Regex.IsMatch(line, "^[0-9A-Fa-f]{1,8}$"))
            {
                throw new DataFileException(message, path, line);
            }

            return line.ToUpperInvariant();
        }

        private static string Text(int value)
        {
            return value == int.MinValue ? "-" : value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
