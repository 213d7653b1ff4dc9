using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using IPDect.CommonLibrary;

namespace IPDect.DataLibrary
{
    /// <summary>
    /// Default values of the program, read from the appSettings of the program's .config file
    /// (dapconf.exe.config). Relative paths of the File* keys are taken from the program's folder.
    /// </summary>
    public class Defaults
    {
        /// <summary>
        /// Kinds of default IP addresses. Names used by different forms for the same address share
        /// one value.
        /// </summary>
        public enum IPRanges
        {
            /// <summary>Gatekeeper (PBX) address.</summary>
            GateWay = 0,
            /// <summary>Same as GateWay.</summary>
            GateKeeper = GateWay,
            /// <summary>Default router of the DAP network.</summary>
            Router = 1,
            /// <summary>Same as Router.</summary>
            DapGateway = Router,
            /// <summary>DHCP pool of the DAPs, "a.b.c.x-y".</summary>
            DhcpPool = 2,
            /// <summary>Same as DhcpPool.</summary>
            DapCfgAddress = DhcpPool,
            /// <summary>DAP multicast address.</summary>
            Multicast = 3,
            /// <summary>DAP controller (this PC) address.</summary>
            Dccm = 4,
            /// <summary>Same as Dccm.</summary>
            DapController = Dccm,
        }

        private const string ConfigFileName = "dapconf.exe.config";

        private readonly string name;
        private readonly Dictionary<IPRanges, string> ipRanges = new Dictionary<IPRanges, string>();
        private string subnetMask = string.Empty;

        /// <summary>
        /// Creates empty defaults.
        /// </summary>
        /// <param name="name">name of the product installation (the OEM folder name)</param>
        public Defaults(string name)
        {
            this.name = name ?? string.Empty;
            Dap = new DapDefaults();
            DC = new DCDefaults();
            GK = new GKDefaults();
            Sip = new SipDefaults();
            Xds = new XdsDefaults();
            Files = new FileDefaults();
            Web = new WebConfig();
            Countries = string.Empty;
        }

        /// <summary>DAP defaults.</summary>
        public DapDefaults Dap { get; private set; }

        /// <summary>DAP controller defaults.</summary>
        public DCDefaults DC { get; private set; }

        /// <summary>Gatekeeper port defaults.</summary>
        public GKDefaults GK { get; private set; }

        /// <summary>SIP defaults.</summary>
        public SipDefaults Sip { get; private set; }

        /// <summary>XDS defaults.</summary>
        public XdsDefaults Xds { get; private set; }

        /// <summary>Paths of installed files and programs.</summary>
        public FileDefaults Files { get; private set; }

        /// <summary>Default web.config content.</summary>
        public WebConfig Web { get; private set; }

        /// <summary>Two-letter country codes joined by ','.</summary>
        public string Countries { get; private set; }

        /// <summary>
        /// Returns the default address of a kind; DhcpPool is "a.b.c.x-y".
        /// </summary>
        public string GetDefaultIPRange(int pbxType, IPRanges range)
        {
            if (range == IPRanges.Multicast)
            {
                return Dap.MulticastIP;
            }
            string value;
            return ipRanges.TryGetValue(range, out value) ? value : string.Empty;
        }

        /// <summary>
        /// Returns the default subnet mask of the DAP network.
        /// </summary>
        public string GetDefaultSubnetMask(int pbxType)
        {
            return subnetMask;
        }

        /// <summary>
        /// Returns the default gatekeeper port of a PBX type: 0x02 the ISG port, the SIP types the
        /// SIP port, others the PDS port.
        /// </summary>
        public int GetDefaultGKPort(int pbxType)
        {
            switch (pbxType)
            {
                case 0x02:
                    return GK.IsgPort;
                case 0x06:
                case 0x08:
                case 0x09:
                case 0x0A:
                    return GK.SipPort;
                default:
                    return GK.PdsPort;
            }
        }

