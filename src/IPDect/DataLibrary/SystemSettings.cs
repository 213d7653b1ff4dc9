/*
 * Holds the system-wide settings and loads them through a single key-lookup delegate, which reads
 * either from an XML file or from the [SETTINGS] section of an INI file. Saving always writes XML.
 * ReadFile resets everything with Initialize before filling in values, so keys the file lacks keep
 * their defaults. SaveFile stamps the running program's version, adds an optional band line, and
 * moves the existing file aside before writing. The internal static helpers Load, Child and Add do
 * the XML reading and writing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using IPDect.CommonLibrary;

namespace IPDect.DataLibrary
{
    /// <summary>
    /// The system's settings (settings.xml; older systems keep them in the [SETTINGS] section of
    /// system.ini): DHCP and TFTP choices, SIP server, applications to start, dates and the
    /// version of the program that wrote them.
    /// </summary>
    public class SystemSettings : ICloneable
    {
        /// <summary>
        /// Name of the document element that SaveFile creates; ReadFile looks up children under
        /// whatever document element the file has and does not check this name.
        /// </summary>
        private const string Root = "Settings";
        private const string IniSection = "SETTINGS";
        /// <summary>
        /// SaveFile and ToDate share this format so dates round-trip; fractions of a second are
        /// dropped on save, which CompareTo ignores because it skips the dates.
        /// </summary>
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>Creates default settings.</summary>
        public SystemSettings()
        {
            // Calls Initialize so a new instance never has null strings and both dates start at
            // the current time.
            Initialize();
        }

        /// <summary>Applications to start, AppIDs joined by ','.</summary>
        public string ActivateAll { get; set; }
        /// <summary>When the system was created.</summary>
        public DateTime CreationDate { get; set; }
        /// <summary>When the system was last saved.</summary>
        public DateTime ModificationDate { get; set; }
        /// <summary>A dapcfg.txt is written per subnet.</summary>
        public bool DagcfgForSubnets { get; set; }
        /// <summary>The DHCP server serves only reserved addresses.</summary>
        public bool DhcpIPRangeExclusive { get; set; }
        /// <summary>Ask before the DHCP server starts.</summary>
        public bool DhcpStartConfirmation { get; set; }
        /// <summary>The DHCP server runs on this PC.</summary>
        public bool LocalDhcpServer { get; set; }
        /// <summary>The TFTP server runs on this PC.</summary>
        public bool LocalTftpServer { get; set; }
        /// <summary>Watch the DHCP server.</summary>
        public bool MonitorDhcp { get; set; }
        /// <summary>Watch the TFTP server.</summary>
        public bool MonitorTftp { get; set; }
        /// <summary>SIP server kind.</summary>
        public SipConfig.SipServer SipServer { get; set; }
        /// <summary>Folder the TFTP server serves.</summary>
        public string TftpFolder { get; set; }
        /// <summary>TFTP server kind.</summary>
        public Network.TftpServerTypes TftpServerType { get; set; }
        /// <summary>Version of the program that wrote the file.</summary>
        public string Version { get; private set; }

        /// <summary>Sets the defaults.</summary>
        public void Initialize()
        {
            ActivateAll = TftpFolder = Version = string.Empty;
            // Both dates get the same current time; ReadFile falls back to these values when a
            // date in the file is missing or malformed.
            CreationDate = ModificationDate = DateTime.Now;
            DagcfgForSubnets = DhcpIPRangeExclusive = DhcpStartConfirmation = false;
            LocalDhcpServer = LocalTftpServer = MonitorDhcp = MonitorTftp = false;
            SipServer = SipConfig.SipServer.NoSipServer;
            TftpServerType = Network.TftpServerTypes.None;
        }

        /// <summary>Returns a copy.</summary>
        public object Clone()
        {
            // A shallow copy; the properties hold strings, dates, flags and values converted to
            // and from int, so no list or array is shared between copies.
            return MemberwiseClone();
        }

        /// <summary>Returns 0 when the settings are equal (dates and version aside).</summary>
        public int CompareTo(SystemSettings other)
        {
            // Never returns -1, so the result tells only equal or not, not an order.
            if (other == null) return 1;
            // TftpFolder is compared ignoring case; ActivateAll is compared exactly, so "1,2" and
            // "2,1" count as different.
            bool same = ActivateAll == other.ActivateAll && DagcfgForSubnets == other.DagcfgForSubnets &&
                        DhcpIPRangeExclusive == other.DhcpIPRangeExclusive && DhcpStartConfirmation == other.DhcpStartConfirmation &&
                        LocalDhcpServer == other.LocalDhcpServer && LocalTftpServer == other.LocalTftpServer &&
                        MonitorDhcp == other.MonitorDhcp && MonitorTftp == other.MonitorTftp && SipServer == other.SipServer &&
                        string.Equals(TftpFolder, other.TftpFolder, StringComparison.OrdinalIgnoreCase) && TftpServerType == other.TftpServerType;
            return same ? 0 : 1;
        }

        /// <summary>
        /// Reads settings.xml, or the [SETTINGS] section of a legacy system.ini.
        /// </summary>
        /// <returns>False when the file is missing or unreadable.</returns>
        public bool ReadFile(string path)
        {
            try
            {
                // A missing file returns false and leaves the current values untouched.
                if (!File.Exists(path))
                {
                    return false;
                }
                Func<string, string> get;
                // The extension alone picks the format, in any case, so ".INI" is read as INI.
                if (Path.GetExtension(path).Equals(".ini", StringComparison.OrdinalIgnoreCase))
                {
                    IniText ini = IniText.Read(path);
                    // An INI file without the section returns false before any value is reset.
                    if (!ini.Has(IniSection)) return false;
                    get = key => ini.Get(IniSection, key);
                }
                else
                {
                    XmlElement root = Load(path);
                    // Child returns "" for a missing element, so booleans read as false and
                    // numbers take their defaults.
                    get = key => Child(root, key);
                }

                // Runs only after the file has loaded, so an XML parse error in Load leaves the
                // previous values as they were.
                Initialize();
                // SaveFile later overwrites Version with the running program's version.
                Version = get("Version");
                ActivateAll = get("ActivateAll");
                CreationDate = ToDate(get("CreationDate"), CreationDate);
                ModificationDate = ToDate(get("ModificationDate"), ModificationDate);
                // The file key is "DapcfgForSubnets"; SaveFile writes the same key, so the value
                // round-trips.
                DagcfgForSubnets = ToBool(get("DapcfgForSubnets"));
                DhcpIPRangeExclusive = ToBool(get("DhcpIPRangeExclusive"));
                DhcpStartConfirmation = ToBool(get("DhcpStartConfirmation"));
                LocalDhcpServer = ToBool(get("LocalDhcpServer"));
                LocalTftpServer = ToBool(get("LocalTftpServer"));
                MonitorDhcp = ToBool(get("MonitorDhcp"));
                MonitorTftp = ToBool(get("MonitorTftp"));
                // Text that does not parse falls back to NoSipServer.
                SipServer = (SipConfig.SipServer)InputFile.ToInt(get("SipServer"), (int)SipConfig.SipServer.NoSipServer);
                TftpFolder = get("TftpFolder");
                TftpServerType = (Network.TftpServerTypes)InputFile.ToInt(get("TftpServerType"), (int)Network.TftpServerTypes.None);
                return true;
            }
            catch (Exception e) when (e is IOException || e is XmlException || e is UnauthorizedAccessException)
            {
                // Only I/O, XML and access errors are caught and logged; any other exception
                // reaches the caller.
                Diag.Except(e);
                return false;
            }
        }

        /// <summary>
        /// Writes settings.xml with the running program's version and the band in use.
        /// </summary>
        public bool SaveFile(string path, string systemName, MultiBand multiBand)
        {
            try
            {
                // Version is set before writing, even if the save then fails.
                Version = RegKeys.GetVersion;
                var doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
                XmlElement root = doc.CreateElement(Root);
                doc.AppendChild(root);
                // SystemName is written but not read back by ReadFile.
                Add(root, "SystemName", systemName);
                Add(root, "Version", Version);
                Add(root, "ActivateAll", ActivateAll);
                Add(root, "CreationDate", CreationDate.ToString(DateFormat, CultureInfo.InvariantCulture));
                Add(root, "ModificationDate", ModificationDate.ToString(DateFormat, CultureInfo.InvariantCulture));
                // Booleans are written as "true" or "false"; ToBool also accepts "1" when reading.
                Add(root, "DapcfgForSubnets", DagcfgForSubnets);
                Add(root, "DhcpIPRangeExclusive", DhcpIPRangeExclusive);
                Add(root, "DhcpStartConfirmation", DhcpStartConfirmation);
                Add(root, "LocalDhcpServer", LocalDhcpServer);
                Add(root, "LocalTftpServer", LocalTftpServer);
                Add(root, "MonitorDhcp", MonitorDhcp);
                Add(root, "MonitorTftp", MonitorTftp);
                Add(root, "SipServer", ((int)SipServer).ToString(CultureInfo.InvariantCulture));
                Add(root, "TftpFolder", TftpFolder);
                Add(root, "TftpServerType", ((int)TftpServerType).ToString(CultureInfo.InvariantCulture));
                if (multiBand != null)
                {
                    // Five two-digit hex fields: Area 1, Frequency 2, Carrier1 10, Carrier2 11 and
                    // Power 255 give "01,02,0A,0B,FF".
                    string band = string.Format(CultureInfo.InvariantCulture, "{0:X02},{1:X02},{2:X02},{3:X02},{4:X02}",
                        (int)multiBand.Area, (int)multiBand.Frequency, multiBand.Carrier1, multiBand.Carrier2, multiBand.Power);
                    // The country is added as a sixth field only when it is known; ReadFile does
                    // not read the MultiBand element.
                    if (multiBand.Country != Dect.Countries.Unknown)
                    {
                        band += string.Format(CultureInfo.InvariantCulture, ",{0:X2}", (int)multiBand.Country);
                    }
                    Add(root, "MultiBand", band);
                }
                // The current file is moved aside through FileHandler before the new document is
                // saved at the same path.
                FileHandler.RenameCurrentFileToOld(path);
                doc.Save(path);
                return true;
            }
            catch (Exception e) when (e is IOException || e is XmlException || e is UnauthorizedAccessException)
            {
                Diag.Except(e);
                return false;
            }
        }

        /// <summary>
        /// Returns the version of the program that wrote a settings.xml, "" when unknown.
        /// </summary>
        public static string ReadVersion(string path)
        {
            try
            {
                // Only XmlException is caught here, so I/O or access errors propagate, unlike in
                // ReadFile.
                return File.Exists(path) ? Child(Load(path), "Version") : string.Empty;
            }
            catch (XmlException e)
            {
                Diag.Except(e);
                return string.Empty;
            }
        }

        internal static XmlElement Load(string path)
        {
            // With no resolver, external DTDs and entities are not fetched while loading.
            var doc = new XmlDocument { XmlResolver = null };
            doc.Load(path);
            return doc.DocumentElement;
        }

        internal static string Child(XmlElement root, string name)
        {
            // The name is used as a relative XPath, so only direct children match; with duplicates
            // the first one wins.
            XmlNode node = root.SelectSingleNode(name);
            return node != null ? node.InnerText : string.Empty;
        }

        internal static void Add(XmlElement root, string name, string value)
        {
            XmlElement element = root.OwnerDocument.CreateElement(name);
            // A null value becomes an empty element, which Child later reads back as "".
            element.InnerText = value ?? string.Empty;
            root.AppendChild(element);
        }

        private static void Add(XmlElement root, string name, bool value)
        {
            Add(root, name, value ? "true" : "false");
        }

        private static bool ToBool(string text)
        {
            // Matches "true" in any case or exactly "1"; "yes", "0" and "" all give false.
            return text.Equals("true", StringComparison.OrdinalIgnoreCase) || text == "1";
        }

        private static DateTime ToDate(string text, DateTime defaultValue)
        {
            DateTime value;
            // The exact format is required, so a value without seconds, for example, falls back to
            // the default.
            return DateTime.TryParseExact(text, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out value) ? value : defaultValue;
        }
    }
}
