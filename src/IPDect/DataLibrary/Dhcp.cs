using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using IPDect.CommonLibrary;

namespace IPDect.DataLibrary
{
    /// <summary>
    /// The configuration of the local DHCP server (dhcpsrv.ini): address pool, subnet mask,
    /// router, TFTP server and up to 255 MAC address reservations. The data folder holds the
    /// system's copy; the central file beside the DHCP server holds the copy in use and the
    /// folder it came from.
    /// </summary>
    public class Dhcp : ICloneable
    {
        /// <summary>Number of reservation slots.</summary>
        private const int MaxEntries = 255;
        private const string FileVersion = "1";
        private const string Settings = "SETTINGS";
        private const string General_ = "GENERAL";
        private const string SystemSection = "SYSTEM";
        private const string LocationKey = "INIFILE_LOCATION";
        private static readonly Regex MacSection = new Regex("^[0-9A-F]{2}([-:][0-9A-F]{2}){5}$", RegexOptions.IgnoreCase);

        private string[] leasedIPAddress = new string[MaxEntries];
        private string[] macAddress = new string[MaxEntries];

        /// <summary>Creates an empty configuration.</summary>
        public Dhcp()
        {
            Initialize();
        }

        /// <summary>Router given to the clients.</summary>
        public string DefaultGateway { get; set; }
        /// <summary>Subnet mask given to the clients.</summary>
        public string SubnetMask { get; set; }
        /// <summary>System the file belongs to.</summary>
        public string SystemName { get; set; }
        /// <summary>TFTP server given to the clients.</summary>
        public string TftpServerIPAddress { get; set; }
        /// <summary>Address pool "a.b.c.x-y".</summary>
        public string IPAddressPool { get; set; }
        /// <summary>Number of reservations.</summary>
        public int NbrOfDhcpEntries { get; set; }

        /// <summary>Reserved address of a slot, "" when empty.</summary>
        public string GetLeasedIPAddress(int index) { return leasedIPAddress[index]; }
        /// <summary>Sets the reserved address of a slot.</summary>
        public void SetLeasedIPAddress(int index, string ip) { leasedIPAddress[index] = ip ?? string.Empty; }
        /// <summary>MAC address of a slot, "" when empty.</summary>
        public string GetMacAddress(int index) { return macAddress[index]; }
        /// <summary>Sets the MAC address of a slot.</summary>
        public void SetMacAddress(int index, string mac) { macAddress[index] = mac ?? string.Empty; }

        /// <summary>Clears all values.</summary>
        public void Initialize()
        {
            DefaultGateway = SubnetMask = SystemName = TftpServerIPAddress = IPAddressPool = string.Empty;
            NbrOfDhcpEntries = 0;
            for (int i = 0; i < MaxEntries; i++)
            {
                leasedIPAddress[i] = macAddress[i] = string.Empty;
            }
        }

        /// <summary>Returns a copy.</summary>
        public object Clone()
        {
            var copy = (Dhcp)MemberwiseClone();
            copy.leasedIPAddress = (string[])leasedIPAddress.Clone();
            copy.macAddress = (string[])macAddress.Clone();
            return copy;
        }

