using System.Windows.Forms;
using IPDect.CommonLibrary;
using Xunit;

namespace DapConfigurator.Tests
{
    /// <summary>The network input checks the settings pages call, and the PC address checks.</summary>
    public class NetworkTests
    {
        [Fact]
        public void AddressAndPortChecks()
        {
            Assert.True(Network.ValidIPAddress("10.0.1.18"));
            Assert.True(Network.ValidIPAddress("255.255.255.0"));
            // An empty octet, an octet over 255, only three octets, a leading space and the empty
            // string are all refused.
            Assert.False(Network.ValidIPAddress("10..1.4.18"));
            Assert.False(Network.ValidIPAddress("10.0.1.256"));
            Assert.False(Network.ValidIPAddress("10.0.1"));
            Assert.False(Network.ValidIPAddress(" 10.0.1.1"));
            Assert.False(Network.ValidIPAddress(string.Empty));

            Assert.True(Network.ValidMulticastAddress("224.0.0.1"));
            Assert.True(Network.ValidMulticastAddress("239.255.255.255"));
            Assert.False(Network.ValidMulticastAddress("223.255.255.255"));
            Assert.False(Network.ValidMulticastAddress("240.0.0.0"));

            Assert.True(Network.ValidPortNumber("1"));
            Assert.True(Network.ValidPortNumber("65535"));
            // Ports run from 1 to 65535; zero, a negative number and text with a letter fail.
            Assert.False(Network.ValidPortNumber("0"));
            Assert.False(Network.ValidPortNumber("65536"));
            Assert.False(Network.ValidPortNumber("-5"));
            Assert.False(Network.ValidPortNumber("80a"));
        }

        [Fact]
        public void SubnetAndMaskChecks()
        {
            Assert.True(Network.ValidSubnetMask("255.255.255.0"));
            Assert.True(Network.ValidSubnetMask("255.255.254.0"));
            // A mask must be one bits from the left followed by zeros, and neither all zeros nor
            // all ones.
            Assert.False(Network.ValidSubnetMask("255.0.255.0"));
            Assert.False(Network.ValidSubnetMask("0.0.0.0"));
            Assert.False(Network.ValidSubnetMask("255.255.255.255"));
            Assert.Equal(24, Network.CountSubnetBits("255.255.255.0"));
            Assert.Equal(23, Network.CountSubnetBits("255.255.254.0"));

            Assert.True(Network.ValidSubnet("192.168.1.0"));
            Assert.True(Network.ValidSubnet("10.0.0.128"));
            Assert.False(Network.ValidSubnet("192.168.1.1"));
            Assert.False(Network.ValidSubnet("0.0.0.0"));
            Assert.False(Network.ValidSubnet("224.0.0.0"));
        }

        [Fact]
        public void MacIsNormalizedOrRejected()
        {
            // Dashed or unbroken hex comes back as six upper-case pairs joined by dashes; mixed
            // separators, five pairs or a non-hex digit give an empty string.
            Assert.Equal("00-1A-2B-3C-4D-5E", Network.IsValidMac("00-1a-2b-3c-4d-5e"));
            Assert.Equal("00-1A-2B-3C-4D-5E", Network.IsValidMac("001A2B3C4D5E"));
            Assert.Equal(string.Empty, Network.IsValidMac("00-1A:2B-3C-4D-5E"));
            Assert.Equal(string.Empty, Network.IsValidMac("00-1A-2B-3C-4D"));
            Assert.Equal(string.Empty, Network.IsValidMac("00-1A-2B-3C-4D-5G"));
        }

        [Fact]
        public void PcAddressMustExistOnThisPc()
        {
            string shown = null;
            MsgBox.Answer = (text, caption, buttons) => { shown = text; return DialogResult.OK; };
            try
            {
                // The adapter list is built before Nic is read, and each adapter's own address and
                // mask must pass the checks.
                Network.EnumerateAllNetworkAdapters();
                Assert.NotNull(Network.Nic);
                foreach (Network.NicInfo nic in Network.Nic)
                {
                    Assert.True(Network.CheckIfIPAddressIsValid(nic.IPAddress));
                    Assert.True(Network.ValidSubnetMask(nic.SubnetMask));
                }

                Assert.True(Network.CheckIfIPAddressIsValid("127.0.0.1"));
                Assert.False(Network.CheckIfIPAddressIsValid("198.51.100.77"));
                Assert.False(Network.CheckIfIPAddressIsValid("127.0..1"));

                // A present address gives true with no message; for an absent one the given text
                // is shown, or, when that text is empty, a message naming the address.
                Assert.True(Network.ExistingIPAddress(null, "127.0.0.1", "127.0.0.1", string.Empty));
                Assert.Null(shown);
                Assert.True(Network.ExistingIPAddress(null, "127.0.0.1", "127.0.0.1", "Please change the following network settings"));
                Assert.Null(shown);
                Assert.False(Network.ExistingIPAddress(null, "127.0.0.1", "198.51.100.77", "Please change the following network settings"));
                Assert.Contains("Please change", shown);
                Assert.False(Network.ExistingIPAddress(null, "127.0.0.1", "198.51.100.77", string.Empty));
                Assert.Contains("198.51.100.77", shown);

                string error;
                // When no adapter holds the old address the change is refused, and the reason
                // comes back through the out parameter.
                Assert.False(Network.ChangeIPAddress("198.51.100.77", "127.0.0.2", "255.0.0.0", "127.0.0.254", out error));
                Assert.Equal("No network card of this PC has the IP address 198.51.100.77!", error);
            }
            finally
            {
                MsgBox.Answer = null;
            }
        }
    }
}
