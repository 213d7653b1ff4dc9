/*
 * Checks the support library's services, log following, user settings and file keeping.
 * ServiceHandler is pointed at a folder of status files through DAPCONF_SERVICES, and Tail follows
 * a log file that does not exist when it starts. DapConfUserSettings is saved, reloaded and
 * recovered from a corrupt file, and FileHandler's .old renames, import priority and temp folders
 * are checked. Each test instance gets its own folder under the temp path, created in the
 * constructor and deleted with all its contents in Dispose, so tests never see each other's files.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Xml;
using IPDect.CommonLibrary;
using Xunit;

// MsgBox.Answer and the user settings are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DapConfigurator.Tests
{
    /// <summary>Services, DHCP log following, user settings and file keeping of the support library.</summary>
    public class CommonLibraryServicesAndFilesTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" form (32 hex digits, no dashes) makes the folder name unique for each
        /// test instance.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "clb-" + Guid.NewGuid().ToString("N"));

        public CommonLibraryServicesAndFilesTests()
        {
            Directory.CreateDirectory(this.folder);
        }

        public void Dispose()
        {
            // The delete is recursive, so it removes whatever the test left in the folder.
            Directory.Delete(this.folder, true);
        }

        [Fact]
        public void ServicesStartStopAndReportStatus()
        {
            string services = Path.Combine(this.folder, "services");
            Directory.CreateDirectory(services);
            // A service exists when a file with its name is in the folder, and the file's text
            // holds its status line.
            File.WriteAllText(Path.Combine(services, "DAP-DDS"), "Status=Stopped\n");
            // The old value is restored in finally, so later tests see the environment unchanged.
            string old = Environment.GetEnvironmentVariable("DAPCONF_SERVICES");
            Environment.SetEnvironmentVariable("DAPCONF_SERVICES", services);
            try
            {
                Assert.True(ServiceHandler.ServicePresent("DAP-DDS"));
                Assert.False(ServiceHandler.ServiceRunning("DAP-DDS"));
                Assert.Equal("Service stopped", ServiceHandler.ServiceStatus("DAP-DDS"));

                Assert.True(ServiceHandler.StartService("DAP-DDS", true));
                // The lowercase name is found too, so service names match regardless of case.
                Assert.True(ServiceHandler.ServiceRunning("dap-dds"));
                Assert.Equal("Service running", ServiceHandler.ServiceStatus("DAP-DDS"));
                // A running service cannot be started again.
                Assert.False(ServiceHandler.StartService("DAP-DDS", false));

                Assert.True(ServiceHandler.StopService("DAP-DDS", false));
                Assert.False(ServiceHandler.ServiceRunning("DAP-DDS"));
                // Stopping a service that is already stopped returns false.
                Assert.False(ServiceHandler.StopService("DAP-DDS", true));

                // With no file for TFTPD, the service is absent and every query and start on it
                // fails.
                Assert.False(ServiceHandler.ServicePresent("TFTPD"));
                Assert.False(ServiceHandler.ServiceRunning("TFTPD"));
                Assert.False(ServiceHandler.StartService("TFTPD", true));
                Assert.Equal("Service not installed", ServiceHandler.ServiceStatus("TFTPD"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("DAPCONF_SERVICES", old);
            }
        }

        [Fact]
        public void TailReportsTextAppendedToAFileThatAppearsLater()
        {
            string log = Path.Combine(this.folder, "dhcptrc.txt");
            // TryTake with a timeout waits for MoreData without polling and fails if nothing
            // arrives.
            var received = new BlockingCollection<string>();
            using (var tail = new Tail(log))
            {
                tail.MoreData += (sender, e) => received.Add(e.Message);
                // Tail is started before the file exists, and the file's first write must still be
                // reported.
                tail.Start();
                File.WriteAllText(log, "line 1\r\n");
                Assert.True(received.TryTake(out string first, 5000));
                // The message carries the written text exactly, line endings included.
                Assert.Equal("line 1\r\n", first);

                File.AppendAllText(log, "line 2\r\nline 3\r\n");
                Assert.True(received.TryTake(out string next, 5000));
                // Two lines written in one append arrive as one message.
                Assert.Equal("line 2\r\nline 3\r\n", next);

                tail.Stop();
                File.AppendAllText(log, "line 4\r\n");
                // After Stop, nothing more arrives within 1.2 seconds, although the file keeps
                // growing.
                Assert.False(received.TryTake(out string _, 1200));
            }
        }

        [Fact]
        public void UserSettingsAreSavedAndReadBack()
        {
            string file = Path.Combine(this.folder, "DapConfSettings.xml");
            // A file that does not exist yet gives the defaults: false, an empty string and zero.
            DapConfUserSettings.SetUserSettingsFilename(file);
            Assert.False(DapConfUserSettings.AutoIPChange);
            Assert.Equal(string.Empty, DapConfUserSettings.Multiband);
            Assert.Equal(0, DapConfUserSettings.WindowLeft);

            DapConfUserSettings.AutoIPChange = true;
            DapConfUserSettings.ExportFolder = "/tmp/export";
            DapConfUserSettings.MacAddress = "00:11:22:33:44:55";
            // The characters <, > and & must survive the XML file unchanged.
            DapConfUserSettings.Password = "~a<b>&c";
            DapConfUserSettings.WindowTop = 120;
            // Save writes the values set through DapConfUserSettings to the named file.
            UserSettings.Save();

            // Pointing at the file again reloads it.
            DapConfUserSettings.SetUserSettingsFilename(file);
            Assert.True(DapConfUserSettings.AutoIPChange);
            Assert.Equal("/tmp/export", DapConfUserSettings.ExportFolder);
            Assert.Equal("00:11:22:33:44:55", DapConfUserSettings.MacAddress);
            Assert.Equal("~a<b>&c", DapConfUserSettings.Password);
            Assert.Equal(120, DapConfUserSettings.WindowTop);
            // A setting that was never set still reads as empty after the reload.
            Assert.Equal(string.Empty, DapConfUserSettings.ImportFolder);

            // A corrupt file is reported once, then the defaults are used and the next change replaces it.
            File.WriteAllText(file, "<Settings><Setting");
            DapConfUserSettings.SetUserSettingsFilename(file);
            // The first read of the broken file throws, and the second read returns the default.
            Assert.ThrowsAny<XmlException>(() => DapConfUserSettings.MacAddress);
            Assert.Equal(string.Empty, DapConfUserSettings.MacAddress);
            // Setting a value rewrites the file without a call to Save, so the reload below reads
            // 7.
            DapConfUserSettings.WindowLeft = 7;
            DapConfUserSettings.SetUserSettingsFilename(file);
            Assert.Equal(7, DapConfUserSettings.WindowLeft);
        }

        [Fact]
        public void FilesAreKeptAsOldAndOrderedForImport()
        {
            string file = Path.Combine(this.folder, "bo_adm.txt");
            File.WriteAllText(file, "first");
            // The first rename moves the file to bo_adm.txt.old.
            Assert.True(FileHandler.RenameCurrentFileToOld(file));
            File.WriteAllText(file, "second");
            // The second rename replaces the existing .old file, which now holds "second".
            Assert.True(FileHandler.RenameCurrentFileToOld(file));
            Assert.False(File.Exists(file));
            Assert.Equal("second", File.ReadAllText(file + ".old"));
            // With no current file left, the call still returns true.
            Assert.True(FileHandler.RenameCurrentFileToOld(file));

            string[] files = { "x/fw.dwl", "x/prebirfp.txt", "x/DAPCFG.TXT", "x/ds.txt" };
            // Sorting by GetFilePriority puts DAPCFG.TXT first and fw.dwl last; the order of the
            // middle two is not checked.
            Array.Sort(files, (a, b) => FileHandler.GetFilePriority(a).CompareTo(FileHandler.GetFilePriority(b)));
            Assert.Equal("x/DAPCFG.TXT", files[0]);
            Assert.Equal("x/fw.dwl", files[3]);

            // The new temp folder exists, is empty and ends in a separator, so file names can be
            // appended to it directly.
            string temp = FileHandler.CreateTempFolder();
            Assert.True(Directory.Exists(temp));
            Assert.Empty(Directory.GetFileSystemEntries(temp));
            Assert.EndsWith(Path.DirectorySeparatorChar.ToString(), temp);
            Directory.Delete(temp);
        }
    }
}
