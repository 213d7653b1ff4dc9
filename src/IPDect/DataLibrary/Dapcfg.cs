// dapcfg.txt, the configuration the DAPs load. Format (as the other program's Dapcfg_txt): a
// header of ';' lines, then "[NAME]" sections, each ended by an empty line; ';' lines and empty
// lines are skipped on reading, and everything above the first section is the header. Sections,
// in the order written:
//   [DAP-IMAGEFILE]   the DAP firmware package file name
//   [DS]              "dcIp first-last [messageBusIp]"                     (DCConfig)
//   [DAP]             "multicast first-last ttl [aggregatedMask] ;"        (DapConfig)
//   [GK]              "ip port [prefix=dnr] [pbx=hexType] [domain=name]"   one line per gatekeeper
//   [CDA]             "ip port", only when the CDA address is set
//   [RPNADM]          "0<rpn hex> <mac> [ip]" per DAP, only when an RpnAdm is passed (PC-less)
//   [PARI]            the PARI (hex); it is also the key of the SIP password encryption
//   [SARI], [PARAM DEV LIST]  the rest of the DS data ("index value"), only with an RpnAdm (PC-less)
//   [XDS]             "key=value": SIP keys sip_domain, sip_local_tz, sip_proxy_ip, sip_proxy_port,
//                     sip_registrar_ip, sip_registrar_port, realm1..5, user1..5, pwd1..5 (encrypted
//                     with the PARI, "~..."), each only when set; then the XDS keys (XdsConfig),
//                     then the SIP config items "name=value", then the unknown [XDS] lines
//   [CONFIG]          CONFIGFILE=erase|store, IPCONFIG=erase|store, only when the boot options are defined
//   [QOSGLOBAL]       L2=yes|no, L3=yes|no, DSCP=n, UP=n, VLANID=n
//   [GPS]             "ip port" per GPS source, only when one is set
// then the unknown sections. A line a known section cannot take, and every line of an unknown
// section, is kept in UnknownData as "[SECTION],line" and written back in its section.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using IPDect.CommonLibrary;

namespace IPDect.DataLibrary
{
    /// <summary>
    /// The DAP configuration file dapcfg.txt (also read from its old name prebirfp.txt).
    /// </summary>
    public class Dapcfg : ICloneable, IComparable<Dapcfg>
    {
        private Defaults defData;

        /// <summary>Creates the default configuration.</summary>
        public Dapcfg(Defaults defData)
        {
            Initialize(defData);
        }

        /// <summary>Boot options ([CONFIG]).</summary>
        public BootConfig Boot { get; private set; }

        /// <summary>CDA address ([CDA]).</summary>
        public CdaConfig Cda { get; set; }

        /// <summary>DAP settings ([DAP-IMAGEFILE], [DAP]).</summary>
        public DapConfig Dap { get; private set; }

        /// <summary>DAP controller address ([DS]).</summary>
        public DCConfig DC { get; set; }

        /// <summary>Gatekeepers ([GK]).</summary>
        public GKConfig GK { get; set; }

        /// <summary>GPS sources ([GPS]).</summary>
        public GpsConfig Gps { get; set; }

        /// <summary>Quality of service ([QOSGLOBAL]).</summary>
        public QosConfig Qos { get; private set; }

        /// <summary>SIP settings (in [XDS]).</summary>
        public SipConfig Sip { get; private set; }

        /// <summary>PBX settings ([XDS]).</summary>
        public XdsConfig Xds { get; private set; }

        /// <summary>Unrecognised data, "[SECTION],line".</summary>
        public List<string> UnknownData { get; private set; }

        /// <summary>Resets everything to the defaults.</summary>
        public void Initialize(Defaults defaultData)
        {
            defData = defaultData;
            Boot = new BootConfig();
            Cda = new CdaConfig();
            if (defData != null)
            {
                Cda.Port = defData.DC.CdaPort;
            }

            Dap = new DapConfig(defData);
            DC = new DCConfig(defData);
            GK = new GKConfig();
            Gps = new GpsConfig();
            Qos = new QosConfig();
            Sip = new SipConfig(defData);
            Xds = new XdsConfig(defData);
            UnknownData = new List<string>();
        }

