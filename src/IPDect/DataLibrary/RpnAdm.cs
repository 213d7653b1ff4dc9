using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IPDect.CommonLibrary;

namespace IPDect.DataLibrary
{
    /// <summary>
    /// The DAPs known to the DAP controller: RPN, MAC and IP address of each. rpnadm.txt (written
    /// by the DAP controller) and the [RPNADM] section of a PC-less dapcfg.txt hold one line per
    /// DAP, "0&lt;rpn hex&gt; &lt;mac&gt; [&lt;ip&gt;]"; ';' lines are comments. A file with an
    /// [RPNADM] section is read from that section only.
    /// </summary>
    public class RpnAdm
    {
        /// <summary>Section of dapcfg.txt that holds the DAP list.</summary>
        internal const string Section = "[RPNADM]";

        private readonly List<string> macAddress = new List<string>();

        /// <summary>Creates an empty DAP list.</summary>
        public RpnAdm()
        {
            RpnNbr = new List<int>();
            IPAddress = new List<string>();
            Initialize();
        }

        /// <summary>Number of DAPs; int.MinValue when unknown (no list read).</summary>
        public int NbrOfDaps { get; private set; }

        /// <summary>RPN of each DAP, ascending.</summary>
        public List<int> RpnNbr { get; private set; }

        /// <summary>IP address of each DAP, "" when not known.</summary>
        public List<string> IPAddress { get; private set; }

        /// <summary>Empties the list (0 DAPs).</summary>
        public void Initialize()
        {
            RpnNbr.Clear();
            IPAddress.Clear();
            macAddress.Clear();
            NbrOfDaps = 0;
        }

        /// <summary>The RPN of the DAP with this MAC address, int.MinValue when it is no DAP.</summary>
        public int IsDap(string mac)
        {
            int index = macAddress.IndexOf(NormalizeMac(mac ?? string.Empty));
            return index < 0 ? int.MinValue : RpnNbr[index];
        }

        /// <summary>
        /// Reads rpnadm.txt, or the [RPNADM] section of dapcfg.txt.
        /// </summary>
        /// <returns>False when the file (or its section) is missing or a line is corrupt; the list is then unknown.</returns>
        public bool ReadFile(string path)
        {
            var daps = new SortedDictionary<int, string[]>();
            try
            {
                if (!File.Exists(path))
                {
                    NbrOfDaps = int.MinValue;
                    return false;
                }

                string[] all = File.ReadAllLines(path);
                bool sectioned = Array.Exists(all, l => l.Trim().StartsWith(Section, StringComparison.OrdinalIgnoreCase));
                if (!sectioned && Array.Exists(all, l => l.Trim().StartsWith("[", StringComparison.Ordinal)))
                {
                    // A sectioned file (dapcfg.txt) without [RPNADM]
                    NbrOfDaps = int.MinValue;
                    return false;
                }

                bool inSection = !sectioned;
                foreach (string raw in all)
                {
                    string line = raw.Trim();
                    if (line.StartsWith("[", StringComparison.Ordinal))
                    {
                        inSection = line.StartsWith(Section, StringComparison.OrdinalIgnoreCase);
                        continue;
                    }

                    if (!inSection || line.Length == 0 || line.StartsWith(";", StringComparison.Ordinal))
                    {
                        continue;
                    }

                    string[] tokens = CdaConfig.Tokens(line);
                    int rpn;
                    if (tokens.Length < 2 || tokens.Length > 3 ||
                        !int.TryParse(tokens[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rpn) || daps.ContainsKey(rpn))
                    {
                        Diag.Trace(Diag.TraceLevels.Level1, "Corrupt line in ", path, ": ", line);
                        NbrOfDaps = int.MinValue;
                        return false;
                    }

                    daps.Add(rpn, new[] { NormalizeMac(tokens[1]), tokens.Length == 3 ? tokens[2] : string.Empty });
                }

            }
            catch (IOException e)
            {
                Diag.Except(e);
                NbrOfDaps = int.MinValue;
                return false;
            }
            catch (UnauthorizedAccessException e)
            {
                Diag.Except(e);
                NbrOfDaps = int.MinValue;
                return false;
            }

            Initialize();
            foreach (KeyValuePair<int, string[]> dap in daps)
            {
                RpnNbr.Add(dap.Key);
                macAddress.Add(dap.Value[0]);
                IPAddress.Add(dap.Value[1]);
            }

            NbrOfDaps = RpnNbr.Count;
            return true;
        }

        /// <summary>
        /// Checks an RPN typed as hex text; shows a warning when it is not valid.
        /// </summary>
        /// <param name="hexText">RPN in hex</param>
        /// <param name="min">Lowest RPN allowed</param>
        /// <param name="max">Highest RPN allowed</param>
        /// <param name="emptyAllowed">True when an empty text is valid</param>
        /// <returns>True when valid</returns>
        public static bool ValidRpnNumber(string hexText, int min, int max, bool emptyAllowed)
        {
            int rpn;
            string text = (hexText ?? string.Empty).Trim();
            if (text.Length == 0 && emptyAllowed)
            {
                return true;
            }

            if (Regex.IsMatch(text, "^[0-9A-Fa-f]{1,3}$") && int.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out rpn) &&
                rpn >= min && rpn <= max)
            {
                return true;
            }

            MsgBox.Show(string.Format(CultureInfo.InvariantCulture, "Invalid RPN ({0})! Enter a hexadecimal number from {1:X} to {2:X}.", text, min, max),
                General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>Writes the DAP list as the lines of the [RPNADM] section.</summary>
        internal void WriteLines(List<string> lines)
        {
            for (int i = 0; i < RpnNbr.Count; i++)
            {
                string ip = (i < IPAddress.Count && IPAddress[i].Length > 0) ? " " + IPAddress[i] : string.Empty;
                lines.Add(string.Format(CultureInfo.InvariantCulture, "0{0:X2} {1}{2}", RpnNbr[i], macAddress[i], ip));
            }
        }

        private static string NormalizeMac(string mac)
        {
            return Regex.Replace(mac.Trim(), "[-.]", ":").ToUpperInvariant();
        }
    }
}
