/*
 * Checks each settings page of dapconf end to end. Each test passes the name of one static In*
 * method to the runner. The In* methods reach private fields, handlers and controls by reflection
 * through Members (Get, Invoke, Control). They share static state: main is the window NewSystem
 * received, messages holds the texts the MsgBox hook answered, and changesAnswer and changesShown
 * carry the reply given to, and the text read from, any FrmChanges dialog. Every In* method starts
 * with NewSystem, which sets that state, and ends with Done, which drains the messages and presses
 * Exit so the run ends. The saved files are then read from the system's folder.
 */
using System;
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
    /// Each settings page of dapconf on a loaded system. Each test starts dapconf through
    /// StartupRunner ("call"); at Home the runner hands the main window to one of the In* methods below,
    /// which drive the pages as FrmMain does and return lines the test checks with the saved files.
    /// </summary>
    public class SettingsPagesTests : IDisposable
    {
        /// <summary>
        /// The main window that NewSystem receives; every helper finds its pages and data through
        /// it.
        /// </summary>
        private static Form main;
        /// <summary>
        /// Texts shown through MsgBox since the last Take; the hook set in NewSystem adds to it and
        /// Take empties it.
        /// </summary>
        private static List<string> messages;
        /// <summary>
        /// The reply each FrmChanges dialog gets, set by Click before every handler it runs.
        /// </summary>
        private static DialogResult changesAnswer = DialogResult.No;
        /// <summary>
        /// The text of the last FrmChanges dialog shown, with newlines escaped; null if none was
        /// shown since it was last reset.
        /// </summary>
        private static string changesShown;
        /// <summary>
        /// Supplies the program folder and the runner; its own cleanup runs in Dispose below.
        /// </summary>
        private readonly StartupTests start = new StartupTests();

        public void Dispose()
        {
            start.Dispose();
        }

        [Fact]
        public void GeneralNameAndPackageReachSavedSystem()
        {
            // The mismatched package is refused while the system is set up, so the package is
            // still empty ("[]"); the good one is then applied and saved.
            List<string> lines = Call(nameof(InGeneral));
            Assert.Equal(new[] { "MSG:Filename does not match with PBX type!", "[]", "MODIFY:True" }, lines);
            Assert.Contains("4910c425.dwl", File.ReadAllText(Saved("dapcfg.txt")));
        }

        public static IEnumerable<string> InGeneral(Form home)
        {
            List<string> lines = NewSystem(home, "4910a425.dwl");
            // Take writes newlines as a backslash and n, so this keeps only the message's first
            // line.
            lines[0] = lines[0].Substring(0, lines[0].IndexOf('\\'));
            // The brackets make the still empty package visible in the line.
            lines.Add("[" + Data("Dapcfg.Dap.DapPackage") + "]");
            // The page is not activated again, so its boxes keep what NewSystem typed.
            Form general = Page("frmGeneral", null);
            Control<TextBox>(general, "TextBoxDapPackage").Text = "4910c425.dwl";
            Apply(general);
            Click("ButtonSaveSystem_Click");
            // The first system saved is counted: Modify, Export and Delete are enabled.
            lines.Add("MODIFY:" + Control<Button>(Get(main, "frmStatus"), "ButtonModify").Enabled);
            return Done(lines);
        }

        [Fact]
        public void CustomerEditReachesCustomerXml()
        {
            // The name is empty when the page opens, Default shows the empty default, and Cancel
            // restores the applied "Acme".
            Assert.Equal(new[] { "", "", "Acme" }, Call(nameof(InCustomer)));
            Assert.Contains("<CustomerName>Acme</CustomerName>", File.ReadAllText(Saved("customer.xml")));
        }

        public static IEnumerable<string> InCustomer(Form home)
        {
            return OnPage(home, "ButtonCustomer_Click", "frmCustomer", "FrmCustomer_Activated", "TextBoxCustomerName", null, "Acme");
        }

        [Fact]
        public void IpSettingsMulticastReachesDapcfg()
        {
            // With a bad entry the lines are: the value at opening, the failed Apply, its message,
            // the value after Cancel, the value after Default and the value after the last Cancel.
            // Take(6) drops any lines that follow.
            Assert.Equal(new[] { "239.1.1.1", "False", @"MSG:Invalid multicast address (10.1.1.1)!\n\nMulticast address must be in the range 224.x.y.z to 239.x.y.z.", "239.1.1.1", "239.1.1.1", "239.2.2.2" }, Call(nameof(InIpSettings)).Take(6));
            // The applied address is written to dapcfg.txt followed by the text shown.
            Assert.Contains("239.2.2.2 6000-12457", File.ReadAllText(Saved("dapcfg.txt")));
        }

        public static IEnumerable<string> InIpSettings(Form home)
        {
            return OnPage(home, "ButtonIpSettings_Click", "frmIpSettings", "FrmIpSettings_Activated", "TextBoxDapIp", "10.1.1.1", "239.2.2.2");
        }

        [Fact]
        public void PbxConferenceIpReachesDapcfg()
        {
            // "12a" is refused as a prefix; "55" is applied after Default and Cancel.
            Assert.Equal(new[] { "", "False", "MSG:Invalid subscription prefix (12a) entered!", "", "", "55" }, Call(nameof(InPbx)));
            // Ticking the sharing box writes hs_sharing=yes directly before the prefix line.
            Assert.Contains("hs_sharing=yes\nhs_prefix=55", File.ReadAllText(Saved("dapcfg.txt")));
        }

        public static IEnumerable<string> InPbx(Form home)
        {
            // The box is ticked in both rounds, so the prefix is entered with sharing on.
            return OnPage(home, "ButtonPbxSettings_Click", "frmPbxSettings", "FrmPbxSettings_Activated", "TextBoxHsPrefix", "12a", "55", (page, good) => Control<CheckBox>(page, "CheckBoxHsEnabled").Checked = true);
        }

        [Fact]
        public void DectPariReachesDs()
        {
            // "12G4" fails the check for eight hexadecimal digits.
            Assert.Equal(new[] { "", "False", "MSG:PARI must have 8 hexadecimal digits!", "", "1234ABCD", "1234ABCD" }, Call(nameof(InDect)));
            Assert.Contains("1234ABCD", File.ReadAllText(Saved("ds.txt")));
        }

        public static IEnumerable<string> InDect(Form home)
        {
            return OnPage(home, "ButtonDectSettings_Click", "frmDectSettings", "FrmDectSettings_Activated", "TextBoxPari", "12G4", "1234ABCD");
        }

        [Fact]
        public void DectCloseKeepsTheChangesWhenAnsweredYes()
        {
            Assert.Equal(new[] { @"MSG:The configuration has been changed.\n\nDo you want to apply the changes?", "1234ABCD" }, Call(nameof(InDectClose)));
        }

        /// <summary>
        /// On the DECT page a letter in the RTP threshold box (no key filter) is not taken, and closing the
        /// page with an unapplied PARI, answered Yes, keeps it.
        /// </summary>
        public static IEnumerable<string> InDectClose(Form home)
        {
            // The system is not saved, so closing the page asks about the unapplied PARI instead
            // of applying it at once.
            List<string> lines = NewSystem(home, save: false);
            Click("ButtonDectSettings_Click");
            Form page = Page("frmDectSettings", "FrmDectSettings_Activated");
            TextBox rtp = Control<TextBox>(page, "TextBoxRtpThreshold");
            string value = rtp.Text;
            // The letter is written and then replaced by the old value; the expected lines contain
            // no message for it.
            rtp.Text = "x";
            rtp.Text = value;
            Control<TextBox>(page, "TextBoxPari").Text = "1234ABCD";
            // The page is closed as a user close; the MsgBox hook answers its question Yes.
            Invoke(page, "FrmDectSettings_FormClosing", page, new FormClosingEventArgs(CloseReason.UserClosing, false));
            lines.AddRange(Take());
            // The PARI in the loaded system's DS data shows that Yes applied it.
            lines.Add((string)Data("DS.Pari"));
            return Done(lines);
        }

        [Fact]
        public void SystemConfigurationTtlReachesDapcfg()
        {
            // A TTL of 0 is below 1 and is refused.
            Assert.Equal(new[] { "1", "False", "MSG:TTL must be a value from 1 to 32!", "1", "1", "5" }, Call(nameof(InSystemConfiguration)));
            // The TTL follows the range text in dapcfg.txt.
            Assert.Contains("6000-12457 5", File.ReadAllText(Saved("dapcfg.txt")));
        }

        public static IEnumerable<string> InSystemConfiguration(Form home)
        {
            return OnPage(home, "ButtonSystemConfiguration_Click", "frmSystemConfiguration", "FrmSystemConfiguration_Activated", "TextBoxTtl", "0", "5", (page, good) =>
            {
                // Both TTL entries are made with the third system configuration choice and this
                // aggregation mask.
                Control<ComboBox>(page, "ComboBoxSystemConfig").SelectedIndex = 2;
                Control<TextBox>(page, "TextBoxAggSubnetMask").Text = "255.255.0.0";
            });
        }

        [Fact]
        public void NetworkVlanIdReachesDapcfg()
        {
            // With L2 QoS ticked, an empty VLAN ID is refused.
            Assert.Equal(new[] { "0", "False", "MSG:Please enter the VLan ID!", "0", "0", "12" }, Call(nameof(InNetwork)));
            Assert.Contains("VLANID=12", File.ReadAllText(Saved("dapcfg.txt")));
        }

        public static IEnumerable<string> InNetwork(Form home)
        {
            return OnPage(home, "ButtonNetworkSettings_Click", "frmNetworkSettings", "FrmNetworkSettings_Activated", "TextBoxVlanId", "", "12", (page, good) => Control<CheckBox>(page, "CheckBoxL2Qos").Checked = true);
        }

        [Fact]
        public void SipRealmUserReachesDapcfg()
        {
            // The name is "bob" in both rounds; the first round fails because the time zone is
            // unset. The empty-realm refusal comes last because OnPage collects it only in Done.
            Assert.Equal(new[] { "", "False", "MSG:Please select the local time zone!", "", "", "bob", "MSG:Only one empty realm is allowed!" }, Call(nameof(InSip)));
            Assert.Contains("bob", File.ReadAllText(Saved("dapcfg.txt")));
        }

        public static IEnumerable<string> InSip(Form home)
        {
            return OnPage(home, "ButtonSipSettings_Click", "frmSipSettings", "FrmSipSettings_Activated", "TextBoxUser1", "bob", "bob", (page, good) =>
            {
                // In the bad round both time zone boxes have no selection; in the good round both
                // are set.
                Control<ComboBox>(page, "ComboBoxTzHrs").SelectedIndex = good ? 1 : -1;
                Control<ComboBox>(page, "ComboBoxTzMin").SelectedIndex = good ? 0 : -1;
                if (good)
                {
                    // The fifth user with an empty realm is a second empty realm beside the first user's.
                    Control<TextBox>(page, "TextBoxUser1").Text = "bob";
                    Control<TextBox>(page, "TextBoxPswd1").Text = "pw";
                    Control<TextBox>(page, "TextBoxUser5").Text = "eve";
                    Control<TextBox>(page, "TextBoxPswd5").Text = "pw";
                    // This Apply is refused with the empty-realm message and does not stop the
                    // test.
                    Apply(page);
                    // User 5 is cleared, so the later Apply sees only user 1.
                    Control<TextBox>(page, "TextBoxUser5").Text = string.Empty;
                    Control<TextBox>(page, "TextBoxPswd5").Text = string.Empty;
                }
                // User 1 gets a realm, so no empty realm is left for the final Apply.
                Control<TextBox>(page, "TextBoxRealm1").Text = "r1";
                Control<TextBox>(page, "TextBoxPswd1").Text = "pw";
            });
        }

        [Fact]
        public void PerformanceEpmReachesWebConfig()
        {
            // An EPM of 5 is below 15 and is refused.
            Assert.Equal(new[] { "15", "False", "MSG:EPM must be a value from 15 to 1440!", "15", "15", "30" }, Call(nameof(InPerformance)));
            Assert.Contains("<add key=\"PcrEpmInterval\" value=\"30\" />", File.ReadAllText(Saved("web.config")));
        }

        public static IEnumerable<string> InPerformance(Form home)
        {
            return OnPage(home, "ButtonPerformanceEmailSettings_Click", "frmPerformance", "FrmPerformance_Activated", "TextBoxEPM", "5", "30");
        }

        [Fact]
        public void TestMailReachesLocalSmtpServerAndBadRecipientIsRefused()
        {
            // Python's smtpd DebuggingServer prints each mail it receives to standard output; -u
            // makes that output unbuffered.
            ProcessStartInfo info = new ProcessStartInfo("python3", "-u -m smtpd -n -c DebuggingServer 127.0.0.1:25")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process smtp = Process.Start(info))
            {
                try
                {
                    // Tries up to 50 times, 100 ms apart (about 5 seconds), until port 25 accepts
                    // a connection.
                    for (int i = 0; i < 50 && !Listening(); i++)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    Assert.Equal(new[] { "MSG:Invalid email address (admin.example.com)!", "MSG:Test email sent." }, Call(nameof(InTestMail)));
                }
                finally
                {
                    // The server is killed first and its output is read to the end afterwards.
                    smtp.Kill();
                }
                string received = smtp.StandardOutput.ReadToEnd();
                // Both the test text and the good recipient must appear in the server's output.
                Assert.Contains("If you received this email then the test was successful!", received);
                Assert.Contains("admin@example.com", received);
            }
        }

        public static IEnumerable<string> InTestMail(Form home)
        {
            List<string> lines = NewSystem(home);
            Click("ButtonPerformanceEmailSettings_Click");
            Form page = Page("frmPerformance", "FrmPerformance_Activated");
            Control<TextBox>(page, "TextBoxFrom").Text = "dapconf@example.com";
            // An address without '@' is refused before anything is sent.
            Control<TextBox>(page, "TextBoxSendTo").Text = "admin.example.com";
            Click("ButtonTestEmail_Click");
            Control<TextBox>(page, "TextBoxSendTo").Text = "admin@example.com";
            Click("ButtonTestEmail_Click");
            // Runs the program until two messages have been shown (the refusal and the sent
            // notice) or 10 seconds pass.
            Wait(2);
            return Done(lines);
        }

        [Fact]
        public void PingOfThisMachineAnswers()
        {
            List<string> lines = Call(nameof(InPing));
            Assert.Single(lines);
            // Only the start of the message is fixed; the round-trip time that follows varies.
            Assert.StartsWith(@"MSG:Ping status: Success\n\nAddress: 127.0.0.1\nRoundTrip time: ", lines[0]);
        }

        public static IEnumerable<string> InPing(Form home)
        {
            List<string> lines = NewSystem(home);
            // SendPing on the main window is called directly with the loopback address.
            Invoke(home, "SendPing", "127.0.0.1");
            // Waits for the one status message.
            Wait(1);
            return Done(lines);
        }

        [Fact]
        public void PcLessNetworkPoolReachesSystem()
        {
            List<string> lines = Call(nameof(InPcLessNetwork));
            // Skip(1) drops the pool text shown at opening. The reversed range is refused, and the
            // ordered one is applied and stored in Dhcp.IPAddressPool.
            Assert.Equal(new[] { "False", "MSG:Invalid DAP IP address pool (10.0.0.20-10)!", "True", "10.0.0.10-20" }, lines.Skip(1));
            // The opening text differs from the pool entered, so the stored value comes from the
            // edit.
            Assert.NotEqual("10.0.0.10-20", lines[0]);
        }

        /// <summary>
        /// A PC-less system (General: the "DAP Lite" SIP server) opens FrmNwkPCLessSettings from the
        /// Network button. Not saved: the save of a PC-less system with no DAP stops in FrmStatus.HandleSystemMode.
        /// </summary>
        public static IEnumerable<string> InPcLessNetwork(Form home)
        {
            // The PBX choice containing "DAP Lite" is selected and the system is not saved.
            NewSystem(home, "4910b425.dwl", "DAP Lite", false);
            Click("ButtonNetworkSettings_Click");
            Form page = Page("frmNwkPCLessSettings", "FrmNwkPCLessSettings_Activated");
            TextBox pool = Control<TextBox>(page, "TextBoxIpPool");
            List<string> lines = new List<string> { pool.Text };
            pool.Text = "10.0.0.20-10";
            lines.Add(Apply(page).ToString());
            lines.AddRange(Take());
            pool.Text = "10.0.0.10-20";
            lines.Add(Apply(page).ToString());
            lines.Add((string)Data("Dhcp.IPAddressPool"));
            return Done(lines);
        }

        [Fact]
        public void MoreDhcpReservationReachesDhcpsrvIni()
        {
            // The local DHCP server can be chosen only when its program is there (dapconf.exe.config: FileDhcpExe).
            Directory.CreateDirectory(Path.Combine(start.Program, "tools"));
            // An empty file is enough for the program file to count as present.
            File.WriteAllText(Path.Combine(start.Program, "tools", "dhcpsrv.exe"), string.Empty);
            // The row as the list shows it, with trailing spaces trimmed by Rows.
            string row = "1 00-11-22-AA-BB-CC     10.0.0.50";
            // The dialog opens with 0 reservations. The ':' MAC is stored as 00-11-22-AA-BB-CC,
            // and Close asks the changes question. After Apply and Save, the reopened dialog shows
            // the same row.
            Assert.Equal(new[] { "0", "MSG:Invalid MAC address (00-11-2Z-33-44-55) entered!", "MSG:Invalid IP address (10.0.0.300) entered!", row, @"MSG:The configuration has been changed.\n\nDo you want to apply the changes?", "True", row }, Call(nameof(InMoreDhcp)));
            Assert.Contains("[00-11-22-AA-BB-CC]\r\nIPADDR=10.0.0.50", File.ReadAllText(Saved("dhcpsrv.ini")));
        }

        /// <summary>
        /// Network page (local DHCP server) -> More: a reservation with a ':' MAC is added, a bad MAC and
        /// a bad IP for it are refused, Close applies (Yes); the page is applied and saved, and, the page opened
        /// again from the saved system, More shows the reservation.
        /// </summary>
        public static IEnumerable<string> InMoreDhcp(Form home)
        {
            List<string> lines = NewSystem(home);
            Click("ButtonNetworkSettings_Click");
            Form page = Page("frmNetworkSettings", "FrmNetworkSettings_Activated");
            // Selects the local DHCP server, which the More dialog works with.
            Control<CheckBox>(page, "CheckBoxDhcp").Checked = true;
            MoreDhcp(page, dlg =>
            {
                lines.Add(Control<TextBox>(dlg, "TextBoxMacCount").Text);
                // The entries, in order: a bad MAC, a good lowercase MAC with ':' separators, and
                // the stored MAC with an out-of-range address.
                foreach (string[] entry in new[] { new[] { "00:11:2z:33:44:55", "10.0.0.50" }, new[] { "00:11:22:aa:bb:cc", "10.0.0.50" }, new[] { "00-11-22-AA-BB-CC", "10.0.0.300" } })
                {
                    Control<TextBox>(dlg, "TextBoxMac").Text = entry[0];
                    Control<TextBox>(dlg, "TextBoxIp").Text = entry[1];
                    Invoke(dlg, "ButtonAdd_Click", dlg, EventArgs.Empty);
                }
                // The two refusals are collected before the rows are read.
                lines.AddRange(Take());
                lines.Add(Rows(dlg));
            });
            // The changes question raised by the dialog's Close, answered Yes by the MsgBox hook.
            lines.AddRange(Take());
            Control<TextBox>(page, "TextBoxTftpIp").Text = "127.0.0.1";
            lines.Add(Apply(page).ToString());
            Click("ButtonSaveSystem_Click");
            Click("ButtonNetworkSettings_Click");
            // The page is opened again from the saved system, and its dialog must still show the
            // row.
            MoreDhcp(Page("frmNetworkSettings", "FrmNetworkSettings_Activated"), dlg => lines.Add(Rows(dlg)));
            return Done(lines);
        }

        [Fact]
        public void LeavingPageWithChangesAsksNoRestoresYesApplies()
        {
            List<string> lines = Call(nameof(InLeaveWithChanges));
            // Only the part after each line's last escaped newline is compared. "NETWORK:" with
            // nothing after it means no FrmChanges dialog appeared.
            Assert.Equal(new[] { "NETWORK:", "Customer         : N=Acme O=", "", "", "Customer         : N=Beta O=", "Beta", "Beta" }, lines.Select(l => l.Split(new[] { "\\n" }, StringSplitOptions.None).Last()));
        }

        /// <summary>
        /// On a new system (not saved: after a Save the code applies without asking), the unedited Network
        /// page asks nothing; an unapplied edit on the Customer page, then the IP settings page: answered No
        /// (restored), then Yes (applied).
        /// </summary>
        public static IEnumerable<string> InLeaveWithChanges(Form home)
        {
            List<string> lines = NewSystem(home, save: false);
            Click("ButtonNetworkSettings_Click");
            Page("frmNetworkSettings", "FrmNetworkSettings_Activated");
            // Reset here, so only a dialog raised by the next click is seen.
            changesShown = null;
            Click("ButtonIpSettings_Click");
            Page("frmIpSettings", "FrmIpSettings_Activated");
            lines.Add("NETWORK:" + changesShown);
            foreach (string name in new[] { "Acme", "Beta" })
            {
                Click("ButtonCustomer_Click");
                TextBox text = Control<TextBox>(Page("frmCustomer", "FrmCustomer_Activated"), "TextBoxCustomerName");
                text.Text = name;
                changesShown = null;
                // Acme is answered No and Beta Yes.
                Click("ButtonIpSettings_Click", name == "Acme" ? DialogResult.No : DialogResult.Yes);
                Page("frmIpSettings", "FrmIpSettings_Activated");
                // Messages from opening the page are dropped.
                Take();
                lines.Add(changesShown);
                lines.Add(text.Text);
                // For Acme (No) both the box and the stored name are empty again; for Beta (Yes)
                // both hold "Beta".
                lines.Add((string)Data("Customer.CustomerName"));
            }
            return Done(lines);
        }

        #region In dapconf

        /// <summary>New -> General page filled in -> Apply -> Save: the loaded system every test starts from.</summary>
        private static List<string> NewSystem(Form home, string package = "4910c425.dwl", string pbx = null, bool save = true)
        {
            // Set first, because every other helper finds the pages through it.
            main = home;
            // On each idle pass this finds a visible FrmChanges dialog, records its Changes text
            // with newlines escaped, and closes it by setting DialogResult to changesAnswer.
            Application.Idle += (s, e) => Application.OpenForms.OfType<Form>().Where(f => f.GetType().Name == "FrmChanges" && f.Visible).ToList().ForEach(f =>
            {
                changesShown = ((string)Get(f, "Changes")).Replace("\n", "\\n");
                f.DialogResult = changesAnswer;
            });
            messages = new List<string>();
            // Boxes with only OK are answered OK and every other box Yes; each text is recorded.
            MsgBox.Answer = (text, caption, buttons) => { messages.Add(text); return buttons == MessageBoxButtons.OK ? DialogResult.OK : DialogResult.Yes; };
            // FormMsgBox boxes are answered with their right-hand button.
            FormMsgBox.Answer = box => FormMsgBox.Buttons.Right;
            Click("ButtonNewSystem_Click");
            Form general = Page("frmGeneral", "FrmGeneral_Activated");
            if (pbx != null)
            {
                ComboBox pbxType = Control<ComboBox>(general, "ComboBoxPbxType");
                // Selects the first PBX item whose text contains the given name; if none matches,
                // FindIndex gives -1 and nothing is selected.
                pbxType.SelectedIndex = pbxType.Items.Cast<object>().ToList().FindIndex(i => i.ToString().Contains(pbx));
            }
            Control<TextBox>(general, "TextBoxSystemName").Text = "Pages";
            Control<TextBox>(general, "TextBoxDapPackage").Text = package;
            // Saves only if the General page was accepted and saving is wanted; a refused page
            // leaves the system unsaved.
            if (Apply(general) && save)
            {
                Click("ButtonSaveSystem_Click");
            }
            // Returns the messages shown during set-up, such as the package mismatch.
            return Take();
        }

        /// <summary>
        /// On the loaded system: opens a page by its top button, shows a text box's value, tries a
        /// wrong entry (if given) and Cancel, applies the good one, Default, Cancel again, and saves.
        /// </summary>
        private static List<string> OnPage(Form home, string button, string field, string activated, string box, string bad, string good, Action<Form, bool> prepare = null)
        {
            List<string> lines = NewSystem(home);
            Click(button);
            Form page = Page(field, activated);
            TextBox text = Control<TextBox>(page, box);
            lines.Add(text.Text);
            // Drops the messages from opening the page, so the lines start clean.
            Take();
            if (bad != null)
            {
                // Runs with false before the bad entry, so a page's extra fields can differ
                // between the rounds.
                prepare?.Invoke(page, false);
                text.Text = bad;
                lines.Add(Apply(page).ToString());
                lines.AddRange(Take());
                // Cancel after the refusal; the next line records the value it restores.
                Click("ButtonCancel_Click");
                lines.Add(text.Text);
            }
            prepare?.Invoke(page, true);
            text.Text = good;
            Apply(page);
            // Click answers Default's changes question Yes, so the line shows the default value.
            Click("ButtonDefault_Click");
            lines.Add(text.Text);
            Click("ButtonCancel_Click");
            lines.Add(text.Text);
            // Saves to the folder that Saved reads from.
            Click("ButtonSaveSystem_Click");
            return Done(lines);
        }

        /// <summary>
        /// Opens the Network page's More DHCP dialog (modal) and, once it shows, runs the action on it and
        /// leaves by its Close button; a fault closes the dialog at once and is thrown here.
        /// </summary>
        private static void MoreDhcp(Form page, Action<Form> action)
        {
            // The action runs from the Idle event while the modal dialog is up, so a fault is kept
            // and thrown after ButtonMoreDhcp_Click returns.
            Exception fault = null;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                Form dlg = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.GetType().Name == "FrmMoreDhcp" && f.Visible);
                if (dlg != null)
                {
                    // The handler removes itself when it first sees the dialog, so the action runs
                    // once.
                    Application.Idle -= idle;
                    try
                    {
                        Invoke(dlg, "FrmMoreDhcp_Activated", dlg, EventArgs.Empty);
                        action(dlg);
                        Invoke(dlg, "ButtonClose_Click", dlg, EventArgs.Empty);
                    }
                    catch (Exception ex)
                    {
                        fault = ex;
                    }
                    // Not asked again (FrmMoreDhcp.ignoreChanges), so a failed check cannot keep it open.
                    dlg.GetType().GetField("ignoreChanges", Any).SetValue(dlg, true);
                    // Setting DialogResult ends the modal dialog whether the action succeeded or
                    // not.
                    dlg.DialogResult = DialogResult.Cancel;
                }
            };
            Application.Idle += idle;
            Invoke(page, "ButtonMoreDhcp_Click", page, EventArgs.Empty);
            if (fault != null)
            {
                throw fault;
            }
        }

        /// <summary>The More DHCP dialog's reservation count and list rows.</summary>
        private static string Rows(Form dlg)
        {
            return Control<TextBox>(dlg, "TextBoxMacCount").Text + " " + string.Join("|", Control<ListBox>(dlg, "ListBoxMac").Items.Cast<object>().Select(i => i.ToString().TrimEnd()));
        }

        /// <summary>Lets the program run until the given number of messages have been shown, for at most 10 seconds.</summary>
        private static void Wait(int count)
        {
            // Limits the wait to 10 seconds from now.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (messages.Count < count && DateTime.Now < end)
            {
                // DoEvents lets the program's pending work and message boxes run while waiting.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>A value of the loaded system (FrmMain.PrjData), by its path of members.</summary>
        private static object Data(string path)
        {
            // Starts from PrjData and applies Get for each name, so "DS.Pari" reads
            // Get(Get(PrjData, "DS"), "Pari").
            return path.Split('.').Aggregate(Get(main, "PrjData"), Get);
        }

        /// <summary>Adds the messages shown since the last call and leaves the program by the Exit button of the page shown.</summary>
        private static List<string> Done(List<string> lines)
        {
            lines.AddRange(Take());
            // Falls back to the main window when no page is shown.
            Form form = (Form)Get(main, "currentForm") ?? main;
            Invoke(form, "ButtonExit_Click", form, EventArgs.Empty);
            return lines;
        }

        private static List<string> Take()
        {
            // Prefixes each message with "MSG:" and escapes its newlines, so each message fits on
            // one output line.
            List<string> taken = messages.Select(m => "MSG:" + m.Replace("\n", "\\n")).ToList();
            messages.Clear();
            return taken;
        }

        private static Form Page(string field, string activated)
        {
            // Reads the page from the main window's field of that name.
            Form page = (Form)Get(main, field);
            if (activated != null)
            {
                Invoke(page, activated, page, EventArgs.Empty);
            }
            return page;
        }

        private static bool Apply(Form page)
        {
            // ApplyChanges returns whether the page accepted its values.
            return (bool)Invoke(page, "ApplyChanges");
        }

        /// <summary>Runs a button's Click handler of the page shown, as a click on it does.</summary>
        private static void Click(string handler, DialogResult answer = DialogResult.None)
        {
            Form form = (Form)Get(main, "currentForm") ?? main;
            // Cancel and Default get Yes and every other handler No, unless an answer is given.
            changesAnswer = answer != DialogResult.None ? answer : (handler == "ButtonCancel_Click" || handler == "ButtonDefault_Click") ? DialogResult.Yes : DialogResult.No;
            Invoke(form, handler, form, EventArgs.Empty);
            // DoEvents lets Idle handlers run, such as the one that closes FrmChanges.
            Application.DoEvents();
        }

        #endregion In dapconf

        private static bool Listening()
        {
            try
            {
                // A connection that succeeds means the server is listening.
                using (new System.Net.Sockets.TcpClient("127.0.0.1", 25))
                {
                    return true;
                }
            }
            catch (System.Net.Sockets.SocketException)
            {
                return false;
            }
        }

        private string Saved(string file)
        {
            // The folder is named after the system name "Pages" typed in NewSystem.
            return Path.Combine(start.Program, "Systems", "Pages", file);
        }

        private List<string> Call(string method)
        {
            string dll = typeof(SettingsPagesTests).Assembly.Location;
            // Runs dapconf with "call" and this assembly's path, type name and method name, and
            // collects its output lines.
            List<string> lines = start.Run("call", dll, typeof(SettingsPagesTests).FullName, method);
            // The output must start with HOME and end with ENDED; the lines in between are the
            // method's own.
            Assert.Equal("HOME", lines.First());
            Assert.Equal("ENDED", lines.Last());
            // Mono's warning on the shadow copy of this assembly is left out.
            return lines.Skip(1).Take(lines.Count - 2).Where(l => !l.StartsWith("Can't find custom attr")).ToList();
        }
    }
}