        /// <summary>Removes all unknown data.</summary>
        public void RemoveUnknownData()
        {
            UnknownData.Clear();
        }

        /// <summary>Removes one unknown item ("[SECTION],line"); false when it is not there.</summary>
        public bool RemoveUnknownData(string item)
        {
            return UnknownData.Remove(item);
        }

        /// <summary>
        /// Reads dapcfg.txt (or prebirfp.txt); what the file does not hold gets the default.
        /// </summary>
        /// <returns>False when the file is missing or unreadable, or has none of [DS], [DAP] and [GK].</returns>
        public bool ReadFile(string path)
        {
            string[] all;
            try
            {
                if (!File.Exists(path))
                {
                    return false;
                }

                all = File.ReadAllLines(path);
            }
            catch (Exception e)
            {
                Diag.Except(e);
                return false;
            }

            Initialize(defData);
            bool usable = false;
            string section = null;
            bool sectionHasLines = false;
            foreach (string raw in all)
            {
                string line = raw.Trim();
                if (line.StartsWith("[", StringComparison.Ordinal))
                {
                    KeepEmptyUnknownSection(section, sectionHasLines);
                    int end = line.IndexOf(']');
                    section = end > 0 ? line.Substring(0, end + 1) : line;
                    sectionHasLines = false;
                    usable |= Is(section, "[DS]") || Is(section, "[DAP]") || Is(section, "[GK]");
                    if (Is(section, "[CONFIG]"))
                    {
                        Boot.Defined = true;
                    }

                    continue;
                }

                if (section == null || line.Length == 0 || line.StartsWith(";", StringComparison.Ordinal))
                {
                    continue;
                }

                sectionHasLines = true;
                if (!ReadLine(section, line))
                {
                    UnknownData.Add(section + "," + line);
                }
            }

            KeepEmptyUnknownSection(section, sectionHasLines);
            return usable;
        }

        /// <summary>
        /// Writes dapcfg.txt.
        /// </summary>
        /// <param name="fullPath">Full path of the file</param>
        /// <param name="systemName">System name for the header</param>
        /// <param name="pbxType">PBX type of the system, named in the header</param>
        /// <param name="defData">Defaults</param>
        /// <param name="ds">DECT system data: its PARI is written and is the password key</param>
        /// <param name="rpnAdm">DAP list of a PC-less system, which also gets the DS data; null otherwise</param>
        /// <param name="subnetFile">True for the copy of a subnet (same content)</param>
        /// <returns>True when written.</returns>
        public bool SaveFile(string fullPath, string systemName, int pbxType, Defaults defData, DS ds, RpnAdm rpnAdm, bool subnetFile)
        {
            var lines = new List<string>();
            var written = new List<string>();
            string pari = ds == null ? string.Empty : ds.Pari;
            AddHeader(lines, Path.GetFileName(fullPath), systemName, string.Format(CultureInfo.InvariantCulture, "; PBX type {0:X2}", pbxType));

            var body = new List<string>();
            if (Dap.DapPackage.Length > 0)
            {
                body.Add(Dap.DapPackage);
            }

            AddSection(lines, written, "[DAP-IMAGEFILE]", body);
            AddSection(lines, written, "[DS]", new List<string> { DC.ToLine() });
            AddSection(lines, written, "[DAP]", new List<string> { Dap.ToLine() });
            body = new List<string>();
            GK.WriteLines(body);
            AddSection(lines, written, "[GK]", body);
            if (Cda.IPAddress.Length > 0)
            {
                AddSection(lines, written, "[CDA]", new List<string> { string.Format(CultureInfo.InvariantCulture, "{0} {1}", Cda.IPAddress, Cda.Port) });
            }

            if (rpnAdm != null)
            {
                body = new List<string>();
                rpnAdm.WriteLines(body);
                AddSection(lines, written, RpnAdm.Section, body);
            }

            if (ds != null)
            {
                ds.AddSections(lines, rpnAdm != null);
            }

            body = new List<string>();
            Sip.WriteLines(body, pari);
            Xds.WriteLines(body);
            AddSection(lines, written, "[XDS]", body);
            if (Boot.Defined)
            {
                AddSection(lines, written, "[CONFIG]", new List<string>
                {
                    "CONFIGFILE=" + BootConfig.ToText(Boot.ConfigFile),
                    "IPCONFIG=" + BootConfig.ToText(Boot.IPConfig)
                });
            }

            body = new List<string>();
            Qos.WriteLines(body);
            AddSection(lines, written, "[QOSGLOBAL]", body);
            if (Gps.InUse)
            {
                body = new List<string>();
                Gps.WriteLines(body);
                AddSection(lines, written, "[GPS]", body);
            }

            foreach (string item in UnknownData)
            {
                string name = item.Substring(0, Math.Max(0, item.IndexOf(',')));
                if (name.Length > 0 && !written.Exists(s => Is(s, name)))
                {
                    AddSection(lines, written, name, new List<string>());
                }
            }

            try
            {
                File.WriteAllLines(fullPath, lines.ToArray());
                return true;
            }
            catch (Exception e)
            {
                Diag.Except(e);
                return false;
            }
        }