        /// <summary>
        /// Reads the defaults from the appSettings of dapconf.exe.config in the program's folder.
        /// </summary>
        /// <param name="version">the settings version this program needs (key AppConfigVersion)</param>
        /// <returns>False when the file is missing, of another version, or a key is missing or invalid.</returns>
        public bool ReadFile(int version)
        {
            var cfg = new AppConfig { CfgFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigFileName) };
            try
            {
                int fileVersion = GetInt(cfg, "AppConfigVersion");
                if (fileVersion != version)
                {
                    Diag.Except(General.Format("{0}: {1} has version {2}, version {3} is required", name, cfg.CfgFile, fileVersion, version));
                    return false;
                }

                Dap.FirstPort = GetInt(cfg, "DapFirstPort");
                Dap.FixPorts = GetInt(cfg, "DapFixPorts");
                Dap.MaxSubsPerDap = GetInt(cfg, "DapMaxSub");
                Dap.MaxSubsPerDapLarge = GetInt(cfg, "DapMaxSubLarge");
                Dap.MaxTtl = GetInt(cfg, "DapMaxTtl");
                Dap.MediaPorts = GetInt(cfg, "DapMediaPorts");
                Dap.MulticastIP = cfg.GetValue("DapMulticastAddress");
                Dap.Ttl = GetInt(cfg, "DapTtl");
                Dap.XdsPorts = GetInt(cfg, "DapPorts");

                DC.CdaPort = GetInt(cfg, "CdaPort");
                DC.FixPorts = GetInt(cfg, "DcFixPorts");
                DC.FirstPort = GetInt(cfg, "DcFirstPort");
                DC.IPLastOctet = cfg.GetValue("DcIpLastOctet");

                GK.IpcPort = GetInt(cfg, "GkIpcPort");
                GK.IsgPort = GetInt(cfg, "GkIsgPort");
                GK.PdsPort = GetInt(cfg, "GkPdsPort");
                GK.SipPort = GetInt(cfg, "GkSipPort");

                ipRanges[IPRanges.GateWay] = cfg.GetValue("IPGateWay");
                ipRanges[IPRanges.Router] = cfg.GetValue("IPRouter");
                ipRanges[IPRanges.DhcpPool] = cfg.GetValue("IPDhcpPool");
                ipRanges[IPRanges.Dccm] = cfg.GetValue("IPDapController");
                subnetMask = cfg.GetValue("IPSubnetMask");

                Sip.AdvancedItemIdx = GetInt(cfg, "SipAdvancedItemIndex");
                Sip.LocalTimeZone = cfg.GetValue("SipLocalTimeZone");
                Sip.ItemCount = GetInt(cfg, "SipItemsCount");
                for (int i = 1; i <= Sip.ItemCount; i++)
                {
                    Sip.SetItem(i - 1, cfg.GetValue("SipItem" + i.ToString("00", CultureInfo.InvariantCulture)));
                }

                Xds.HandsetSharingCloseSign = cfg.GetValue("XdsHandsetSharingCloseSign");
                Xds.ThreePartyConferenceDigit = cfg.GetValue("XdsThreePartyConferenceDigit");

                Countries = cfg.GetValue("Countries");

                Files.CdsDll = GetPath(cfg, "FileCdsDll");
                Files.DhcpExe = GetPath(cfg, "FileDhcpExe");
                Files.DhcpIni = GetPath(cfg, "FileDhcpIni");
                Files.DhcpVersion = cfg.GetValue("FileDhcpVersion");
                Files.DiagExe = GetPath(cfg, "FileDiagExe");
                Files.InternetExplorer = GetPath(cfg, "FileInternetExplorer");
                Files.TftpExe = GetPath(cfg, "FileTftpExe");
                Files.TftpIni = GetPath(cfg, "FileTftpIni");
                Files.WebConfig = GetPath(cfg, "FileWebConfig");
                Files.WindowsTftpFolder = GetPath(cfg, "FileWindowsTftpFolder");

                Web.AlarmChannelOcc = GetInt(cfg, "WebAlarmChannelOcc");
                Web.AlarmChannelOccTime = GetInt(cfg, "WebAlarmChannelOccTime");
                Web.AlarmEmailFrom = cfg.GetValue("WebAlarmEmailFrom");
                Web.AlarmEmailSmtp = cfg.GetValue("WebAlarmEmailSmtp");
                Web.AlarmReactionTime = GetInt(cfg, "WebAlarmReactionTime");
                Web.ArchiveMaxSize = GetInt(cfg, "WebArchiveMaxSize");
                Web.ExecutionTimeOut = GetInt(cfg, "WebExecutionTimeOut");
                Web.PcrDaysToKeep = GetInt(cfg, "WebPcrDaysToKeep");
                Web.PcrEpmInterval = GetInt(cfg, "WebPcrEpmInterval");
                Web.PcrUpmInterval = GetInt(cfg, "WebPcrUpmInterval");
                Web.PcrStartDate = DateTime.Today.Add(TimeSpan.Parse(cfg.GetValue("WebPcrStartTime"), CultureInfo.InvariantCulture));
                Web.PcrStopDate = DateTime.Today.Add(TimeSpan.Parse(cfg.GetValue("WebPcrStopTime"), CultureInfo.InvariantCulture));
                string archiveDays = cfg.GetValue("WebArchiveDays");
                string pcrDays = cfg.GetValue("WebPcrDays");
                for (int day = 0; day < 7; day++)
                {
                    Web.SetArchiveDay(day, archiveDays.Length == 7 && archiveDays[day] == '1');
                    Web.SetPcrDay(day, pcrDays.Length == 7 && pcrDays[day] == '1');
                }
                return true;
            }
            catch (Exception e)
            {
                Diag.Except(General.Format("The application's exe.config file could not be read: {0}", e.Message));
                return false;
            }
        }

        private static string GetPath(AppConfig cfg, string key)
        {
            string path = cfg.GetValue(key);
            return Path.IsPathRooted(path) ? path : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }

