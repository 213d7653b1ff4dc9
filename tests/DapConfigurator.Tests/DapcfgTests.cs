/*
 * Checks that the system's configuration text files survive a write and a read: dapcfg.txt
 * together with the DS parameter list and DAP list it can carry, ds.txt, bo_adm.txt and
 * rpnadm.txt. xUnit builds a new instance for each test, so each test gets its own temporary
 * folder, created in the constructor and removed with its contents in Dispose. Each test also gets
 * a Defaults with some SIP items and XDS and DC values filled in before it runs. A round trip
 * passes when CompareTo returns 0. The error paths are shown by false results, by a
 * DataFileException that names the file and line, or by unrecognised lines kept in UnknownData
 * lists.
 */
using System;
using System.IO;
using IPDect.CommonLibrary;
using IPDect.DataLibrary;
using IPDect.EncryptionLibrary;
using Xunit;

namespace DapConfigurator.Tests
{
    /// <summary>dapcfg.txt, ds.txt, bo_adm.txt and rpnadm.txt: written, read back, and their error paths.</summary>
    public class DapcfgTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps separate runs and test instances from writing into the same
        /// folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dapcfg-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Handed to every Dapcfg and DS below; the constructor fills part of it before each test.
        /// </summary>
        private readonly Defaults defData = new Defaults("test");

        public DapcfgTests()
        {
            Directory.CreateDirectory(dir);
            // Two SIP default items given as comma-separated text; the first test later sets
            // strip_DNR_prefix and redirect in its own config items.
            defData.Sip.SetItem(0, "T,,,strip_DNR_prefix,no,Strip the DNR prefix");
            defData.Sip.SetItem(1, "T,,,redirect,yes,Redirect");
            // These XDS defaults differ from the values the first test writes, such as "*" as the
            // close sign.
            defData.Xds.HandsetSharingCloseSign = "#";
            defData.Xds.ThreePartyConferenceDigit = "3";
            defData.DC.CdaPort = 5000;
        }