        /// <summary>Returns a deep copy.</summary>
        public object Clone()
        {
            var copy = (Dapcfg)MemberwiseClone();
            copy.Boot = (BootConfig)Boot.Clone();
            copy.Cda = (CdaConfig)Cda.Clone();
            copy.Dap = (DapConfig)Dap.Clone();
            copy.DC = (DCConfig)DC.Clone();
            copy.GK = (GKConfig)GK.Clone();
            copy.Gps = (GpsConfig)Gps.Clone();
            copy.Qos = (QosConfig)Qos.Clone();
            copy.Sip = Sip.Clone();
            copy.Xds = Xds.Clone();
            copy.UnknownData = new List<string>(UnknownData);
            return copy;
        }

        /// <summary>0 when all parts and the unknown data are equal, otherwise 1.</summary>
        public int CompareTo(Dapcfg other)
        {
            if (other == null || other.Boot.CompareTo(Boot) != 0 || other.Cda.CompareTo(Cda) != 0 || other.Dap.CompareTo(Dap) != 0 ||
                other.DC.CompareTo(DC) != 0 || other.GK.CompareTo(GK) != 0 || other.Gps.CompareTo(Gps) != 0 || other.Qos.CompareTo(Qos) != 0 ||
                other.Sip.CompareTo(Sip) != 0 || other.Xds.CompareTo(Xds) != 0 || other.UnknownData.Count != UnknownData.Count)
            {
                return 1;
            }

            // Unknown sections are written after the known ones, so only the items count, not their order.
            var mine = new List<string>(UnknownData);
            var theirs = new List<string>(other.UnknownData);
            mine.Sort(StringComparer.InvariantCulture);
            theirs.Sort(StringComparer.InvariantCulture);
            for (int i = 0; i < mine.Count; i++)
            {
                if (!string.Equals(mine[i], theirs[i], StringComparison.InvariantCulture))
                {
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Adds the header of a data file: ";", "; file for system name", "; Created by exe on date",
        /// the extra lines, ";", "; Please do not modify this file!!", ";", "".
        /// </summary>
        internal static void AddHeader(List<string> lines, string fileName, string systemName, params string[] extra)
        {
            Assembly entry = Assembly.GetEntryAssembly();
            string exe = entry == null ? "dapconf" : entry.GetName().Name;
            lines.Add(";");
            lines.Add(string.IsNullOrEmpty(systemName) ? "; " + fileName : string.Format(CultureInfo.InvariantCulture, "; {0} for system {1}", fileName, systemName));
            lines.Add(string.Format(CultureInfo.InvariantCulture, "; Created by {0}.exe on {1:yyyy-MM-dd HH:mm:ss}", exe, DateTime.Now));
            lines.AddRange(extra);
            lines.Add(";");
            lines.Add("; Please do not modify this file!!");
            lines.Add(";");
            lines.Add(string.Empty);
        }

        private static bool Is(string section, string name)
        {
            return string.Equals(section, name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Adds a section: header, lines, the unknown lines kept for it, an empty line.</summary>
        private void AddSection(List<string> lines, List<string> written, string name, List<string> body)
        {
            written.Add(name);
            lines.Add(name);
            lines.AddRange(body);
            foreach (string item in UnknownData)
            {
                int comma = item.IndexOf(',');
                if (comma > 0 && Is(item.Substring(0, comma), name) && comma + 1 < item.Length)
                {
                    lines.Add(item.Substring(comma + 1));
                }
            }

            lines.Add(string.Empty);
        }

        /// <summary>An unknown section without lines is kept as "[SECTION]," so that it is written back.</summary>
        private void KeepEmptyUnknownSection(string section, bool hasLines)
        {
            if (section != null && !hasLines && !IsKnown(section))
            {
                UnknownData.Add(section + ",");
            }
        }

        private static bool IsKnown(string section)
        {
            foreach (string known in new[] { "[DAP-IMAGEFILE]", "[DS]", "[DAP]", "[GK]", "[CDA]", RpnAdm.Section, DS.PariSection, DS.SariSection, DS.ParamSection, "[XDS]", "[CONFIG]", "[QOSGLOBAL]", "[GPS]" })
            {
                if (Is(section, known))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>Takes one line of a section; false when it is unknown data.</summary>
        private bool ReadLine(string section, string line)
        {
            string[] tokens = CdaConfig.Tokens(line);
            int pos = line.IndexOf('=');
            string key = pos > 0 ? line.Substring(0, pos).Trim() : string.Empty;
            string value = pos > 0 ? line.Substring(pos + 1).Trim() : string.Empty;
            int port;
            BootConfig.BootOptions option;
            switch (section.ToUpperInvariant())
            {
                case "[DAP-IMAGEFILE]":
                    if (Dap.DapPackage.Length > 0) return false;
                    Dap.DapPackage = line;
                    return true;
                case "[DS]":
                    return DC.ReadLine(line);
                case "[DAP]":
                    return Dap.ReadLine(line);
                case "[GK]":
                    return GK.ReadLine(line);
                case "[CDA]":
                    if (tokens.Length != 2 || !CdaConfig.TryInt(tokens[1], out port)) return false;
                    Cda.IPAddress = tokens[0];
                    Cda.Port = port;
                    return true;
                case RpnAdm.Section:
                case DS.PariSection:
                case DS.SariSection:
                case DS.ParamSection:
                    // read by RpnAdm and DS
                    return true;
                case "[XDS]":
                    if (pos <= 0 || !(Sip.ReadLine(key, value, line) || Xds.ReadLine(key, value)))
                    {
                        Xds.UnknownData.Add(line);
                    }

                    return true;
                case "[CONFIG]":
                    if (!BootConfig.TryParse(value, out option)) return false;
                    if (key.Equals("CONFIGFILE", StringComparison.OrdinalIgnoreCase))
                    {
                        Boot.ConfigFile = option;
                        return true;
                    }

                    if (key.Equals("IPCONFIG", StringComparison.OrdinalIgnoreCase))
                    {
                        Boot.IPConfig = option;
                        return true;
                    }

                    return false;
                case "[QOSGLOBAL]":
                    return pos > 0 && Qos.ReadLine(key, value);
                case "[GPS]":
                    return Gps.ReadLine(line);
                default:
                    return false;
            }
        }
    }
}