        /// <summary>Returns 0 when equal.</summary>
        public int CompareTo(Dhcp other)
        {
            if (other == null) return 1;
            bool same = string.Equals(DefaultGateway, other.DefaultGateway, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(SubnetMask, other.SubnetMask, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(TftpServerIPAddress, other.TftpServerIPAddress, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(IPAddressPool, other.IPAddressPool, StringComparison.OrdinalIgnoreCase) &&
                        NbrOfDhcpEntries == other.NbrOfDhcpEntries;
            for (int i = 0; same && i < MaxEntries; i++)
            {
                same = string.Equals(leasedIPAddress[i], other.leasedIPAddress[i], StringComparison.OrdinalIgnoreCase) &&
                       string.Equals(macAddress[i], other.macAddress[i], StringComparison.OrdinalIgnoreCase);
            }
            return same ? 0 : 1;
        }

        /// <summary>
        /// Reads a dhcpsrv.ini. IOException (a file still locked by the server) escapes.
        /// </summary>
        /// <param name="path">the file</param>
        /// <param name="systemName">the system the file must belong to; "" for no check</param>
        public FileHandler.FileResult ReadFile(string path, string systemName)
        {
            if (!File.Exists(path))
            {
                return FileHandler.FileResult.OtherError;
            }
            IniText ini = IniText.Read(path);
            string name = ini.Get(SystemSection, "NAME");
            if (systemName.Length > 0 && !name.Equals(systemName, StringComparison.OrdinalIgnoreCase))
            {
                return FileHandler.FileResult.SystemNameError;
            }

            Initialize();
            SystemName = name;
            IPAddressPool = ini.Get(Settings, "IPPOOL_1");
            SubnetMask = ini.Get(General_, "SUBNETMASK");
            DefaultGateway = ini.Get(General_, "ROUTER_0");
            TftpServerIPAddress = ini.Get(General_, "NEXTSERVER");
            foreach (string section in ini.Sections)
            {
                if (MacSection.IsMatch(section) && NbrOfDhcpEntries < MaxEntries)
                {
                    macAddress[NbrOfDhcpEntries] = section;
                    leasedIPAddress[NbrOfDhcpEntries] = ini.Get(section, "IPADDR");
                    NbrOfDhcpEntries++;
                }
            }
            return ini.Get(SystemSection, "VERSION") == FileVersion ? FileHandler.FileResult.Ok : FileHandler.FileResult.OldVersion;
        }

        /// <summary>
        /// Writes the system's dhcpsrv.ini.
        /// </summary>
        /// <param name="path">the file</param>
        /// <param name="systemName">the system's name</param>
        /// <param name="settings">the system settings (exclusive address range)</param>
        /// <param name="rpnAdm">the DAP list, to mark reservations of DAPs</param>
        /// <param name="dcIPAddress">address of the DAP controller, where the server listens</param>
        public bool SaveFile(string path, string systemName, SystemSettings settings, RpnAdm rpnAdm, string dcIPAddress)
        {
            var text = new StringBuilder();
            text.AppendLine(";").AppendFormat(CultureInfo.InvariantCulture, "; dhcpsrv.ini for system {0}\r\n", systemName).AppendLine(";");
            text.AppendLine("[SETTINGS]");
            text.AppendFormat(CultureInfo.InvariantCulture, "IPPOOL_1={0}\r\n", IPAddressPool);
            text.AppendFormat(CultureInfo.InvariantCulture, "IPBIND_1={0}\r\n", dcIPAddress);
            text.AppendFormat(CultureInfo.InvariantCulture, "AssociateBindsToPools=1\r\n");
            text.AppendFormat(CultureInfo.InvariantCulture, "IgnoreUnknownClients={0}\r\n", settings != null && settings.DhcpIPRangeExclusive ? 1 : 0);
            text.AppendLine().AppendLine("[GENERAL]");
            text.AppendFormat(CultureInfo.InvariantCulture, "SUBNETMASK={0}\r\n", SubnetMask);
            text.AppendFormat(CultureInfo.InvariantCulture, "ROUTER_0={0}\r\n", DefaultGateway);
            text.AppendFormat(CultureInfo.InvariantCulture, "NEXTSERVER={0}\r\n", TftpServerIPAddress);
            text.AppendLine().AppendLine("[SYSTEM]");
            text.AppendFormat(CultureInfo.InvariantCulture, "NAME={0}\r\nVERSION={1}\r\n", systemName, FileVersion);
            for (int i = 0; i < MaxEntries; i++)
            {
                if (macAddress[i].Length > 0)
                {
                    text.AppendLine().AppendFormat(CultureInfo.InvariantCulture, "[{0}]\r\n", macAddress[i]);
                    int rpn = rpnAdm != null ? rpnAdm.IsDap(macAddress[i]) : int.MinValue;
                    if (rpn != int.MinValue)
                    {
                        text.AppendFormat(CultureInfo.InvariantCulture, "; DAP RPN {0:X3}\r\n", rpn);
                    }
                    text.AppendFormat(CultureInfo.InvariantCulture, "IPADDR={0}\r\n", leasedIPAddress[i]);
                }
            }
            return Write(path, text.ToString());
        }

        /// <summary>
        /// Updates the central dhcpsrv.ini: it takes the data folder's copy (when there is one)
        /// and records the data folder it came from.
        /// </summary>
        public static bool SaveFile(string centralIni, string dataFolder)
        {
            try
            {
                string local = Path.Combine(dataFolder, "dhcpsrv.ini");
                string text = File.Exists(local) ? File.ReadAllText(local) : "[SETTINGS]\r\n";
                text = Regex.Replace(text, "^" + LocationKey + "=.*\r?\n", string.Empty, RegexOptions.Multiline);
                text = Regex.Replace(text, @"^\[SETTINGS\]\r?\n", "[SETTINGS]\r\n" + LocationKey + "=" + dataFolder.Replace("$", "$$") + "\r\n", RegexOptions.Multiline);
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(centralIni)));
                return Write(centralIni, text);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
            {
                Diag.Except(e);
                return false;
            }
        }

        /// <summary>
        /// Returns the data folder the central dhcpsrv.ini was taken from, "" when unknown.
        /// </summary>
        public static string GetIniFileLocation(string centralIni)
        {
            try
            {
                return File.Exists(centralIni) ? IniText.Read(centralIni).Get(Settings, LocationKey) : string.Empty;
            }
            catch (IOException e)
            {
                Diag.Except(e);
                return string.Empty;
            }
        }

        private static bool Write(string path, string text)
        {
            try
            {
                FileHandler.RenameCurrentFileToOld(path);
                File.WriteAllText(path, text);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Diag.Except(e);
                return false;
            }
        }
    }
}