        private static int GetInt(AppConfig cfg, string key)
        {
            return (int)cfg.GetValue(key, typeof(int));
        }
    }

    /// <summary>DAP defaults (Defaults.Dap).</summary>
    public class DapDefaults
    {
        /// <summary>First DAP port.</summary>
        public int FirstPort { get; set; }
        /// <summary>Fixed ports per DAP.</summary>
        public int FixPorts { get; set; }
        /// <summary>Subscriptions per DAP.</summary>
        public int MaxSubsPerDap { get; set; }
        /// <summary>Subscriptions per DAP for large systems.</summary>
        public int MaxSubsPerDapLarge { get; set; }
        /// <summary>Highest multicast TTL.</summary>
        public int MaxTtl { get; set; }
        /// <summary>Media ports per subscription.</summary>
        public int MediaPorts { get; set; }
        /// <summary>Multicast address.</summary>
        public string MulticastIP { get; set; } = string.Empty;
        /// <summary>Multicast TTL.</summary>
        public int Ttl { get; set; }
        /// <summary>XDS ports per DAP.</summary>
        public int XdsPorts { get; set; }
    }

    /// <summary>DAP controller defaults (Defaults.DC).</summary>
    public class DCDefaults
    {
        /// <summary>CDA port.</summary>
        public int CdaPort { get; set; }
        /// <summary>First DC port.</summary>
        public int FirstPort { get; set; }
        /// <summary>Fixed DC ports.</summary>
        public int FixPorts { get; set; }
        /// <summary>Last octet of the DC address.</summary>
        public string IPLastOctet { get; set; } = string.Empty;
    }

    /// <summary>Gatekeeper port defaults (Defaults.GK).</summary>
    public class GKDefaults
    {
        /// <summary>IPC port.</summary>
        public int IpcPort { get; set; }
        /// <summary>ISG port.</summary>
        public int IsgPort { get; set; }
        /// <summary>PDS port.</summary>
        public int PdsPort { get; set; }
        /// <summary>SIP port.</summary>
        public int SipPort { get; set; }
    }

    /// <summary>
    /// SIP defaults (Defaults.Sip). Items are "type,oemFilter,serverFilter,name,default,help[,options]".
    /// </summary>
    public class SipDefaults
    {
        private readonly List<string> items = new List<string>();

        /// <summary>Number of SIP items.</summary>
        public int ItemCount
        {
            get { return items.Count; }
            set
            {
                while (items.Count < value) items.Add(string.Empty);
                if (items.Count > value) items.RemoveRange(value, items.Count - value);
            }
        }

        /// <summary>One-based index of the first item shown only in expert mode.</summary>
        public int AdvancedItemIdx { get; set; }

        /// <summary>Length of the longest item name.</summary>
        public int MaxItemSize { get; private set; }

        /// <summary>Default local time zone "hh:mm".</summary>
        public string LocalTimeZone { get; set; } = string.Empty;

        /// <summary>Returns an item, "" past the end.</summary>
        public string GetItem(int index)
        {
            return (index >= 0 && index < items.Count) ? items[index] : string.Empty;
        }

        /// <summary>Returns the item whose name (fourth field) is the name, "" when none is.</summary>
        public string GetItem(string name)
        {
            foreach (string item in items)
            {
                string[] fields = item.Split(',');
                if (fields.Length > 3 && fields[3].Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    return item;
                }
            }
            return string.Empty;
        }

        /// <summary>Sets an item, growing the list when needed.</summary>
        public void SetItem(int index, string item)
        {
            if (index >= items.Count) ItemCount = index + 1;
            items[index] = item ?? string.Empty;
            string[] fields = items[index].Split(',');
            if (fields.Length > 3) MaxItemSize = Math.Max(MaxItemSize, fields[3].Length);
        }
    }

    /// <summary>XDS defaults (Defaults.Xds).</summary>
    public class XdsDefaults
    {
        /// <summary>Handset sharing close sign.</summary>
        public string HandsetSharingCloseSign { get; set; } = string.Empty;
        /// <summary>Three-party conference digit.</summary>
        public string ThreePartyConferenceDigit { get; set; } = string.Empty;
    }

    /// <summary>Paths of installed files and programs (Defaults.Files).</summary>
    public class FileDefaults
    {
        /// <summary>CDS library.</summary>
        public string CdsDll { get; set; } = string.Empty;
        /// <summary>DHCP server program.</summary>
        public string DhcpExe { get; set; } = string.Empty;
        /// <summary>Central dhcpsrv.ini.</summary>
        public string DhcpIni { get; set; } = string.Empty;
        /// <summary>Required DHCP server version.</summary>
        public string DhcpVersion { get; set; } = string.Empty;
        /// <summary>Diagnostics monitor program.</summary>
        public string DiagExe { get; set; } = string.Empty;
        /// <summary>Web browser program.</summary>
        public string InternetExplorer { get; set; } = string.Empty;
        /// <summary>TFTP server program.</summary>
        public string TftpExe { get; set; } = string.Empty;
        /// <summary>Installed 3CTftpSvc.ini.</summary>
        public string TftpIni { get; set; } = string.Empty;
        /// <summary>Installed web.config.</summary>
        public string WebConfig { get; set; } = string.Empty;
        /// <summary>Folder of the Windows TFTP service.</summary>
        public string WindowsTftpFolder { get; set; } = string.Empty;
    }
}
