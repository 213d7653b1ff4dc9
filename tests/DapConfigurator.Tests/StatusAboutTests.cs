/*
 * Runs the configurator program in its own process through the startup runner and, once it reaches
 * its home window, drives the status page and the About box by reflection, collecting text lines
 * that the test methods assert on. Each fact passes the name of a static In* method to Call; the
 * runner invokes that method inside the program, where Status creates and saves a new system and
 * opens the status page, and Home returns to the home window in a finally block. The static fields
 * main, status, messages and about are shared by the helpers, so Status must run before Text,
 * Output, Take or Page. Message boxes are answered by a hook that records their text. Input boxes
 * are answered from the answers queue by the idle handler in Open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IPDect.CommonLibrary;
using Xunit;
using static DapConfigurator.Tests.Members;

namespace DapConfigurator.Tests
{
    /// <summary>
    /// The status page and the About box of dapconf on a saved system, with the
    /// stand-ins of stubs/bin/setup.sh (services, programs) set up for the program's copy. Each test
    /// starts dapconf through StartupRunner ("call"); at Home the runner hands the main window to one
    /// of the In* methods below, which drive FrmStatus and FrmAbout as FrmMain does and return lines.
    /// </summary>
    public class StatusAboutTests : IDisposable
    {
        /// <summary>
        /// Home window handed in by the runner; Status sets it, and Data, Page, Open and Home read
        /// its fields and its base type.
        /// </summary>
        private static Form main;
        /// <summary>
        /// Stays null until Status has opened the status page, so Home does nothing when setup
        /// failed before that point.
        /// </summary>
        private static Form status;
        /// <summary>
        /// Texts of the message boxes shown since the last Take, filled by the MsgBox hook that
        /// Status installs.
        /// </summary>
        private static List<string> messages;
        /// <summary>
        /// Set by Open's idle handler when the About box appears, so the step passed to Open can
        /// reach its controls.
        /// </summary>
        private static Form about;
        /// <summary>
        /// Replies for input boxes, used in order; when the queue is empty the box is cancelled.
        /// </summary>
        private static readonly Queue<string> answers = new Queue<string>();
        /// <summary>
        /// Owns the program's copy folder (Program) and launches the runner through Run; it is
        /// disposed with this class.
        /// </summary>
        private readonly StartupTests start = new StartupTests();
        private readonly string services;
        private readonly string log;

        /// <summary>
        /// Points the program at a services folder and a programs log inside its copy, puts the
        /// copy's tools/path folder first on PATH, then runs setup.sh on that folder and requires
        /// exit code 0; xUnit builds a new instance for every fact, so each test starts from a
        /// fresh setup.
        /// </summary>
        public StatusAboutTests()
        {
            // The repository root is five directory levels above the test output folder.
            string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            services = Path.Combine(start.Program, "services");
            log = Path.Combine(start.Program, "programs.log");
            Environment.SetEnvironmentVariable("DAPCONF_SERVICES", services);
            Environment.SetEnvironmentVariable("DAPCONF_PROGRAMS_LOG", log);
            // Uses a colon separator, as PATH takes under the sh shell that runs setup.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(start.Program, "tools", "path") + ":" + Environment.GetEnvironmentVariable("PATH"));
            Process setup = Process.Start(new ProcessStartInfo("sh", Path.Combine(repo, "stubs", "bin", "setup.sh") + " " + start.Program) { UseShellExecute = false });
            setup.WaitForExit();
            Assert.Equal(0, setup.ExitCode);
        }

        public void Dispose()
        {
            start.Dispose();
        }

        [Fact]
        public void StatusShowsServicesProgramsAndDaps()
        {
            // Marks DAP-DDS running and removes DAP-PCR, which gives the expected lines: App1
            // running, App2 not installed, App3 not running, App6 not running, then a count of 2
            // DAPs.
            File.WriteAllText(Path.Combine(services, "DAP-DDS"), "Status=Running\n");
            File.Delete(Path.Combine(services, "DAP-PCR"));
            List<string> lines = Call(nameof(InStatus));
            Assert.Equal(new[] { "Service running ()", "Service not installed", "Service not running", "Program not running", "2" }, lines);
        }

        /// <summary>
        /// Runs inside the program: it yields four status texts, then writes two DAP entries to
        /// rpnadm.txt and yields the DAP count once the page shows it.
        /// </summary>
        public static IEnumerable<string> InStatus(Form home)
        {
            try
            {
                Status(home);
                yield return Text("TextBoxApp1");
                yield return Text("TextBoxApp2");
                yield return Text("TextBoxApp3");
                yield return Text("TextBoxApp6");
                File.WriteAllLines(Path.Combine(Data(), "rpnadm.txt"), new[] { "01 00:01:02:03:04:05 127.0.0.1", "02 00:01:02:03:04:06 127.0.0.1" });
                // If the count never reaches 2 within Wait's time, the current text is yielded so
                // the failed assertion shows the actual value.
                yield return Wait(() => Text("TextBoxNbrOfDaps") == "2") ? "2" : Text("TextBoxNbrOfDaps");
            }
            finally
            {
                // Runs also when a step throws or the runner stops the enumeration early, so the
                // program always ends at Home.
                Home();
            }
        }

        /// <summary>Activate-all choices kept, Activate and Deactivate, one application from its row; starting the DAP Manager without an installed DDS is refused.</summary>
        [Fact]
        public void ActivateDeactivateOneApplicationAndChoicesKept()
        {
            // The lines come in this order: the ActivateAll setting, the activation output, the
            // programs log and messages, App5's text, the Reset IIS message, then the deactivation
            // and single-row steps.
            List<string> lines = Call(nameof(InActivate));
            // Saved after CheckBoxActivateApp3 is unchecked and before Activate is clicked.
            Assert.Equal("<ActivateAll>0,1,4,5</ActivateAll>", lines[0]);
            // Lines before this marker belong to activation; the marker and the lines after it
            // belong to deactivation.
            int deactivate = lines.IndexOf("Deactivate System Status");
            List<string> activated = lines.Take(deactivate).ToList();
            Assert.Contains("Starting DAP-DDS service OK", activated);
            Assert.Contains("Starting DAP-PCR service OK", activated);
            Assert.Contains("Starting DHCP server OK", activated);
            Assert.Contains("Starting DAP Controller OK", activated);
            Assert.Contains("System is activated now", activated);
            Assert.DoesNotContain(activated, l => l.StartsWith("MSG:Configuration has been changed!", StringComparison.Ordinal));
            Assert.Contains("dhcpsrv.exe", activated);
            Assert.Contains("iexplore.exe http://localhost/cds/", activated);
            // The last two activation lines are App5's status and the single message from Reset
            // IIS, refused while the DAP Manager's page is open.
            Assert.Equal(new[] { "Program running", "MSG:Please stop the DAP Controller first!" }, activated.Skip(activated.Count - 2));
            // Expected order: the deactivation output, App5 after deactivation, App1 after its
            // start button, the one stop output line, App1 after the stop, then the refused DAP
            // Manager start.
            Assert.Equal(new[] { "Deactivate System Status", "Stopping DAP-DDS service OK", "Stopping DAP-PCR service OK", "Stopping DHCP server OK", "Closing IE OK", "System deactivated",
                "Program not running", "Service running", "Stopping DAP-DDS service OK", "Service not running", "MSG:Please start the DDS service first!" }, lines.Skip(deactivate));
        }

        public static IEnumerable<string> InActivate(Form home)
        {
            try
            {
                Status(home);
                Control<CheckBox>(status, "CheckBoxActivateApp3").Checked = false;
                // Single throws unless settings.xml has exactly one line containing ActivateAll.
                yield return File.ReadAllLines(Path.Combine(Data(), "settings.xml")).Single(l => l.Contains("ActivateAll")).Trim();
                Click(status, "ButtonActivate");
                // The output list, then every line of the programs log, then the recorded
                // messages; Take also empties messages for the steps below.
                foreach (string line in Output().Concat(File.ReadAllLines(Environment.GetEnvironmentVariable("DAPCONF_PROGRAMS_LOG"))).Concat(Take()))
                {
                    yield return line;
                }
                // The DAP Manager's browser shows its page; the IIS tools wait for it to be closed.
                yield return Text("TextBoxApp5");
                Control<ToolStripMenuItem>(status, "ToolStripMenuItemResetIIS").PerformClick();
                // Single fails the test unless Reset IIS shows exactly one message.
                yield return Take().Single();
                // Cleared so that Output below returns only the deactivation lines.
                Control<ListView>(status, "ListViewActions").Items.Clear();
                Click(status, "ButtonDeactivate");
                foreach (string line in Output())
                {
                    yield return line;
                }
                // Waits up to about five seconds for App5 to leave Program running; the result is
                // ignored and the text is checked by the assertion.
                Wait(() => Text("TextBoxApp5") != "Program running");
                yield return Text("TextBoxApp5");
                RowButton("startButtons", "Dds").PerformClick();
                yield return Text("TextBoxApp1");
                // The DDS stop button turns on only once the service runs, so clicking it before
                // then would do nothing.
                Wait(() => RowButton("stopButtons", "Dds").Enabled);
                Control<ListView>(status, "ListViewActions").Items.Clear();
                RowButton("stopButtons", "Dds").PerformClick();
                // Stopping one service must produce exactly one output row.
                yield return Output().Single();
                yield return Text("TextBoxApp1");
                // Without its service file DAP-DDS counts as not installed; Take discards older
                // messages, so only the reply to the Manager start is yielded.
                File.Delete(Path.Combine(Environment.GetEnvironmentVariable("DAPCONF_SERVICES"), "DAP-DDS"));
                Take();
                RowButton("startButtons", "Mngr").PerformClick();
                foreach (string line in Take())
                {
                    yield return line;
                }
            }
            finally
            {
                Home();
            }
        }

        /// <summary>Network alignment through netsh, Network Connections, Reboot all DAPs over UDP, IIS tools, output list, Explorer and DiagMonitor.</summary>
        [Fact]
        public void NetworkRebootIisOutputListAndToolStrip()
        {
            List<string> lines = Call(nameof(InTools));
            // Status(home, false) leaves the system's subnet and gateway different from the PC's,
            // so the change button must become enabled.
            Assert.Equal("CHANGE:True", lines[0]);
            Assert.Contains(lines, l => l.StartsWith("Changing default gateway of this PC from", StringComparison.Ordinal) && l.EndsWith(" OK", StringComparison.Ordinal));
            Assert.DoesNotContain(lines, l => l.StartsWith("MSG:", StringComparison.Ordinal) && l.Contains("network"));
            // Substring(7) drops the SYSTEM: prefix, so after the change the PC line must equal
            // the system line.
            Assert.Contains("PC:" + lines.Single(l => l.StartsWith("SYSTEM:", StringComparison.Ordinal)).Substring(7), lines);
            Assert.Contains(lines, l => l.StartsWith("LOG:netsh interface ip set address name=", StringComparison.Ordinal) && l.Contains(" static "));
            // The 16 lines that follow the first reboot line are checked in order.
            int reboot = lines.IndexOf("Send reboot to RPN-001 (127.0.0.1)");
            // The other two entries follow in this order: 02 is skipped for its invalid address,
            // then 01A is sent. The confirmation message, the two received datagrams and a count
            // of none left come next, then the IIS output rows and messages, the clipboard text,
            // the rows left after Clear, and the two tool-strip results.
            Assert.Equal(new[] { "Skipping RPN-002, no valid IP address (127.0.0.300)", "Send reboot to RPN-01A (127.0.0.1)",
                "MSG:Are you sure you want to reboot all DAPs?\\n\\nAll active calls will be terminated.", "UDP:44-49-43-46-03", "UDP:44-49-43-46-03", "MORE:0",
                "Resetting IIS service OK", "Register asp.net with IIS service OK", "Starting IISADMIN service OK", "Stopping IISADMIN service OK",
                "MSG:IIS server started.", "MSG:IIS server stopped.",
                "CLIP:Resetting IIS service|Register asp.net with IIS service|Starting IISADMIN service|Stopping IISADMIN service|", "LEFT:0", "EXPLORER:True", "DIAG:True" },
                lines.Skip(reboot + 1).Take(16));
            Assert.Contains("LOG:rundll32.exe shell32.dll,Control_RunDLL ncpa.cpl,,3", lines);
            Assert.Contains("LOG:iisreset", lines);
            Assert.Contains("LOG:aspnet_regiis.exe -i", lines);
            Assert.Contains("LOG:DiagMonitor.exe", lines);
            Assert.Contains(lines, l => l.StartsWith("LOG:explorer.exe /", StringComparison.Ordinal) && l.EndsWith("/Systems/Status/", StringComparison.Ordinal));
        }

        public static IEnumerable<string> InTools(Form home)
        {
            try
            {
                // Not aligned, so the network change below has something to do.
                Status(home, false);
                string log = Environment.GetEnvironmentVariable("DAPCONF_PROGRAMS_LOG");
                // Waits up to about five seconds for a programs-log line starting with the given
                // name.
                Func<string, bool> logged = name => Wait(() => File.Exists(log) && File.ReadAllLines(log).Any(l => l.StartsWith(name, StringComparison.Ordinal)));

                // The PC's network settings differ from the system's; this PC refuses the change.
                yield return "CHANGE:" + Wait(() => Control<Button>(status, "ButtonChangeNetwork").Enabled);
                Click(status, "ButtonChangeNetwork");
                Click(status, "ButtonManual");
                foreach (string line in Output().Concat(Take()))
                {
                    yield return line;
                }
                object data = Get(main, "PrjData");
                // The system's DAP controller address, DHCP subnet mask and default gateway, read
                // from the project data after the change.
                yield return "SYSTEM:" + Get(Get(Get(data, "Dapcfg"), "DC"), "IPAddress") + " " + Get(Get(data, "Dhcp"), "SubnetMask") + " " + Get(Get(data, "Dhcp"), "DefaultGateway");
                // The PC's address, subnet mask and gateway as the main window holds them.
                yield return "PC:" + Get(main, "MyIPAddress") + " " + Get(main, "MySubnetMask") + " " + Get(main, "MyDefaultGateway");

                // One reboot message per DAP with an address, at the DAP first port of the system.
                int port = (int)Get(Get(Get(Get(main, "PrjData"), "Dapcfg"), "Dap"), "FirstPort");
                // Bound before Reboot is clicked so that both datagrams are queued for the reads
                // below.
                using (var dap = new System.Net.Sockets.UdpClient(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, port)))
                {
                    File.WriteAllLines(Path.Combine(Data(), "rpnadm.txt"), new[] { "01 00:01:02:03:04:05 127.0.0.1", "1A 00:01:02:03:04:06 127.0.0.1", "02 00:01:02:03:04:07 127.0.0.300" });
                    // Reboot must see all three entries, so the page has to show the count of 3
                    // first.
                    Wait(() => Text("TextBoxNbrOfDaps") == "3");
                    Control<ListView>(status, "ListViewActions").Items.Clear();
                    Click(status, "ButtonReboot");
                    foreach (string line in Output().Concat(Take()))
                    {
                        yield return line;
                    }
                    var from = new System.Net.IPEndPoint(System.Net.IPAddress.Any, 0);
                    // A missing datagram then throws after one second instead of blocking the
                    // program.
                    dap.Client.ReceiveTimeout = 1000;
                    yield return "UDP:" + BitConverter.ToString(dap.Receive(ref from));
                    yield return "UDP:" + BitConverter.ToString(dap.Receive(ref from));
                    // 0 here shows that no datagram was sent for the skipped entry.
                    yield return "MORE:" + dap.Available;
                }

                // IIS tools, then the output list's Copy and Clear.
                Control<ListView>(status, "ListViewActions").Items.Clear();
                // Each IIS item is clicked in this order, and the output rows and messages appear
                // in the same order.
                foreach (string item in new[] { "ToolStripMenuItemResetIIS", "ToolStripMenuItemRegisterASPNET", "ToolStripMenuItemStartIISService", "ToolStripMenuItemStopIISService" })
                {
                    Control<ToolStripMenuItem>(status, item).PerformClick();
                }
                foreach (string line in Output().Concat(Take()))
                {
                    yield return line;
                }
                Control<ToolStripMenuItem>(status, "ToolStripMenuItemCopyToClipBoard").PerformClick();
                // Splitting on NewLine leaves an empty last element after the final newline, which
                // gives the trailing bar in the expected text; lines with the marker text are
                // dropped, as Call drops them from the output.
                yield return "CLIP:" + string.Join("|", Clipboard.GetText().Split(new[] { Environment.NewLine }, StringSplitOptions.None).Where(l => !l.Contains(": stand-in")));
                Control<ToolStripMenuItem>(status, "ToolStripMenuItemClearOutputWindow").PerformClick();
                // Expected to be 0 after Clear Output Window.
                yield return "LEFT:" + Output().Count;

                // Explorer and DiagMonitor as the tool strip starts them.
                yield return "EXPLORER:" + main.GetType().BaseType.GetMethod("StartWindowsExplorer").Invoke(null, null);
                yield return "DIAG:" + main.GetType().BaseType.GetMethod("StartDiagMonitor").Invoke(null, null);
                // The programs may log after these calls return, so the log is read only after
                // waiting for each entry; a missing entry shows up only as a failed assertion.
                logged("DiagMonitor");
                logged("explorer");
                logged("rundll32");
                foreach (string line in File.ReadAllLines(log))
                {
                    yield return "LOG:" + line;
                }
            }
            finally
            {
                Home();
            }
        }

        /// <summary>About versions, release notes, multiple systems, More lock, wrong and right password change, expert mode; the diagnostic archive.</summary>
        [Fact]
        public void AboutVersionsModePasswordsAndArchive()
        {
            List<string> lines = Call(nameof(InAbout));
            Assert.StartsWith("DAP Controller version 1.", lines[0]);
            Assert.Contains(") ", lines[1]);
            Assert.Contains("Build date: ", lines[1]);
            Assert.StartsWith("Copyright © 2004 - " + DateTime.Now.Year, lines[2]);
            Assert.Equal(new[] { "NOTES:True", "MULTI:False", "MORE:False ~aBB+^_O1k_dwu:uBc", "MSG:The password is disabled.", "TYPE:Multiple systems True",
                "PSWD:True True", "MSG:Invalid password!", "MSG:The password is changed.", "MSG:Expert mode activated!",
                "ARCHIVE:True", "ZIP:dapcfg.txt", "ZIP:ds.txt", "ZIP:Events.txt", "ZIP:Regkeys.txt", "ZIP:Versions.txt" }, lines.Skip(3));
        }

        /// <summary>
        /// Collects into a list instead of yielding, because Open's callbacks and its take function
        /// add lines while the About box is open.
        /// </summary>
        public static IEnumerable<string> InAbout(Form home)
        {
            List<string> lines = new List<string>();
            try
            {
                Status(home);
                // Static configuration object on the main window's base type; its fields are read
                // and set directly below.
                object dccfg = main.GetType().BaseType.GetProperty("Dccfg").GetValue(null);
                Action<string> click = button => Control<Button>(about, button).PerformClick();

                // Without login: versions, release notes, multiple systems, the More button lock.
                // With DAP-DDS running the system is active, so the mode change rebuilds the status page.
                File.WriteAllText(Path.Combine(Environment.GetEnvironmentVariable("DAPCONF_SERVICES"), "DAP-DDS"), "Status=Running\n");
                // First opening, without login: three labels, release notes, More, the
                // multiple-systems toggle, and one input box answered with any.
                Open(lines, () =>
                {
                    lines.Add(Control<Label>(about, "LabelDCVersion").Text);
                    lines.Add(Control<Label>(about, "LabelAppVersion").Text);
                    lines.Add(Control<Label>(about, "LabelCopyright").Text);
                    click("ButtonReleaseNotes");
                    click("ButtonMore");
                    lines.Add("MULTI:" + Control<CheckBox>(about, "CheckBoxMultiple").Checked);
                    // Toggled before OK, so the TYPE line read after closing reflects the change.
                    Control<CheckBox>(about, "CheckBoxMultiple").Checked = !Control<CheckBox>(about, "CheckBoxMultiple").Checked;
                    answers.Enqueue("any");
                    click("ButtonPassword");
                    lines.Add("MORE:" + Get(dccfg, "ShowButtonMore") + " " + Get(dccfg, "Password"));
                    click("ButtonOk");
                }, Take);
                // System type from the registry keys and the main window's MultipleSystems after
                // the About box closed.
                lines.Add("TYPE:" + RegKeys.GetSystemType + " " + Get(main, "MultipleSystems"));

                // With login: a wrong current password is refused, the right one changes it.
                Set(dccfg, "UserMustLogin", true);
                // The stored password becomes the encrypted Secret1, so the change below needs
                // Secret1 as the current password.
                Set(dccfg, "Password", IPDect.EncryptionLibrary.EncryptionHandler.EncryptPassword("Secret1"));
                Open(lines, () =>
                {
                    // More is clicked only when the Password button is still disabled.
                    if (!Control<Button>(about, "ButtonPassword").Enabled)
                    {
                        click("ButtonMore");
                    }
                    // A single wrong answer to the first password box gives Invalid password.
                    answers.Enqueue("wrong");
                    click("ButtonPassword");
                    // Current password, new password, confirmation, in the order the boxes are
                    // asked.
                    foreach (string answer in new[] { "Secret1", "Secret2", "Secret2" })
                    {
                        answers.Enqueue(answer);
                    }
                    click("ButtonPassword");
                    // Both the configuration and the user settings must hold the encrypted
                    // Secret2.
                    lines.Add("PSWD:" + Get(dccfg, "Password").Equals(IPDect.EncryptionLibrary.EncryptionHandler.EncryptPassword("Secret2")) + " " + DapConfUserSettings.Password.Equals(Get(dccfg, "Password")));
                    // This mode text is expected to give the Expert mode activated message when OK
                    // is clicked.
                    Control<TextBox>(about, "TextBoxMode").Text = "ExpertMode";
                    click("ButtonOk");
                }, Take);

                // The diagnostic archive as the Archive button makes it, with the diagnostic folders an
                // installed DiagMonitor keeps.
                string diag = Path.Combine(Path.GetTempPath(), "diag");
                Directory.CreateDirectory(Path.Combine(diag, "DAP Controller"));
                Directory.CreateDirectory(Path.Combine(diag, "FWU Manager"));
                // Points DiagDir in the registry at the temporary folder that holds the two
                // diagnostic folders.
                Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Zentevik\Common\Diag@Net").SetValue("DiagDir", diag);
                object data = Get(main, "PrjData");
                string zip = Path.Combine(Path.GetTempPath(), "archive.zip");
                // Built by reflection from the program's assembly with the data folder and the
                // system's DAP package.
                object archive = Activator.CreateInstance(main.GetType().Assembly.GetType("DapConfigurator.Archive"), Data(), Get(Get(Get(data, "Dapcfg"), "Dap"), "DapPackage"));
                lines.Add("ARCHIVE:" + Invoke(archive, "ArchiveFiles", zip, Get(data, "Settings"), Get(Get(data, "Webcfg"), "AlarmEventLogName")));
                using (var entries = new System.IO.Compression.ZipArchive(File.OpenRead(zip)))
                {
                    // Only .txt entries are kept; OrderBy uses the default culture comparer, which
                    // sorts dapcfg before Events regardless of case.
                    lines.AddRange(entries.Entries.Select(e => "ZIP:" + e.Name).Where(n => n.EndsWith(".txt", StringComparison.Ordinal)).OrderBy(n => n));
                }
            }
            finally
            {
                Home();
            }
            return lines;
        }

        #region In dapconf

        /// <summary>New system, General filled in, local DHCP and this PC as DAP controller, Save; then the status page.</summary>
        private static void Status(Form home, bool aligned = true)
        {
            // Stored for the helpers; messages starts empty for each test.
            main = home;
            messages = new List<string>();
            // Records each text and answers OK on OK-only boxes and Yes otherwise, so
            // confirmations such as reboot go ahead.
            MsgBox.Answer = (text, caption, buttons) => { messages.Add(text); return buttons == MessageBoxButtons.OK ? DialogResult.OK : DialogResult.Yes; };
            // Every FormMsgBox is answered No.
            FormMsgBox.Answer = box => FormMsgBox.Buttons.No;
            Click(home, "ButtonNewSystem");
            Form general = Page("frmGeneral", "FrmGeneral_Activated");
            Control<TextBox>(general, "TextBoxSystemName").Text = "Status";
            Control<TextBox>(general, "TextBoxDapPackage").Text = "4910c425.dwl";
            Invoke(general, "ApplyChanges");
            object data = Get(home, "PrjData");
            // Fixed DS value, a local DHCP server, and this PC's address as the DAP controller.
            Set(Get(data, "DS"), "Pari", "0123ABCD");
            Set(Get(data, "Settings"), "LocalDhcpServer", true);
            Set(Get(Get(data, "Dapcfg"), "DC"), "IPAddress", Get(home, "MyIPAddress"));
            // When aligned, the DHCP subnet and gateway copy the PC's; otherwise they keep the new
            // system's values.
            if (aligned)
            {
                Set(Get(data, "Dhcp"), "SubnetMask", Get(home, "MySubnetMask"));
                Set(Get(data, "Dhcp"), "DefaultGateway", Get(home, "MyDefaultGateway"));
            }
            Invoke(general, "EnableOrDisableSomeLeftMenuButtons", false, false);
            Click(general, "ButtonSaveSystem");
            // Calls the Status button's handler directly rather than clicking the button.
            Invoke(home, "ButtonStatus_Click", Control<Button>(home, "ButtonStatus"), EventArgs.Empty);
            status = Page("frmStatus", "FrmStatus_Activated");
            // Drops the messages from setup so that Take returns only the test's own.
            messages.Clear();
        }

        /// <summary>
        /// Opens the About box as the logo does; while it is open, an idle handler runs the step,
        /// answers input boxes from the queue (null: Cancel), takes the first choice of FrmCustom and
        /// notes and closes the release notes.
        /// </summary>
        private static void Open(List<string> lines, Action step, Func<List<string>> take)
        {
            // answered stops a dialog from being handled twice across idle events; done runs the
            // step only once per opening.
            HashSet<Form> answered = new HashSet<Form>();
            bool done = false;
            EventHandler idle = (s, e) =>
            {
                // ToList takes a snapshot, because setting DialogResult closes forms and changes
                // OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !answered.Contains(f)).ToList())
                {
                    switch (form.GetType().Name)
                    {
                        case "FrmInputBox":
                            answered.Add(form);
                            string answer = answers.Count > 0 ? answers.Dequeue() : null;
                            form.GetType().GetProperty("Answer").SetValue(form, answer ?? string.Empty);
                            // A null answer leaves Answer empty and cancels the box; a queued
                            // answer confirms it with OK.
                            form.DialogResult = answer == null ? DialogResult.Cancel : DialogResult.OK;
                            break;
                        case "FrmCustom":
                        case "FrmReleaseNotes":
                            answered.Add(form);
                            if (form.GetType().Name == "FrmReleaseNotes")
                            {
                                lines.Add("NOTES:" + (Control<ListBox>(form, "ListBoxReleaseNotes").Items.Count > 0));
                            }
                            form.DialogResult = DialogResult.OK;
                            break;
                        case "FrmAbout":
                            about = form;
                            if (!done)
                            {
                                done = true;
                                // Calls the Activated handler directly before the step reads the
                                // controls.
                                Invoke(form, "FrmAbout_Activated", form, EventArgs.Empty);
                                step();
                                // Closes the box when the step's own OK did not.
                                if (form.Visible)
                                {
                                    form.Close();
                                }
                            }
                            break;
                    }
                }
            };
            // Attached before the click, because the click returns only after the modal About box
            // has closed.
            Application.Idle += idle;
            try
            {
                // The current left-menu page is the visible form that shares the main window's
                // base type.
                Form page = Application.OpenForms.Cast<Form>().First(f => f.Visible && f.GetType().BaseType == main.GetType().BaseType);
                Invoke(page, "PictureBoxAbout_Click", Get(page, "PictureBoxAbout"), EventArgs.Empty);
            }
            finally
            {
                // Runs even when the step throws, so the handler never outlives this call and the
                // messages are still collected.
                Application.Idle -= idle;
                lines.AddRange(take());
            }
        }

        /// <summary>Back to Home from the status page (the runner ends there), also when a step failed.</summary>
        private static void Home()
        {
            if (status != null)
            {
                // Stand-in programs of this folder left running would hold the runner's output open.
                foreach (Process process in Process.GetProcesses())
                {
                    try
                    {
                        // Any process running from the program's folder is killed; processes whose
                        // module cannot be read throw, and these are skipped.
                        if (process.MainModule.FileName.StartsWith(Application.StartupPath, StringComparison.Ordinal))
                        {
                            process.Kill();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // Falls back to the status page when no visible page shares the main window's base
                // type.
                Form page = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().BaseType == main.GetType().BaseType) ?? status;
                Click(page, "ButtonHome");
            }
        }

        private static string Data()
        {
            return (string)Get(main, "DataDir");
        }

        /// <summary>
        /// Checks the condition up to 50 times, pumping messages and sleeping 100 ms between
        /// checks, then returns a final check; a condition that turns true after 1.2 s passes on
        /// about the 13th check.
        /// </summary>
        private static bool Wait(Func<bool> done)
        {
            for (int i = 0; i < 50 && !done(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            return done();
        }

        private static string Text(string name)
        {
            return Control<Control>(status, name).Text;
        }

        /// <summary>
        /// Joins each row's subitems with a space, so the row Starting DAP-DDS service with OK
        /// reads Starting DAP-DDS service OK.
        /// </summary>
        private static List<string> Output()
        {
            return Control<ListView>(status, "ListViewActions").Items.Cast<ListViewItem>()
                .Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToList();
        }

        /// <summary>
        /// The named field is a dictionary from buttons to application names, searched by value; an
        /// unknown name throws ArgumentException carrying that name.
        /// </summary>
        private static Button RowButton(string field, string app)
        {
            foreach (DictionaryEntry entry in (IDictionary)Get(status, field))
            {
                if (entry.Value.ToString() == app)
                {
                    return (Button)entry.Key;
                }
            }
            throw new ArgumentException(app);
        }

        private static List<string> Take()
        {
            // Prefixes MSG: and turns each newline into a literal backslash-n, as in the expected
            // reboot confirmation.
            List<string> taken = messages.Select(m => "MSG:" + m.Replace("\n", "\\n")).ToList();
            messages.Clear();
            return taken;
        }

        private static Form Page(string field, string activated)
        {
            Form page = (Form)Get(main, field);
            // Calls the page's Activated handler directly so its controls are loaded before use.
            Invoke(page, activated, page, EventArgs.Empty);
            return page;
        }

        private static void Click(Form form, string button)
        {
            Control<Button>(form, button).PerformClick();
            // Lets the messages posted by the click run before the next step.
            Application.DoEvents();
        }

        #endregion In dapconf

        /// <summary>
        /// Runs the runner with call, this assembly's path, this class's full name and the method
        /// name. The output must start with HOME and end with ENDED; two kinds of noise lines are
        /// dropped by their fixed text, and the lines between the two markers are returned.
        /// </summary>
        private List<string> Call(string method)
        {
            string dll = typeof(StatusAboutTests).Assembly.Location;
            List<string> lines = start.Run("call", dll, typeof(StatusAboutTests).FullName, method);
            Assert.Equal("HOME", lines.First());
            Assert.Equal("ENDED", lines.Last());
            lines.RemoveAll(l => l.StartsWith("Can't find custom attr", StringComparison.Ordinal) || l.Contains(": stand-in, nothing done"));
            return lines.Skip(1).Take(lines.Count - 2).ToList();
        }
    }
}