        public void Dispose()
        {
            // Recursive delete removes every file the test wrote under the folder.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void PcLessDapcfgKeepsAllPartsTheDsDataAndTheDapList()
        {
            string rpnFile = Path.Combine(dir, "rpnadm.txt");
            // The DAP lines are out of order and follow a comment line, and their MACs use two
            // separators and mixed case, so the read must skip the comment, sort, and match MACs
            // in either form.
            File.WriteAllLines(rpnFile, new[] { "; DAPs", "101 00-01-3e-00-00-02 192.168.1.12", "100 00:01:3E:00:00:01 192.168.1.11" });
            var rpnAdm = new RpnAdm();
            Assert.True(rpnAdm.ReadFile(rpnFile));
            // Numbers in the file are hexadecimal: "100" and "101" become 0x100 and 0x101, listed
            // in ascending order.
            Assert.Equal(new[] { 0x100, 0x101 }, rpnAdm.RpnNbr);
            // The entry was written as 00-01-3e-00-00-02; asked with colons and upper case, IsDap
            // still returns its number 0x101.
            Assert.Equal(0x101, rpnAdm.IsDap("00:01:3E:00:00:02"));

            var ds = new DS(null, defData);
            ds.Initialize(null);
            // The later decryption of the stored password uses these same digits as the number
            // 0x0123ABCD.
            ds.Pari = "0123ABCD";
            // A parameter entry and one bit are set so the DS list read back from dapcfg.txt holds
            // values that must match.
            ds.SetParamListEntry(Dect.ParamList.SYSTEMINFO, 0x86);
            ds.SetBitInEntry(Dect.ParamList.FUNCTINFO5, 1);

            var cfg = new Dapcfg(defData);
            cfg.Boot.Defined = true;
            cfg.Boot.ConfigFile = BootConfig.BootOptions.Remote;
            cfg.Boot.IPConfig = BootConfig.BootOptions.Local;
            cfg.Cda.IPAddress = "10.0.0.5";
            cfg.Dap.DapPackage = "dap.dwl";
            cfg.Dap.FirstPort = 16000;
            cfg.Dap.LastPort = 17001;
            cfg.Dap.MulticastAddress = "239.1.1.1";
            cfg.Dap.Ttl = 3;
            cfg.Dap.AggSubnetMask = "255.255.0.0";
            cfg.DC.IPAddress = "10.0.0.1";
            cfg.DC.IPPrfAddress = "10.0.0.2";
            cfg.DC.FirstPort = 6000;
            cfg.DC.LastPort = 6009;
            cfg.GK.SetIPAddress(0, "10.0.0.7");
            cfg.GK.SetPort(0, 5060);
            cfg.GK.SetDnrPrefix(0, "12");
            cfg.GK.SetPbxType(0, 6);
            cfg.GK.SetDomain(0, "pbx.local");
            cfg.GK.SetIPAddress(1, "10.0.0.8");
            cfg.GK.SetPort(1, 5061);
            // Two gatekeeper entries were filled above, and the count is set to match them.
            cfg.GK.NbrOfGks = 2;
            cfg.Gps.SetIPAddress(0, "10.0.0.9");
            cfg.Gps.SetPort(0, 123);
            cfg.Qos.L3Defined = true;
            cfg.Qos.Dscp = 40;
            cfg.Qos.VlanId = 12;
            cfg.Sip.Domain = "sip.local";
            cfg.Sip.LocalTimeZone = "+01:00";
            cfg.Sip.ProxyIPAddress = "10.0.0.7";
            cfg.Sip.ProxyPort = 5060;
            cfg.Sip.RegistrarIPAddress = "10.0.0.10";
            cfg.Sip.RegistrarPort = 5070;
            cfg.Sip.Realm1 = "realm";
            cfg.Sip.User1 = "user";
            // The plain password is set here; the written text must not contain it.
            cfg.Sip.Password1 = "secret";
            cfg.Sip.ConfigItemsPresent = true;
            // Items are key=value text; the read copy finds one by key regardless of case, as the
            // lookup with strip_dnr_prefix shows.
            cfg.Sip.SetConfigItem(0, "strip_DNR_prefix=yes");
            cfg.Sip.SetConfigItem(1, "redirect=no");
            cfg.Xds.ConferenceId = "77";
            cfg.Xds.HandsetSharingEnabled = true;
            cfg.Xds.HandsetSharingCloseSign = "*";
            cfg.Xds.MaxToneDuration = 300;
            cfg.Xds.MultiLineMode = (int)XdsConfig.MultiLineTypes.MultipleRingGroups;
            // Edge values: a negative ring pattern and an empty NoCli must read back equal too.
            cfg.Xds.RingPattern = -1;
            cfg.Xds.Softkeys = "5-0,*-2";
            cfg.Xds.NoCli = string.Empty;

            string file = Path.Combine(dir, "dapcfg.txt");
            // The system name goes into the header comment, and the PBX type 6 is what a DS read
            // of this file later returns.
            Assert.True(cfg.SaveFile(file, "Sys1", 6, defData, ds, rpnAdm, false));
            string text = File.ReadAllText(file);
            Assert.Contains("; dapcfg.txt for system Sys1", text);
            Assert.DoesNotContain("secret", text);

            var read = new Dapcfg(defData);
            Assert.True(read.ReadFile(file));
            // The password is kept as stored: encrypted with the PARI.
            Assert.StartsWith("~", read.Sip.Password1);
            Assert.Equal("secret", EncryptionHandler.DecryptPassword(0x0123ABCD, read.Sip.Password1));
            Assert.Equal("strip_DNR_prefix=yes", read.Sip.GetConfigItem("strip_dnr_prefix"));
            // The read object holds the encrypted text and cfg the plain one, so the stored form
            // is copied over before comparing.
            cfg.Sip.Password1 = read.Sip.Password1;
            Assert.Equal(0, cfg.CompareTo(read));
            // Every written line was recognised, so nothing is left over for the file's or the XDS
            // section's unknown-data lists.
            Assert.Empty(read.UnknownData);
            Assert.Empty(read.Xds.UnknownData);

            // What the page shows (the encrypted form) is written as it is.
            Assert.True(read.SaveFile(file, "Sys1", 6, defData, ds, rpnAdm, false));
            // Equality after a second save and read shows the already encrypted password was not
            // encrypted again.
            var again = new Dapcfg(defData);
            Assert.True(again.ReadFile(file));
            Assert.Equal(0, again.CompareTo(read));

            var dsRead = new DS(null, defData);
            // Starting at int.MinValue lets the check prove that ReadFile set the value, here to
            // the 6 passed to SaveFile.
            int pbxType = int.MinValue;
            Assert.True(dsRead.ReadFile(file, ref pbxType));
            Assert.Equal(6, pbxType);
            Assert.Equal(0, dsRead.CompareTo(ds));

            var rpnRead = new RpnAdm();
            // The same dapcfg.txt also serves as an RpnAdm source; numbers and addresses match the
            // original list, and a lookup with dashes and upper case finds 0x100.
            Assert.True(rpnRead.ReadFile(file));
            Assert.Equal(rpnAdm.RpnNbr, rpnRead.RpnNbr);
            Assert.Equal(rpnAdm.IPAddress, rpnRead.IPAddress);
            Assert.Equal(0x100, rpnRead.IsDap("00-01-3E-00-00-01"));

            // Saved without a DAP list, dapcfg.txt carries neither the DAPs nor the DS list.
            Assert.True(cfg.SaveFile(file, "Sys1", 6, defData, ds, null, false));
            // Both readers report a missing section with false rather than an exception.
            Assert.False(new RpnAdm().ReadFile(file));
            Assert.False(new DS(null, defData).ReadFile(file, ref pbxType));
        }

        [Fact]
        public void DsAndBranchOfficeFilesRoundTripAndRejectBadData()
        {
            var ds = new DS(null, defData);
            ds.Initialize(null);
            ds.Pari = "1A2B3C4D";
            ds.Sari = "00000042";
            ds.SetParamListEntry(Dect.ParamList.SYSTEMINFO, 0x02);
            // Entry 50 is set by a plain index, not a named constant, and must round-trip as well.
            ds.SetParamListEntry(50, 7);
            // int.MinValue stored in PollTime must read back unchanged, as the check after reading
            // shows.
            ds.SetParamListEntry(Dect.ParamList.PollTime, int.MinValue);
            string dsFile = Path.Combine(dir, "ds.txt");
            Assert.True(ds.SaveFile(dsFile, "Sys1", false, Dect.Areas.Europe));
            var dsRead = new DS(null, defData);
            int pbxType = int.MinValue;
            Assert.True(dsRead.ReadFile(dsFile, ref pbxType));
            // No PBX type is passed to this save, yet reading gives 2, the same value as the
            // SYSTEMINFO 0x02 set above.
            Assert.Equal(2, pbxType);
            Assert.Equal(0, dsRead.CompareTo(ds));
            Assert.Equal(int.MinValue, dsRead.ParamListEntry(Dect.ParamList.PollTime));
            // Changing entry 50 from 7 to 8 makes CompareTo return 1 and adds "Entry 50: N=8 O=7",
            // with the read object's 8 after N= and the other's 7 after O=.
            dsRead.SetParamListEntry(50, 8);
            Assert.Equal(1, dsRead.CompareTo(ds));
            Assert.Contains("Entry 50: N=8 O=7", dsRead.Differences);

            // A missing file gives false, not an exception.
            Assert.False(dsRead.ReadFile(Path.Combine(dir, "missing.txt"), ref pbxType));
            // "x7" cannot be read as a value, so ReadFile throws DataFileException carrying the
            // message, the file path and the exact line text.
            File.AppendAllText(dsFile, "51 x7" + Environment.NewLine);
            var e = Assert.Throws<DataFileException>(() => dsRead.ReadFile(dsFile, ref pbxType));
            Assert.Equal("Corrupt parameter line", e.Message);
            Assert.Equal(dsFile, e.InputFile);
            Assert.Equal("51 x7", e.InputLine);

            var bo = new BOAdm();
            // The count is set by hand, and each parallel list gets one item per subnet in the
            // same order.
            bo.NbrOfSubnets = 2;
            bo.FirstRpn.Add(0x100); bo.LastRpn.Add(0x10F); bo.SubnetIP.Add("192.168.2.0"); bo.SubnetMask.Add("255.255.255.0"); bo.SubnetName.Add("Branch one"); bo.TimeOffset.Add(-22);
            bo.FirstRpn.Add(0x110); bo.LastRpn.Add(0x2FF); bo.SubnetIP.Add("192.168.3.0"); bo.SubnetMask.Add("255.255.255.0"); bo.SubnetName.Add("B2"); bo.TimeOffset.Add(4);
            string boFile = Path.Combine(dir, "bo_adm.txt");
            Assert.True(bo.SaveFile(boFile));
            var boRead = new BOAdm();
            Assert.True(boRead.ReadFile(boFile));
            Assert.Equal(0, boRead.CompareTo(bo));
            Assert.False(boRead.ReadFile(Path.Combine(dir, "missing.txt")));
            // "1XZ" is not a valid number, so the read fails; CompareTo still giving 0 shows the
            // data from the good lines still equals the original.
            File.AppendAllText(boFile, "1XZ 120 1.2.3.4" + Environment.NewLine);
            Assert.False(boRead.ReadFile(boFile));
            Assert.Equal(0, boRead.CompareTo(bo));
        }

        [Fact]
        public void DapcfgKeepsUnknownDataAndNeedsItsFile()
        {
            // The fresh folder has no dapcfg.txt yet, so ReadFile returns false.
            Assert.False(new Dapcfg(defData).ReadFile(Path.Combine(dir, "dapcfg.txt")));

            string file = Path.Combine(dir, "prebirfp.txt");
            // CONFIGFILE is a key the reader knows, while BOOTMODE, future_key and all of
            // [NEWSECTION] are not.
            File.WriteAllLines(file, new[]
            {
                "; old file", "[DS]", "10.0.0.1 6000-6009", "[DAP]", "239.1.1.1 16000-17001 1 ;",
                "[8252DECT]", "[CONFIG]", "CONFIGFILE=erase", "BOOTMODE=fast", "[XDS]", "conf_id=5", "future_key=1",
                "[NEWSECTION]", "a=1", "b=2"
            });
            var cfg = new Dapcfg(defData);
            Assert.True(cfg.ReadFile(file));
            // Unknown lines are kept as "[SECTION],line"; [8252DECT] has no lines and is kept with
            // nothing after the comma, and each [NEWSECTION] line gets its own entry.
            Assert.Equal(new[] { "[8252DECT],", "[CONFIG],BOOTMODE=fast", "[NEWSECTION],a=1", "[NEWSECTION],b=2" }, cfg.UnknownData);
            // Unknown keys inside the known [XDS] section go to the XDS part's own list, without a
            // section prefix.
            Assert.Equal(new[] { "future_key=1" }, cfg.Xds.UnknownData);
            Assert.True(cfg.Boot.Defined);
            // CONFIGFILE=erase reads as a defined boot part with ConfigFile set to Remote.
            Assert.Equal(BootConfig.BootOptions.Remote, cfg.Boot.ConfigFile);

            string saved = Path.Combine(dir, "dapcfg.txt");
            // With no DS and no DAP list only the configuration is written; equality after reading
            // shows the kept unknown lines were written back.
            Assert.True(cfg.SaveFile(saved, "Sys1", 6, defData, null, null, false));
            var read = new Dapcfg(defData);
            Assert.True(read.ReadFile(saved));
            Assert.Equal(0, read.CompareTo(cfg));

            // RemoveUnknownData takes the stored "[SECTION],line" form and returns true only while
            // that entry exists.
            Assert.True(read.RemoveUnknownData("[NEWSECTION],a=1"));
            Assert.False(read.RemoveUnknownData("[NEWSECTION],a=1"));
            Assert.True(read.Xds.RemoveUnknownData("future_key=1"));
            // Once kept lines are removed the objects differ, so unknown data counts in CompareTo.
            Assert.Equal(1, read.CompareTo(cfg));
        }
    }
}
