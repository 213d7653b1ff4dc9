/*
 * Round-trips the other files a system keeps, dhcpsrv.ini, customer.xml, settings.xml and
 * web.config. It also checks how their readers refuse a wrong system name, a missing file or
 * missing content. It reads the settings shipped next to the test binaries, including
 * dc_config.ini and the data that DCAppConfig and Defaults load through a numbered ReadFile. It
 * checks that release notes in the customer view leave out internal changes. Each test works in a
 * fresh temporary folder created in the constructor and deleted in Dispose, and File_ joins a file
 * name to that folder.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using IPDect.CommonLibrary;
using IPDect.DataLibrary;
using Xunit;

namespace DapConfigurator.Tests
{
    /// <summary>
    /// The data files of a system and the program's settings files: what is written reads back
    /// the same, and the refusals the program's start and save rest on.
    /// </summary>
    public class DataFilesTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "DataFilesTests-" + Guid.NewGuid().ToString("N"));

        public DataFilesTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string File_(string name)
        {
            return Path.Combine(dir, name);
        }

        [Fact]
        public void DhcpIniRoundTripAndCentralFile()
        {
            // NbrOfDhcpEntries is set to 2 before the MAC and lease pairs at indexes 0 and 1 are
            // filled.
            var dhcp = new Dhcp { IPAddressPool = "10.1.2.100-150", SubnetMask = "255.255.255.0", DefaultGateway = "10.1.2.1", TftpServerIPAddress = "10.1.2.5", NbrOfDhcpEntries = 2 };
            dhcp.SetMacAddress(0, "00-11-22-33-44-55");
            dhcp.SetLeasedIPAddress(0, "10.1.2.20");
            dhcp.SetMacAddress(1, "00-11-22-33-44-66");
            dhcp.SetLeasedIPAddress(1, "10.1.2.21");
            Assert.True(dhcp.SaveFile(File_("dhcpsrv.ini"), "Sys1", new SystemSettings(), new RpnAdm(), "10.1.2.5"));

            var read = new Dhcp();
            Assert.Equal(FileHandler.FileResult.Ok, read.ReadFile(File_("dhcpsrv.ini"), "Sys1"));
            Assert.Equal(0, read.CompareTo(dhcp));
            Assert.Equal("10.1.2.21", read.GetLeasedIPAddress(1));
            // The system name given to the save is stored in the file, so reading with another
            // name gives SystemNameError.
            Assert.Equal(FileHandler.FileResult.SystemNameError, read.ReadFile(File_("dhcpsrv.ini"), "Other"));
            // A missing file gives OtherError.
            Assert.Equal(FileHandler.FileResult.OtherError, read.ReadFile(File_("missing.ini"), string.Empty));

            // The central file takes the data folder's copy and remembers where it came from.
            string central = Path.Combine(dir, "central", "dhcpsrv.ini");
            // Before the central copy exists its recorded source is an empty string.
            Assert.Equal(string.Empty, Dhcp.GetIniFileLocation(central));
            // The static SaveFile copies the data folder's dhcpsrv.ini to the central path in a
            // folder not yet created, and records the source folder that GetIniFileLocation then
            // returns.
            Assert.True(Dhcp.SaveFile(central, dir));
            Assert.Equal(dir, Dhcp.GetIniFileLocation(central));
            Assert.Equal(FileHandler.FileResult.Ok, read.ReadFile(central, "Sys1"));
            Assert.Equal(0, read.CompareTo(dhcp));
        }

        [Fact]
        public void CustomerXmlRoundTripAndLegacySystemIni()
        {
            // The &, < and > characters check that XML special characters come back unchanged.
            var customer = new Customer { CustomerName = "ACME & Sons", Address = "Main St 1", ContactPerson = "Jo", PhoneNumber = "+31 1", EmailAddress = "jo@acme", Comments = "a <b> c" };
            Assert.True(customer.SaveFile(File_("customer.xml"), "Sys1"));
            var read = new Customer();
            Assert.True(read.ReadFile(File_("customer.xml")));
            Assert.Equal(0, read.CompareTo(customer));

            // A legacy INI with a [CUSTOMER] section is read by the same ReadFile; keys it lacks,
            // like Address, become empty instead of keeping the values from the XML read before.
            File.WriteAllText(File_("system.ini"), "[CUSTOMER]\r\nCustomerName=Old Co\r\nComments=legacy\r\n");
            Assert.True(read.ReadFile(File_("system.ini")));
            Assert.Equal("Old Co", read.CustomerName);
            Assert.Equal(string.Empty, read.Address);
            Assert.False(read.ReadFile(File_("missing.xml")));
        }

        [Fact]
        public void SettingsXmlRoundTrip()
        {
            var settings = new SystemSettings
            {
                ActivateAll = "0,1,2", DhcpIPRangeExclusive = true, LocalTftpServer = true, MonitorDhcp = true, DagcfgForSubnets = true,
                SipServer = SipConfig.SipServer.TerminalsOnly, TftpFolder = "/tmp/tftp", TftpServerType = Network.TftpServerTypes.Win,
                CreationDate = new DateTime(2010, 3, 9, 10, 11, 12),
            };
            // The MultiBand is built from comma-separated text and passed along with the system
            // name.
            Assert.True(settings.SaveFile(File_("settings.xml"), "Sys1", new MultiBand("00,00,FF,03,0A")));
            var read = new SystemSettings();
            Assert.True(read.ReadFile(File_("settings.xml")));
            Assert.Equal(0, read.CompareTo(settings));
            // CreationDate, down to the second, is checked on its own in addition to CompareTo.
            Assert.Equal(settings.CreationDate, read.CreationDate);
            // ReadVersion returns the saved file's version, or an empty string when the file is
            // missing.
            Assert.Equal(settings.Version, SystemSettings.ReadVersion(File_("settings.xml")));
            Assert.Equal(string.Empty, SystemSettings.ReadVersion(File_("missing.xml")));
        }

        [Fact]
        public void WebConfigRoundTripAndFileChecks()
        {
            // The installed web.config under the binaries' web folder is passed to the save, and
            // the result lands in the test folder as web.config.
            string installed = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web", "web.config");
            var defaults = new Defaults("test");
            Assert.True(defaults.ReadFile(11));
            var web = (WebConfig)defaults.Web.Clone();
            web.AlarmSendTo = "ops@example.org";
            web.AlarmNotification = WebConfig.AlarmAction.EmailAndEventLog;
            web.SetPcrDay(0, true);
            web.ExecutionTimeOut = 120;
            Assert.True(web.SaveFile(dir, installed, false));

            var read = new WebConfig();
            Assert.True(read.ReadFile(File_("web.config"), defaults));
            Assert.Equal(0, read.CompareTo(web));
            // The version of the installed file is the reference for the checks below.
            string version = WebConfig.ReadFileVersion(installed);
            // Same version and same data folder give NoAction, another folder gives UpdateDataDir,
            // another version gives CopyAndWrite.
            Assert.Equal(WebConfig.WebCfgAction.NoAction, read.CheckFileVersions(version, dir));
            Assert.Equal(WebConfig.WebCfgAction.UpdateDataDir, read.CheckFileVersions(version, Path.Combine(dir, "other")));
            Assert.Equal(WebConfig.WebCfgAction.CopyAndWrite, read.CheckFileVersions(version + ".1", dir));
            // A missing installed web.config aborts the save.
            Assert.Equal(WebConfig.WebCfgAction.FileNotFound, read.CheckFileVersions(WebConfig.ReadFileVersion(File_("missing.config")), dir));
        }

        [Fact]
        public void SmXmlGivesItsPari()
        {
            // The PARI is taken from SM/System; when that element is missing ReadFile returns
            // false.
            File.WriteAllText(File_("sm.xml"), "<?xml version=\"1.0\"?><SM><System><Pari>0123ABCD</Pari></System></SM>");
            var sm = new SM();
            Assert.True(sm.ReadFile(File_("sm.xml")));
            Assert.Equal("0123ABCD", sm.Pari);
            File.WriteAllText(File_("sm.xml"), "<SM><System/></SM>");
            Assert.False(sm.ReadFile(File_("sm.xml")));
        }

        [Fact]
        public void ShippedSettingsFilesAreReadAndTheirVersionsChecked()
        {
            var dccfg = new DCAppConfig();
            // ReadFile succeeds with 9 and fails with 8; the shipped data has no OEM code, no More
            // button and an empty password.
            Assert.True(dccfg.ReadFile(9));
            Assert.Equal(DCAppConfig.OemCodes.None, dccfg.OemCode);
            Assert.False(dccfg.UserMustLogin); // no password is shipped: a login is configured per installation
            Assert.False(dccfg.ShowButtonMore);
            Assert.Equal(string.Empty, dccfg.Password);
            // The frequency list holds an entry for the configured area and one for Multiband.
            Assert.Contains(dccfg.Frequencies, f => f.Area == dccfg.Area);
            Assert.Contains(dccfg.Frequencies, f => f.Area == Dect.Areas.Multiband); // a first Multiband start asks
            Assert.False(new DCAppConfig().ReadFile(8));

            var defaults = new Defaults("test");
            // Defaults refuses 10 and accepts 11, after which five SIP items are loaded, and the
            // dtmf_mode item starts with "C,".
            Assert.False(defaults.ReadFile(10));
            Assert.True(defaults.ReadFile(11));
            Assert.Equal(5, defaults.Sip.ItemCount);
            Assert.StartsWith("C,", defaults.Sip.GetItem("dtmf_mode"));
            // Both names are the same enum value, so they select the same range.
            Assert.Equal(Defaults.IPRanges.DhcpPool, Defaults.IPRanges.DapCfgAddress);
            // The range comes back as a full dotted address, a dash and a number.
            Assert.Matches(@"^\d+\.\d+\.\d+\.\d+-\d+$", defaults.GetDefaultIPRange(6, Defaults.IPRanges.DapCfgAddress));
            Assert.True(Path.IsPathRooted(defaults.Files.WebConfig));

            // The SIP server sections the SIP pages read.
            var ini = new InputFile { FullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dc_config.ini") };
            // ReadIniSettings takes the bracketed section and a key and returns the raw text;
            // [SIP_SERVER_07] refers to SIP_SERVER_01 through USE_SIP_SERVER.
            Assert.Equal("SIP_SERVER_01", ini.ReadIniSettings("[SIP_SERVER_07]", "USE_SIP_SERVER"));
            Assert.Equal("strip_DNR_prefix=yes", ini.ReadIniSettings("[SIP_SERVER_09]", "ITEM_01"));
            // PROXY_PORT of [SIP_SERVER_07] converts to -1, the same value passed as ToInt's
            // fallback.
            Assert.Equal(-1, InputFile.ToInt(ini.ReadIniSettings("[SIP_SERVER_07]", "PROXY_PORT"), -1));
        }

        [Fact]
        public void ReleaseNotesLeaveInternalChangesOutOfTheCustomerView()
        {
            var note = new ReleaseNote { Date = new DateTime(2010, 3, 9), Version = "5.0.1.7" };
            // Changes are separated by '|', each with a two-letter prefix and a colon; the
            // customer view keeps the BE entry and drops the AI one.
            note.Changes.Append("BE:Visible fix|AI:Lab only change");
            var notes = new Collection<ReleaseNote> { note };

            // With true the text is the customer view, split here into lines at '\n'; with false
            // the internal change appears as well.
            string[] external = ReleaseNote.MakeReleaseNotes(notes, "5.0.1.7", true).Split('\n');
            Assert.Contains(external, line => line.StartsWith("Version 5.0.1.7", StringComparison.Ordinal));
            Assert.Contains(external, line => line.Contains("Visible fix"));
            Assert.DoesNotContain(external, line => line.Contains("Lab only change"));
            Assert.Contains("Lab only change", ReleaseNote.MakeReleaseNotes(notes, "5.0.1.7", false));
        }
    }
}
