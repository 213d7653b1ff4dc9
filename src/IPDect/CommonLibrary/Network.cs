using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// Network helpers: the list of network cards of this PC and the checks of the address, port,
    /// subnet and MAC texts the user enters.
    /// </summary>
    public static class Network
    {
        #region Enums
        /// <summary>
        /// The kind of TFTP server a system uses. Several names stand for the same kind; the base
        /// values are single digits because they are stored as digits in a combo box tag.
        /// </summary>
        public enum TftpServerTypes
        {
            /// <summary>No TFTP server.</summary>
            None = 0,
            /// <summary>The own (3Com) TFTP server on this PC, serving the data folder.</summary>
            Internal = 1,
            /// <summary>The Windows TFTP server on this PC.</summary>
            Win = 2,
            /// <summary>Another TFTP server on this PC, serving a folder the user picks.</summary>
            Win3Com = 3,
            /// <summary>A TFTP server on another PC.</summary>
            Other = 4,
            /// <summary>Same as <see cref="Internal"/>.</summary>
            DapTftpSvr = Internal,
            /// <summary>Same as <see cref="Internal"/>.</summary>
            Integrated = Internal,
            /// <summary>Same as <see cref="Internal"/>.</summary>
            TftpdSvr = Internal,
            /// <summary>Same as <see cref="Internal"/>.</summary>
            DataDir = Internal,
            /// <summary>Same as <see cref="Internal"/>.</summary>
            BuildIn = Internal,
            /// <summary>Same as <see cref="Win"/>.</summary>
            WindowsTftpSrv = Win,
            /// <summary>Same as <see cref="Win"/>.</summary>
            WindowsDefault = Win,
            /// <summary>Same as <see cref="Win3Com"/>.</summary>
            OtherTftpSrv = Win3Com,
            /// <summary>Same as <see cref="Win3Com"/>.</summary>
            DcesTftp = Win3Com,
            /// <summary>Same as <see cref="Win3Com"/>.</summary>
            Tftp32Bit = Win3Com,
            /// <summary>Same as <see cref="Other"/>.</summary>
            External = Other,
            /// <summary>Same as <see cref="Other"/>.</summary>
            ExternalTftpServer = Other,
        }
        #endregion

        #region Nic
        /// <summary>
        /// One network card of this PC with its first IPv4 address.
        /// </summary>
        public class NicInfo
        {
            /// <summary>Gets the description of the card (as NetworkInterface.Description).</summary>
            public string Description { get; internal set; }

            /// <summary>Gets the MAC address, "00:11:22:33:44:55".</summary>
            public string MacAddress { get; internal set; }

            /// <summary>Gets the IPv4 address.</summary>
            public string IPAddress { get; internal set; }

            /// <summary>Gets the subnet mask.</summary>
            public string SubnetMask { get; internal set; }

            /// <summary>Gets the default gateway, or null when there is none.</summary>
            public string DefGateway { get; internal set; }

            /// <summary>Gets a value indicating whether the address comes from DHCP.</summary>
            public bool DhcpEnabled { get; internal set; }
        }

        /// <summary>
        /// Gets the network cards found by the last <see cref="EnumerateAllNetworkAdapters"/>;
        /// null before the first call.
        /// </summary>
        public static List<NicInfo> Nic { get; private set; }

        /// <summary>
        /// (Re)fills <see cref="Nic"/> with the cards of this PC that are up and have an IPv4
        /// address, loopback left out.
        /// </summary>
        public static void EnumerateAllNetworkAdapters()
        {
            Diag.TraceProgramFlow();
            List<NicInfo> list = new List<NicInfo>();

            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if ((adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback) ||
                    (adapter.OperationalStatus != OperationalStatus.Up))
                {
                    continue;
                }

                IPInterfaceProperties properties = adapter.GetIPProperties();
                foreach (UnicastIPAddressInformation unicast in properties.UnicastAddresses)
                {
                    if (unicast.Address.AddressFamily != AddressFamily.InterNetwork)
                    {
                        continue;
                    }

                    NicInfo nic = new NicInfo();
                    nic.Description = adapter.Description ?? adapter.Name;
                    nic.MacAddress = FormatMac(adapter.GetPhysicalAddress().GetAddressBytes());
                    nic.IPAddress = unicast.Address.ToString();
                    nic.SubnetMask = GetMask(unicast);
                    nic.DefGateway = null;
                    foreach (GatewayIPAddressInformation gateway in properties.GatewayAddresses)
                    {
                        if (gateway.Address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            nic.DefGateway = gateway.Address.ToString();
                            break;
                        }
                    }

                    try
                    {
                        nic.DhcpEnabled = properties.GetIPv4Properties().IsDhcpEnabled;
                    }
                    catch (Exception ex)
                    {
                        // Mono does not know the DHCP state on every platform.
                        Diag.Trace(Diag.TraceLevels.Debug, ex);
                    }

                    list.Add(nic);
                    break;
                }
            }

            Nic = list;
        }

        /// <summary>
        /// Gives the card that has <paramref name="oldIp"/> the fixed address, subnet mask and
        /// default gateway, through the network tool netsh.
        /// </summary>
        /// <param name="oldIp">The present address of the card.</param>
        /// <param name="newIp">The wanted address.</param>
        /// <param name="subnetMask">The wanted subnet mask.</param>
        /// <param name="gateway">The wanted default gateway.</param>
        /// <param name="errorText">Why the address was not changed; empty when it was.</param>
        /// <returns>True when the address was changed.</returns>
        public static bool ChangeIPAddress(string oldIp, string newIp, string subnetMask, string gateway, out string errorText)
        {
            Diag.TraceProgramFlow();
            NetworkInterface card = CardHolding(oldIp);
            if (card != null)
            {
                string arguments = General.Format("interface ip set address name=\"{0}\" static {1} {2} {3}", card.Name, newIp, subnetMask,
                    string.IsNullOrEmpty(gateway) ? "none" : gateway + " 1");
                if (RunNetsh(arguments, out errorText))
                {
                    errorText = string.Empty;
                    return true;
                }

                errorText = General.Format("The IP address of this PC cannot be changed from {0} into {1}:\n\n{2}", oldIp, newIp, errorText);
                Diag.Trace(Diag.TraceLevels.Normal, errorText);
                return false;
            }

            errorText = General.Format("No network card of this PC has the IP address {0}!", oldIp);
            Diag.Trace(Diag.TraceLevels.Normal, errorText);
            return false;
        }

        /// <summary>
        /// Runs the network tool netsh (Windows' own; a stand-in elsewhere) and waits for it.
        /// </summary>
        /// <param name="arguments">The netsh command, e.g. "interface ip set address ...".</param>
        /// <param name="output">What netsh printed, or why it could not run.</param>
        /// <returns>True when netsh ended with exit code 0.</returns>
        internal static bool RunNetsh(string arguments, out string output)
        {
            try
            {
                using (Process proc = new Process())
                {
                    proc.StartInfo.FileName = "netsh";
                    proc.StartInfo.Arguments = arguments;
                    proc.StartInfo.UseShellExecute = false;
                    proc.StartInfo.CreateNoWindow = true;
                    proc.StartInfo.RedirectStandardOutput = true;
                    proc.Start();
                    output = proc.StandardOutput.ReadToEnd().Trim();
                    if (proc.WaitForExit(30000) && (proc.ExitCode == 0))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Diag.Trace(Diag.TraceLevels.Exception, ex);
                output = ex.Message;
            }

            Diag.Trace(Diag.TraceLevels.Error, "netsh ", arguments, ": ", output);
            return false;
        }

        /// <summary>
        /// Checks that the network settings of this PC fit the DAP controller.
        /// </summary>
        /// <param name="owner">The window that owns the message.</param>
        /// <param name="myIp">The address of this PC.</param>
        /// <param name="dcIp">The address of the DAP controller.</param>
        /// <param name="mismatchText">The settings to change, shown when the address is not on this PC (FrmStatus always hands a text on).</param>
        /// <returns>True when the DAP controller address is on this PC.</returns>
        public static bool ExistingIPAddress(IWin32Window owner, string myIp, string dcIp, string mismatchText)
        {
            Diag.TraceProgramFlow();
            if (IsLocalAddress(dcIp))
            {
                return true;
            }

            string text = string.IsNullOrEmpty(mismatchText)
                ? General.Format("The IP address of the DAP controller ({0}) does not exist on this PC ({1})!", dcIp, myIp)
                : mismatchText;
            MsgBox.Show(owner, text, General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// Checks that <paramref name="ip"/> is a valid address that belongs to this PC.
        /// </summary>
        /// <param name="ip">The address.</param>
        /// <returns>True when valid and present on a network card of this PC.</returns>
        public static bool CheckIfIPAddressIsValid(string ip)
        {
            Diag.TraceProgramFlow();
            return ValidIPAddress(ip) && IsLocalAddress(ip);
        }
        #endregion

        #region Checks
        /// <summary>
        /// Checks a dotted IPv4 address: four numbers 0-255, nothing else.
        /// </summary>
        /// <param name="ipAddress">The text.</param>
        /// <returns>True when valid.</returns>
        public static bool ValidIPAddress(string ipAddress)
        {
            return ParseAddress(ipAddress) >= 0;
        }

        /// <summary>
        /// Checks a multicast address (224.0.0.0 - 239.255.255.255).
        /// </summary>
        /// <param name="ipAddress">The text.</param>
        /// <returns>True when valid.</returns>
        public static bool ValidMulticastAddress(string ipAddress)
        {
            long value = ParseAddress(ipAddress);
            return (value >= 0) && ((value >> 28) == 0xE);
        }

        /// <summary>
        /// Checks a port number (1 - 65535).
        /// </summary>
        /// <param name="port">The text.</param>
        /// <returns>True when valid.</returns>
        public static bool ValidPortNumber(string port)
        {
            int value;
            return !string.IsNullOrEmpty(port) && Regex.IsMatch(port, "^[0-9]+$") &&
                   int.TryParse(port, NumberStyles.None, CultureInfo.InvariantCulture, out value) &&
                   (value >= 1) && (value <= 65535);
        }

        /// <summary>
        /// Checks a subnet (network) address: a valid unicast address that can start a subnet of
        /// at least four addresses (its two lowest bits are 0), not 0.0.0.0.
        /// </summary>
        /// <param name="subnet">The text.</param>
        /// <returns>True when valid.</returns>
        public static bool ValidSubnet(string subnet)
        {
            long value = ParseAddress(subnet);
            return (value > 0) && ((value >> 24) < 224) && ((value & 3) == 0);
        }

        /// <summary>
        /// Checks a subnet mask: ones followed by zeros, at least one of each.
        /// </summary>
        /// <param name="subnetMask">The text.</param>
        /// <returns>True when valid.</returns>
        public static bool ValidSubnetMask(string subnetMask)
        {
            long value = ParseAddress(subnetMask);
            if ((value <= 0) || (value == 0xFFFFFFFFL))
            {
                return false;
            }

            long inverted = ~value & 0xFFFFFFFFL;
            return (inverted & (inverted + 1)) == 0;
        }

        /// <summary>
        /// Counts the one bits of a subnet mask (the prefix length).
        /// </summary>
        /// <param name="subnetMask">The mask.</param>
        /// <returns>The number of bits, 0 for an invalid text.</returns>
        public static int CountSubnetBits(string subnetMask)
        {
            long value = ParseAddress(subnetMask);
            int bits = 0;
            for (; value > 0; value >>= 1)
            {
                bits += (int)(value & 1);
            }

            return bits;
        }

        /// <summary>
        /// Checks a MAC address written as "00-11-22-33-44-55" or as 12 hex digits.
        /// </summary>
        /// <param name="mac">The text.</param>
        /// <returns>The MAC as "00-11-22-33-44-55" in capitals, or "" when invalid.</returns>
        public static string IsValidMac(string mac)
        {
            if (string.IsNullOrEmpty(mac) ||
                !Regex.IsMatch(mac, "^([0-9A-Fa-f]{2}-){5}[0-9A-Fa-f]{2}$|^[0-9A-Fa-f]{12}$"))
            {
                return string.Empty;
            }

            string digits = mac.Replace("-", string.Empty).ToUpper(CultureInfo.InvariantCulture);
            return Regex.Replace(digits, "(..)(?!$)", "$1-");
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Parses a dotted IPv4 address.
        /// </summary>
        /// <param name="ipAddress">The text.</param>
        /// <returns>The address as a number, or -1 when invalid.</returns>
        private static long ParseAddress(string ipAddress)
        {
            if (string.IsNullOrEmpty(ipAddress) ||
                !Regex.IsMatch(ipAddress, @"^[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}$"))
            {
                return -1;
            }

            long value = 0;
            foreach (string part in ipAddress.Split('.'))
            {
                int number = int.Parse(part, CultureInfo.InvariantCulture);
                if (number > 255)
                {
                    return -1;
                }

                value = (value << 8) | (long)number;
            }

            return value;
        }

        /// <summary>
        /// Tells whether an address is assigned to a network card of this PC.
        /// </summary>
        /// <param name="ipAddress">The address.</param>
        /// <returns>True when present.</returns>
        private static bool IsLocalAddress(string ipAddress)
        {
            return CardHolding(ipAddress) != null;
        }

        /// <summary>
        /// Gets the network card of this PC that an address is assigned to.
        /// </summary>
        /// <param name="ipAddress">The address.</param>
        /// <returns>The card, or null when no card has the address.</returns>
        private static NetworkInterface CardHolding(string ipAddress)
        {
            IPAddress wanted;
            if (!ValidIPAddress(ipAddress) || !System.Net.IPAddress.TryParse(ipAddress, out wanted))
            {
                return null;
            }

            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (UnicastIPAddressInformation unicast in adapter.GetIPProperties().UnicastAddresses)
                {
                    if (unicast.Address.Equals(wanted))
                    {
                        return adapter;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gives the subnet mask of an address, from the mask or else the prefix length.
        /// </summary>
        /// <param name="unicast">The address information.</param>
        /// <returns>The dotted mask.</returns>
        private static string GetMask(UnicastIPAddressInformation unicast)
        {
            try
            {
                if ((unicast.IPv4Mask != null) && !unicast.IPv4Mask.Equals(System.Net.IPAddress.Any))
                {
                    return unicast.IPv4Mask.ToString();
                }
            }
            catch (NotImplementedException)
            {
                // Fall back on the prefix length below.
            }

            int bits = 24;
            try
            {
                bits = unicast.PrefixLength;
            }
            catch (NotImplementedException)
            {
                // Keep the class C default.
            }

            long mask = bits == 0 ? 0 : (0xFFFFFFFFL << (32 - bits)) & 0xFFFFFFFFL;
            return General.Format("{0}.{1}.{2}.{3}", (mask >> 24) & 0xFF, (mask >> 16) & 0xFF, (mask >> 8) & 0xFF, mask & 0xFF);
        }

        /// <summary>
        /// Writes a MAC address as "00:11:22:33:44:55".
        /// </summary>
        /// <param name="bytes">The address bytes.</param>
        /// <returns>The text.</returns>
        private static string FormatMac(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace('-', ':');
        }
        #endregion
    }
}
