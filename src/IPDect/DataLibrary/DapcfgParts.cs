using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace IPDect.DataLibrary
{
    /// <summary>
    /// Boot options of the DAPs, section [CONFIG] of dapcfg.txt. The section is present only when
    /// the options are defined.
    /// </summary>
    public class BootConfig : ICloneable, IComparable<BootConfig>
    {
        /// <summary>
        /// What a DAP does with its configuration; the values are the combo box indexes.
        /// </summary>
        public enum BootOptions
        {
            /// <summary>Erase the configuration from flash memory (file value "erase").</summary>
            Remote,
            /// <summary>Store the configuration into flash memory (file value "store").</summary>
            Local
        }

        /// <summary>Creates undefined boot options.</summary>
        public BootConfig()
        {
            Initialize();
        }

        /// <summary>True when the [CONFIG] section is written.</summary>
        public bool Defined { get; set; }

        /// <summary>Handling of the configuration file (CONFIGFILE).</summary>
        public BootOptions ConfigFile { get; set; }

        /// <summary>Handling of the IP configuration (IPCONFIG).</summary>
        public BootOptions IPConfig { get; set; }

        /// <summary>Resets to undefined, both options Local.</summary>
        public void Initialize()
        {
            Defined = false;
            ConfigFile = BootOptions.Local;
            IPConfig = BootOptions.Local;
        }

        /// <summary>Returns a copy.</summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>0 when equal, otherwise 1; the options of undefined boot options, which are not written, do not count.</summary>
        public int CompareTo(BootConfig other)
        {
            return (other != null && other.Defined == Defined && (!Defined || (other.ConfigFile == ConfigFile && other.IPConfig == IPConfig))) ? 0 : 1;
        }

        internal static string ToText(BootOptions option)
        {
            return option == BootOptions.Remote ? "erase" : "store";
        }

        internal static bool TryParse(string text, out BootOptions option)
        {
            option = text.Equals("erase", StringComparison.OrdinalIgnoreCase) ? BootOptions.Remote : BootOptions.Local;
            return text.Equals("erase", StringComparison.OrdinalIgnoreCase) || text.Equals("store", StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// DC application (CDA) address, section [CDA] of dapcfg.txt: "ip port".
    /// </summary>
    public class CdaConfig : ICloneable, IComparable<CdaConfig>
    {
        /// <summary>IP address, "" when not used.</summary>
        public string IPAddress { get; set; } = string.Empty;

        /// <summary>Port.</summary>
        public int Port { get; set; }

        /// <summary>Returns a copy.</summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>0 when equal, otherwise 1.</summary>
        public int CompareTo(CdaConfig other)
        {
            return (other != null && Same(other.IPAddress, IPAddress) && other.Port == Port) ? 0 : 1;
        }

        internal static bool Same(string a, string b)
        {
            return string.Equals(a ?? string.Empty, b ?? string.Empty, StringComparison.InvariantCultureIgnoreCase);
        }

        internal static string[] Tokens(string line)
        {
            return line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        }

        internal static bool TryRange(string text, out int first, out int last)
        {
            string[] ports = text.Split('-');
            last = 0;
            return int.TryParse(ports[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out first) &&
                ports.Length == 2 && int.TryParse(ports[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out last);
        }

        internal static bool TryInt(string text, out int value)
        {
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }
    }

    /// <summary>
    /// DAP settings: [DAP-IMAGEFILE] holds the firmware package, [DAP] holds
    /// "multicast first-last ttl [aggregatedMask] ;".
    /// </summary>
    public class DapConfig : ICloneable, IComparable<DapConfig>
    {
        /// <summary>Creates the DAP settings with the defaults.</summary>
        public DapConfig(Defaults defData)
        {
            if (defData != null)
            {
                FirstPort = defData.Dap.FirstPort;
                MulticastAddress = defData.Dap.MulticastIP ?? string.Empty;
                Ttl = defData.Dap.Ttl;
            }
        }

        /// <summary>Aggregated subnet mask of a routed system, "" when none.</summary>
        public string AggSubnetMask { get; set; } = string.Empty;

        /// <summary>File name of the DAP firmware package (*.dwl) in the data folder.</summary>
        public string DapPackage { get; set; } = string.Empty;

        /// <summary>First DAP port.</summary>
        public int FirstPort { get; set; }

        /// <summary>Last DAP port.</summary>
        public int LastPort { get; set; }

        /// <summary>Multicast address.</summary>
        public string MulticastAddress { get; set; } = string.Empty;

        /// <summary>Multicast time to live.</summary>
        public int Ttl { get; set; }

        /// <summary>Returns a copy.</summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>0 when equal, otherwise 1.</summary>
        public int CompareTo(DapConfig other)
        {
            return (other != null && CdaConfig.Same(other.AggSubnetMask, AggSubnetMask) && CdaConfig.Same(other.DapPackage, DapPackage) &&
                other.FirstPort == FirstPort && other.LastPort == LastPort && CdaConfig.Same(other.MulticastAddress, MulticastAddress) &&
                other.Ttl == Ttl) ? 0 : 1;
        }

        internal string ToLine()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} {1}-{2} {3}{4} ;", MulticastAddress, FirstPort, LastPort, Ttl,
                AggSubnetMask.Length > 0 ? " " + AggSubnetMask : string.Empty);
        }

        internal bool ReadLine(string line)
        {
            var tokens = new List<string>(CdaConfig.Tokens(line));
            tokens.RemoveAll(t => t.StartsWith(";", StringComparison.Ordinal));
            int first, last, ttl;
            if (tokens.Count < 3 || tokens.Count > 4 || !CdaConfig.TryRange(tokens[1], out first, out last) || !CdaConfig.TryInt(tokens[2], out ttl))
            {
                return false;
            }

            MulticastAddress = tokens[0];
            FirstPort = first;
            LastPort = last;
            Ttl = ttl;
            AggSubnetMask = tokens.Count == 4 ? tokens[3] : string.Empty;
            return true;
        }
    }

    /// <summary>
    /// DAP controller address and ports, section [DS] of dapcfg.txt: "ip first-last [messageBusIp]".
    /// </summary>
    public class DCConfig : ICloneable, IComparable<DCConfig>
    {
        /// <summary>Creates the DC settings with the defaults.</summary>
        public DCConfig(Defaults defData)
        {
            if (defData != null)
            {
                FirstPort = defData.DC.FirstPort;
                LastPort = defData.DC.FirstPort + defData.DC.FixPorts - 1;
            }
        }

        /// <summary>IP address of the DAP controller.</summary>
        public string IPAddress { get; set; } = string.Empty;

        /// <summary>Message bus address; must be in the subnet of IPAddress.</summary>
        public string IPPrfAddress { get; set; } = string.Empty;

        /// <summary>First port.</summary>
        public int FirstPort { get; set; }

        /// <summary>Last port.</summary>
        public int LastPort { get; set; }

        /// <summary>Returns a copy.</summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>0 when equal, otherwise 1.</summary>
        public int CompareTo(DCConfig other)
        {
            return (other != null && CdaConfig.Same(other.IPAddress, IPAddress) && CdaConfig.Same(other.IPPrfAddress, IPPrfAddress) &&
                other.FirstPort == FirstPort && other.LastPort == LastPort) ? 0 : 1;
        }

        internal string ToLine()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} {1}-{2}{3}", IPAddress, FirstPort, LastPort,
                IPPrfAddress.Length > 0 ? " " + IPPrfAddress : string.Empty);
        }

        internal bool ReadLine(string line)
        {
            string[] tokens = CdaConfig.Tokens(line);
            int first, last;
            if (tokens.Length < 2 || tokens.Length > 3 || !CdaConfig.TryRange(tokens[1], out first, out last))
            {
                return false;
            }

            IPAddress = tokens[0];
            FirstPort = first;
            LastPort = last;
            IPPrfAddress = tokens.Length == 3 ? tokens[2] : string.Empty;
            return true;
        }
    }

    /// <summary>
    /// Gatekeepers (PBX or SIP proxies), section [GK] of dapcfg.txt: one line per gatekeeper,
    /// "ip port [prefix=dnrPrefix] [pbx=hexType] [domain=domain]".
    /// </summary>
    public class GKConfig : ICloneable, IComparable<GKConfig>
    {
        /// <summary>Number of gatekeeper slots.</summary>
        private const int MaxGks = 40;

        private string[] ipAddress = new string[MaxGks];
        private int[] port = new int[MaxGks];
        private string[] dnrPrefix = new string[MaxGks];
        private string[] domain = new string[MaxGks];
        private int[] pbxType = new int[MaxGks];

        /// <summary>Creates an empty gatekeeper list.</summary>
        public GKConfig()
        {
            Initialize();
        }

        /// <summary>Number of gatekeepers in use.</summary>
        public int NbrOfGks { get; set; }

        /// <summary>Empties all slots.</summary>
        public void Initialize()
        {
            for (int i = 0; i < MaxGks; i++)
            {
                Clear(i);
            }

            NbrOfGks = 0;
        }

        /// <summary>IP address of a slot.</summary>
        public string GetIPAddress(int index) { return ipAddress[index]; }

        /// <summary>Sets the IP address of a slot.</summary>
        public void SetIPAddress(int index, string value) { ipAddress[index] = value ?? string.Empty; }

        /// <summary>Port of a slot.</summary>
        public int GetPort(int index) { return port[index]; }

        /// <summary>Sets the port of a slot.</summary>
        public void SetPort(int index, int value) { port[index] = value; }

        /// <summary>DNR prefix of a slot.</summary>
        public string GetDnrPrefix(int index) { return dnrPrefix[index]; }

        /// <summary>Sets the DNR prefix of a slot.</summary>
        public void SetDnrPrefix(int index, string value) { dnrPrefix[index] = value ?? string.Empty; }

        /// <summary>Domain of a slot.</summary>
        public string GetDomain(int index) { return domain[index]; }

        /// <summary>Sets the domain of a slot.</summary>
        public void SetDomain(int index, string value) { domain[index] = value ?? string.Empty; }

        /// <summary>PBX type of a slot; int.MinValue is the project's PBX type.</summary>
        public int GetPbxType(int index) { return pbxType[index]; }

        /// <summary>Sets the PBX type of a slot.</summary>
        public void SetPbxType(int index, int value) { pbxType[index] = value; }

        /// <summary>Swaps two slots.</summary>
        public void Swap(int first, int second)
        {
            Swap(ipAddress, first, second);
            Swap(port, first, second);
            Swap(dnrPrefix, first, second);
            Swap(domain, first, second);
            Swap(pbxType, first, second);
        }

        /// <summary>
        /// Removes the gatekeepers that repeat an earlier one (same IP address, port and DNR
        /// prefix).
        /// </summary>
        /// <returns>One line "ip:port prefix" per removed entry, "" when none.</returns>
        public string RemoveDuplicates()
        {
            var removed = new StringBuilder();
            for (int i = 0; i < NbrOfGks; i++)
            {
                for (int j = NbrOfGks - 1; j > i; j--)
                {
                    if (CdaConfig.Same(ipAddress[i], ipAddress[j]) && port[i] == port[j] && CdaConfig.Same(dnrPrefix[i], dnrPrefix[j]))
                    {
                        removed.AppendFormat(CultureInfo.InvariantCulture, "{0}:{1} {2}\n", ipAddress[j], port[j], dnrPrefix[j]);
                        RemoveAt(j);
                    }
                }
            }

            return removed.ToString();
        }

        /// <summary>
        /// Repairs the list: empty slots are closed up, NbrOfGks is recounted, and the last
        /// gatekeeper (the default route) loses its DNR prefix, PBX type and domain.
        /// </summary>
        public void UpdateData()
        {
            int count = 0;
            for (int i = 0; i < MaxGks; i++)
            {
                if (ipAddress[i].Length > 0)
                {
                    if (i != count)
                    {
                        Swap(i, count);
                    }

                    count++;
                }
            }

            for (int i = count; i < MaxGks; i++)
            {
                Clear(i);
            }

            NbrOfGks = count;
            if (count > 0)
            {
                dnrPrefix[count - 1] = string.Empty;
                domain[count - 1] = string.Empty;
                pbxType[count - 1] = int.MinValue;
            }
        }

        /// <summary>Returns a copy.</summary>
        public object Clone()
        {
            var copy = (GKConfig)MemberwiseClone();
            copy.ipAddress = (string[])ipAddress.Clone();
            copy.port = (int[])port.Clone();
            copy.dnrPrefix = (string[])dnrPrefix.Clone();
            copy.domain = (string[])domain.Clone();
            copy.pbxType = (int[])pbxType.Clone();
            return copy;
        }

        /// <summary>0 when equal, otherwise 1.</summary>
        public int CompareTo(GKConfig other)
        {
            if (other == null || other.NbrOfGks != NbrOfGks)
            {
                return 1;
            }

            for (int i = 0; i < MaxGks; i++)
            {
                if (!CdaConfig.Same(other.ipAddress[i], ipAddress[i]) || other.port[i] != port[i] || !CdaConfig.Same(other.dnrPrefix[i], dnrPrefix[i]) ||
                    !CdaConfig.Same(other.domain[i], domain[i]) || other.pbxType[i] != pbxType[i])
                {
                    return 1;
                }
            }

            return 0;
        }

        internal void WriteLines(List<string> lines)
        {
            for (int i = 0; i < NbrOfGks && i < MaxGks; i++)
            {
                var line = new StringBuilder();
                line.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}", ipAddress[i], port[i]);
                if (dnrPrefix[i].Length > 0)
                {
                    line.Append(" prefix=").Append(dnrPrefix[i]);
                }

                if (pbxType[i] != int.MinValue)
                {
                    line.AppendFormat(CultureInfo.InvariantCulture, " pbx={0:X2}", pbxType[i]);
                }

                if (domain[i].Length > 0)
                {
                    line.Append(" domain=").Append(domain[i]);
                }

                lines.Add(line.ToString());
            }
        }

        internal bool ReadLine(string line)
        {
            string[] tokens = CdaConfig.Tokens(line);
            int gkPort, type = int.MinValue;
            string prefix = string.Empty, dom = string.Empty;
            if (NbrOfGks >= MaxGks || tokens.Length < 2 || !CdaConfig.TryInt(tokens[1], out gkPort))
            {
                return false;
            }

            for (int t = 2; t < tokens.Length; t++)
            {
                int pos = tokens[t].IndexOf('=');
                string key = pos > 0 ? tokens[t].Substring(0, pos).ToLowerInvariant() : string.Empty;
                string value = pos > 0 ? tokens[t].Substring(pos + 1) : string.Empty;
                if (key == "prefix")
                {
                    prefix = value;
                }
                else if (key == "domain")
                {
                    dom = value;
                }
                else if (key != "pbx" || !int.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out type))
                {
                    return false;
                }
            }

            int i = NbrOfGks++;
            ipAddress[i] = tokens[0];
            port[i] = gkPort;
            dnrPrefix[i] = prefix;
            domain[i] = dom;
            pbxType[i] = type;
            return true;
        }

        private static void Swap<T>(T[] array, int first, int second)
        {
            T value = array[first];
            array[first] = array[second];
            array[second] = value;
        }

        private void Clear(int index)
        {
            ipAddress[index] = string.Empty;
            port[index] = 0;
            dnrPrefix[index] = string.Empty;
            domain[index] = string.Empty;
            pbxType[index] = int.MinValue;
        }

        private void RemoveAt(int index)
        {
            for (int i = index; i < MaxGks - 1; i++)
            {
                Swap(i, i + 1);
            }

            Clear(MaxGks - 1);
            NbrOfGks--;
        }
    }

    /// <summary>
    /// GPS time sources, section [GPS] of dapcfg.txt: one "ip port" line per slot in use.
    /// </summary>
    public class GpsConfig : ICloneable, IComparable<GpsConfig>
    {
        /// <summary>Number of GPS slots.</summary>
        private const int MaxGps = 3;

        private string[] ipAddress = new string[MaxGps];
        private int[] port = new int[MaxGps];

        /// <summary>Creates an empty GPS list.</summary>
        public GpsConfig()
        {
            Initialize();
        }

        /// <summary>Empties all slots.</summary>
        public void Initialize()
        {
            for (int i = 0; i < MaxGps; i++)
            {
                ipAddress[i] = string.Empty;
                port[i] = 0;
            }
        }

        /// <summary>IP address of a slot, "" when empty.</summary>
        public string GetIPAddress(int index) { return ipAddress[index]; }

        /// <summary>Sets the IP address of a slot.</summary>
        public void SetIPAddress(int index, string value) { ipAddress[index] = value ?? string.Empty; }

        /// <summary>Port of a slot, 0 when empty.</summary>
        public int GetPort(int index) { return port[index]; }

        /// <summary>Sets the port of a slot.</summary>
        public void SetPort(int index, int value) { port[index] = value; }

        /// <summary>Returns a copy.</summary>
        public object Clone()
        {
            var copy = (GpsConfig)MemberwiseClone();
            copy.ipAddress = (string[])ipAddress.Clone();
            copy.port = (int[])port.Clone();
            return copy;
        }

        /// <summary>0 when equal, otherwise 1.</summary>
        public int CompareTo(GpsConfig other)
        {
            if (other == null)
            {
                return 1;
            }

            for (int i = 0; i < MaxGps; i++)
            {
                if (!CdaConfig.Same(other.ipAddress[i], ipAddress[i]) || other.port[i] != port[i])
                {
                    return 1;
                }
            }

            return 0;
        }

        internal bool InUse
        {
            get { return Array.Exists(ipAddress, ip => ip.Length > 0); }
        }

        internal void WriteLines(List<string> lines)
        {
            for (int i = 0; i < MaxGps; i++)
            {
                if (ipAddress[i].Length > 0)
                {
                    lines.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}", ipAddress[i], port[i]));
                }
            }
        }

        internal bool ReadLine(string line)
        {
            string[] tokens = CdaConfig.Tokens(line);
            int index = Array.IndexOf(ipAddress, string.Empty);
            int gpsPort;
            if (index < 0 || tokens.Length != 2 || !CdaConfig.TryInt(tokens[1], out gpsPort))
            {
                return false;
            }

            ipAddress[index] = tokens[0];
            port[index] = gpsPort;
            return true;
        }
    }

    /// <summary>
    /// Quality of service, section [QOSGLOBAL] of dapcfg.txt: L2=yes|no, L3=yes|no, DSCP=n,
    /// UP=n, VLANID=n.
    /// </summary>
    public class QosConfig : ICloneable, IComparable<QosConfig>
    {
        /// <summary>Creates the default QoS settings.</summary>
        public QosConfig()
        {
            Initialize();
        }

        /// <summary>Layer 2 (VLAN priority) QoS in use.</summary>
        public bool L2Defined { get; set; }

        /// <summary>Layer 3 (DSCP) QoS in use.</summary>
        public bool L3Defined { get; set; }

        /// <summary>DSCP value (combo index).</summary>
        public int Dscp { get; set; }

        /// <summary>User priority (combo index).</summary>
        public int Up { get; set; }

        /// <summary>VLAN id.</summary>
        public int VlanId { get; set; }

        /// <summary>Resets to no QoS, DSCP 46.</summary>
        public void Initialize()
        {
            L2Defined = false;
            L3Defined = false;
            Dscp = 46;
            Up = 0;
            VlanId = 0;
        }

        /// <summary>Returns a copy.</summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>0 when equal, otherwise 1.</summary>
        public int CompareTo(QosConfig other)
        {
            return (other != null && other.L2Defined == L2Defined && other.L3Defined == L3Defined && other.Dscp == Dscp &&
                other.Up == Up && other.VlanId == VlanId) ? 0 : 1;
        }

        internal void WriteLines(List<string> lines)
        {
            lines.Add("L2=" + (L2Defined ? "yes" : "no"));
            lines.Add("L3=" + (L3Defined ? "yes" : "no"));
            lines.Add("DSCP=" + Dscp.ToString(CultureInfo.InvariantCulture));
            lines.Add("UP=" + Up.ToString(CultureInfo.InvariantCulture));
            lines.Add("VLANID=" + VlanId.ToString(CultureInfo.InvariantCulture));
        }

        internal bool ReadLine(string key, string value)
        {
            int number;
            switch (key.ToUpperInvariant())
            {
                case "L2":
                    L2Defined = value.Equals("yes", StringComparison.OrdinalIgnoreCase);
                    return true;
                case "L3":
                    L3Defined = value.Equals("yes", StringComparison.OrdinalIgnoreCase);
                    return true;
                case "DSCP":
                    if (!CdaConfig.TryInt(value, out number)) return false;
                    Dscp = number;
                    return true;
                case "UP":
                    if (!CdaConfig.TryInt(value, out number)) return false;
                    Up = number;
                    return true;
                case "VLANID":
                    if (!CdaConfig.TryInt(value, out number)) return false;
                    VlanId = number;
                    return true;
                default:
                    return false;
            }
        }
    }
}
