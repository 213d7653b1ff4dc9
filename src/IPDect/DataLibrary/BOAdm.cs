/*
 * Holds a system's subnets as six parallel lists, where index i of every list describes subnet i,
 * with NbrOfSubnets giving the row count. ReadFile parses the text file into a separate instance
 * and copies it in through CopyFrom only when every line parses and at least one subnet is found.
 * SaveFile writes the rows back in the same column order, after a header from Dapcfg.AddHeader.
 * Clone and CopyFrom give each instance its own lists. CompareTo only tells equal (0) from
 * different (1) and does not order instances.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using IPDect.CommonLibrary;

namespace IPDect.DataLibrary
{
    /// <summary>
    /// The branch offices (subnets) of the system, bo_adm.txt: one line per subnet,
    /// "firstRpn lastRpn subnetIP subnetMask timeOffset name" (RPNs 3 hex digits, time offset in
    /// quarter hours, the name last and possibly with spaces); ';' lines are comments.
    /// </summary>
    public class BOAdm : ICloneable, IComparable<BOAdm>
    {
        /// <summary>Creates an empty list.</summary>
        public BOAdm()
        {
            Initialize();
        }

        /// <summary>Number of subnets.</summary>
        public int NbrOfSubnets { get; set; }

        /// <summary>First RPN of each subnet.</summary>
        public List<int> FirstRpn { get; private set; }

        /// <summary>Last RPN of each subnet.</summary>
        public List<int> LastRpn { get; private set; }

        /// <summary>Time offset of each subnet, in quarter hours.</summary>
        public List<int> TimeOffset { get; private set; }

        /// <summary>IP address of each subnet.</summary>
        public List<string> SubnetIP { get; private set; }

        /// <summary>Subnet mask of each subnet.</summary>
        public List<string> SubnetMask { get; private set; }

        /// <summary>Name of each subnet.</summary>
        public List<string> SubnetName { get; private set; }

        /// <summary>Empties the lists (0 subnets).</summary>
        public void Initialize()
        {
            // Initialize assigns new lists instead of clearing the old ones, so a list a caller
            // got earlier from a getter keeps its contents.
            NbrOfSubnets = 0;
            FirstRpn = new List<int>();
            LastRpn = new List<int>();
            TimeOffset = new List<int>();
            SubnetIP = new List<string>();
            SubnetMask = new List<string>();
            SubnetName = new List<string>();
        }

        /// <summary>
        /// Reads bo_adm.txt.
        /// </summary>
        /// <returns>False when the file is missing, empty or corrupt; the data is then unchanged.</returns>
        public bool ReadFile(string path)
        {
            // Rows are collected in a fresh instance, so a failure on any line returns false and
            // leaves this instance's lists as they were.
            var read = new BOAdm();
            try
            {
                if (!File.Exists(path))
                {
                    return false;
                }

                foreach (string raw in File.ReadAllLines(path))
                {
                    string line = raw.Trim();
                    if (line.Length == 0 || line.StartsWith(";", StringComparison.Ordinal))
                    {
                        continue;
                    }

                    string[] tokens = line.Split(new[] { ' ', '\t' }, 6, StringSplitOptions.RemoveEmptyEntries);
                    int first, last, offset;
                    // A line needs at least five tokens, because the name is optional. Both RPNs
                    // must parse as hex, and the offset must pass CdaConfig.TryInt.
                    if (tokens.Length < 5 ||
                        !int.TryParse(tokens[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out first) ||
                        !int.TryParse(tokens[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out last) ||
                        !CdaConfig.TryInt(tokens[4], out offset))
                    {
                        Diag.Trace(Diag.TraceLevels.Level1, "Corrupt line in ", path, ": ", line);
                        return false;
                    }

                    read.FirstRpn.Add(first);
                    read.LastRpn.Add(last);
                    read.SubnetIP.Add(tokens[2]);
                    read.SubnetMask.Add(tokens[3]);
                    read.TimeOffset.Add(offset);
                    // Trim removes any whitespace the split leaves in the remainder. A five-token
                    // line stores an empty name, which keeps all six lists the same length.
                    read.SubnetName.Add(tokens.Length == 6 ? tokens[5].Trim() : string.Empty);
                }
            }
            catch (Exception e)
            {
                // Any exception, such as a read error, is handed to Diag.Except and becomes a
                // false result.
                Diag.Except(e);
                return false;
            }

            // A file that holds only comments or blank lines counts as empty and is rejected.
            if (read.FirstRpn.Count == 0)
            {
                return false;
            }

            read.NbrOfSubnets = read.FirstRpn.Count;
            CopyFrom(read);
            return true;
        }

        /// <summary>
        /// Writes bo_adm.txt.
        /// </summary>
        /// <returns>True when written.</returns>
        public bool SaveFile(string path)
        {
            var lines = new List<string>();
            Dapcfg.AddHeader(lines, Path.GetFileName(path), string.Empty, "; firstRpn lastRpn subnetIP subnetMask timeOffset(quarter hours) name");
            try
            {
                for (int i = 0; i < NbrOfSubnets; i++)
                {
                    // X3 writes each RPN as at least three uppercase hex digits, so 15 becomes
                    // "00F". TrimEnd drops the trailing space left by an empty name, so the line
                    // reads back as five tokens.
                    lines.Add(string.Format(CultureInfo.InvariantCulture, "{0:X3} {1:X3} {2} {3} {4} {5}", FirstRpn[i], LastRpn[i], SubnetIP[i],
                        SubnetMask[i], TimeOffset[i], SubnetName[i]).TrimEnd());
                }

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
            var copy = new BOAdm();
            copy.CopyFrom(this);
            return copy;
        }

        /// <summary>0 when equal, otherwise 1.</summary>
        public int CompareTo(BOAdm other)
        {
            // A null other, a different subnet count or a different row count all count as
            // different.
            if (other == null || other.NbrOfSubnets != NbrOfSubnets || other.FirstRpn.Count != FirstRpn.Count)
            {
                return 1;
            }

            for (int i = 0; i < FirstRpn.Count; i++)
            {
                // RPNs and offsets are compared as numbers, IP and mask through CdaConfig.Same,
                // and the name exactly, including case.
                if (other.FirstRpn[i] != FirstRpn[i] || other.LastRpn[i] != LastRpn[i] || other.TimeOffset[i] != TimeOffset[i] ||
                    !CdaConfig.Same(other.SubnetIP[i], SubnetIP[i]) || !CdaConfig.Same(other.SubnetMask[i], SubnetMask[i]) ||
                    !string.Equals(other.SubnetName[i], SubnetName[i], StringComparison.InvariantCulture))
                {
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// New lists are built from the source, so later edits to either instance do not reach the
        /// other.
        /// </summary>
        private void CopyFrom(BOAdm source)
        {
            NbrOfSubnets = source.NbrOfSubnets;
            FirstRpn = new List<int>(source.FirstRpn);
            LastRpn = new List<int>(source.LastRpn);
            TimeOffset = new List<int>(source.TimeOffset);
            SubnetIP = new List<string>(source.SubnetIP);
            SubnetMask = new List<string>(source.SubnetMask);
            SubnetName = new List<string>(source.SubnetName);
        }
    }
}
