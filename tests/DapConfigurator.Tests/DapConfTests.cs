using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Caltetix.IPDect.DapController.DapConfigurator.Code;
using Xunit;

namespace DapConfigurator.Tests
{
    /// <summary>
    /// Application.Exit closes every form of the process's domain, so these tests run alone.
    /// </summary>
    [CollectionDefinition("DapConf", DisableParallelization = true)]
    public class DapConfCollection
    {
    }

    /// <summary>
    /// DapConf (the other program) started through Program.Main on copies of the sample files, each
    /// run in its own AppDomain whose config file is DapConf.exe.config, as when DapConf.exe runs.
    /// Dialogs are answered by a timer that hands each newly shown form to a handler below.
    /// </summary>
    [Collection("DapConf")]
    public class DapConfTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dapconf-" + Guid.NewGuid().ToString("N"));
        private readonly string xml;
        private readonly string dapcfg;
        private readonly string original;

        public DapConfTests()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "DapConfigurator.sln")))
            {
                root = Path.GetDirectoryName(root);
            }

            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(Path.Combine(root, "src/Caltetix/IPDect/DapController/DapConfiguratorOxo/Sample")))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }

            // The sample names its files relative to the working folder; the copies are named absolutely.
            xml = Path.Combine(dir, "DapConf.xml");
            dapcfg = Path.Combine(dir, "dapcfg.txt");
            File.WriteAllText(xml, File.ReadAllText(xml).Replace("<file>", "<file>" + dir + "/"));
            original = File.ReadAllText(dapcfg);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void StartShowsTheRpnsWithTheirMacsAndTheSipOptions()
        {
            List<string> log = Run("ReadWindow", "-xml=" + xml);

            Assert.Contains("00 00:11:22:33:44:55", log);
            Assert.Contains("01 00:11:22:33:44:66", log);
            Assert.Contains("02 ", log);
            Assert.Contains("[x] session_timer = 1800", log);
            Assert.Contains("[ ] dtmf_mode = rfc2833", log);
            Assert.Contains("[ ] redirect = no", log);
            // SipForm loads behind the network page, so its checked items open no editor.
            Assert.DoesNotContain(log, l => l.StartsWith("EditForm"));
            Assert.Equal(original, File.ReadAllText(dapcfg));
        }

        [Fact]
        public void PairedMacAndSipOptionAreSavedWithTheXmlValues()
        {
            List<string> log = Run("PairMacCheckOptionAndSave", "-xml=" + xml);

            Assert.Contains("error=", log);
            Assert.Contains("EditForm|SIP|", log);
            string text = File.ReadAllText(dapcfg);
            Assert.Contains("002 00:11:22:33:44:77", text);
            Assert.Contains("000 00:11:22:33:44:55", text);
            Assert.Contains("\ndtmf_mode=inband", text);
            Assert.Contains("\nsession_timer=1800", text);
            Assert.DoesNotContain("redirect=", text);
            // country DE, the SIP and web credentials of DapConf.xml; the passwords are stored encrypted
            Assert.Contains("\n10 4\n11 4\n", text.Replace("\r", string.Empty));
            Assert.Contains("\nrealm1=example.org", text);
            Assert.Contains("\nuser1=alice", text);
            Assert.Contains("\nweb_usr=admin", text);
            Assert.Matches("\npwd1=~.+", text);
            Assert.DoesNotContain("s3cret", text);
            Assert.Matches("\nweb_pwd=~.+", text);
            Assert.Contains("dap_app_v1.bin", text);
            Assert.DoesNotContain("old.bin", text);
        }

        [Fact]
        public void NoGuiSavesWithoutShowingAnything()
        {
            List<string> log = Run("ReadWindow", "-xml=" + xml, "-nogui");

            Assert.Empty(log);
            string text = File.ReadAllText(dapcfg);
            Assert.Contains("\nuser1=alice", text);
            Assert.Contains("001 00:11:22:33:44:66", text);

            // With a PARI of ten hex digits the passwords saved are read on the next start.
            File.WriteAllText(dapcfg, original.Replace("1234ABCD", "12345ABCDE"));
            Run("ReadWindow", "-xml=" + xml, "-nogui");
            Assert.Contains("00 00:11:22:33:44:55", Run("ReadWindow", "-xml=" + xml));
        }

        [Fact]
        public void StartErrorsAreReported()
        {
            Assert.Contains("MessageBox|Startup Error|No command line argument was provided. This program will terminate.", Run("CloseBox"));

            string missing = Path.Combine(dir, "missing.xml");
            Assert.Contains("MessageBox|Startup Error|The provided path \"" + missing + "\" is invalid. This program will terminate.", Run("CloseBox", "-xml=" + missing));

            // A dapcfg.txt that DapConf.xml names but that does not exist ends the start with a message.
            File.Delete(dapcfg);
            Assert.Contains(Run("CloseBox", "-xml=" + xml), l => l.StartsWith("MessageBox|Error|The application could not read: \"" + dapcfg + "\""));
        }

        [Fact]
        public void InvalidMacIsMarkedAndSavingRefused()
        {
            List<string> log = Run("TypeInvalidMacAndSave", "-xml=" + xml);

            Assert.Contains("error=Invalid MAC address", log);
            Assert.Contains("MessageBox|Error|Invalid MAC address", log);
            Assert.Equal(original, File.ReadAllText(dapcfg));
        }

        [Fact]
        public void PasswordWithInvalidCharacterEndsTheProgram()
        {
            File.WriteAllText(xml, File.ReadAllText(xml).Replace("<pwd>admin1</pwd>", "<pwd>ad min</pwd>"));

            List<string> log = Run("CloseBox", "-xml=" + xml, "-nogui");

            Assert.Contains("MessageBox|Error|Invalid characters in password:\nXML section: DAPCONF/webauth/pwd\nCharacter:  \nThis program will terminate.", log);
            Assert.Equal(original, File.ReadAllText(dapcfg));
        }

        #region Handlers, run in the program's domain

        private static void CloseBox(Form form)
        {
            form.Close();
        }

        private static void ReadWindow(Form form)
        {
            if (form.Name != "MainForm")
            {
                return;
            }

            DataGridView grid = Find<DataGridView>(form, "DataGridView");
            foreach (DataGridViewRow row in grid.Rows)
            {
                Runner.Log.Add(row.Cells[0].Value + " " + row.Cells[1].Value);
            }

            CheckedListBox list = Find<CheckedListBox>(form, "SipItemsListBox");
            for (int i = 0; i < list.Items.Count; i++)
            {
                Runner.Log.Add((list.GetItemChecked(i) ? "[x] " : "[ ] ") + list.Items[i]);
            }

            Find<Button>(form, "CancelDialogButton").PerformClick();
        }

        private static void PairMacCheckOptionAndSave(Form form)
        {
            if (form.Name == "EditForm")
            {
                Find<ComboBox>(form, "ValueComboBox").SelectedItem = "inband";
                Find<Button>(form, "OkButton").PerformClick();
            }
            else if (form.Name == "MainForm")
            {
                Runner.Log.Add("error=" + SetMac(form, "00:11:22:33:44:77"));
                Find<Button>(form, "SipButton").PerformClick();
                CheckedListBox list = Find<CheckedListBox>(form, "SipItemsListBox");
                list.SetItemChecked(list.FindString("dtmf_mode"), true);
                Find<Button>(form, "OkButton").PerformClick();
            }
        }

        private static void TypeInvalidMacAndSave(Form form)
        {
            if (form.Name == "MainForm")
            {
                Runner.Log.Add("error=" + SetMac(form, "00:11:22"));
                Find<Button>(form, "OkButton").PerformClick();
                Find<Button>(form, "CancelDialogButton").PerformClick();
            }
            else
            {
                form.Close();
            }
        }

        /// <summary>
        /// Types a MAC for RPN 02 and gives the cell's error mark.
        /// </summary>
        private static string SetMac(Form form, string mac)
        {
            DataGridView grid = Find<DataGridView>(form, "DataGridView");
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "02");
            grid.CurrentCell = row.Cells[1];
            row.Cells[1].Value = mac;
            return row.Cells[1].ErrorText;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        #endregion

        /// <summary>
        /// Runs Program.Main in a new domain configured like DapConf.exe and gives, in order, each
        /// form the handler got (type, caption and a message box's text) and what the handler logged.
        /// </summary>
        private static List<string> Run(string handler, params string[] args)
        {
            string bin = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = Path.Combine(bin, "DapConf.exe.config") };
            AppDomain domain = AppDomain.CreateDomain("DapConf", null, setup);
            try
            {
                Runner runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
                return runner.Run(handler, args).ToList();
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Starts the program in its domain with a timer that hands each form, once visible, to the handler.
        /// </summary>
        public class Runner : MarshalByRefObject
        {
            internal static readonly List<string> Log = new List<string>();

            public string[] Run(string handler, string[] args)
            {
                MethodInfo method = typeof(DapConfTests).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Static);
                HashSet<Form> seen = new HashSet<Form>();
                Timer timer = new Timer { Interval = 100 };
                DateTime end = DateTime.Now.AddSeconds(30);
                timer.Tick += (sender, e) =>
                {
                    if (DateTime.Now > end)
                    {
                        // A form no handler expects: close the forms rather than hang.
                        Log.Add("timeout");
                        Application.OpenForms.Cast<Form>().Where(f => f.TopLevel).ToList().ForEach(f => f.Close());
                        return;
                    }

                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.TopLevel && f.Visible && seen.Add(f)).ToArray())
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        Log.Add(text != null ? "MessageBox|" + form.Text + "|" + text.GetValue(form) : form.Name + "|" + form.Text + "|");
                        // Posted, so that a dialog the handler opens is answered by the next tick.
                        form.BeginInvoke(new Action(() => method.Invoke(null, new object[] { form })));
                    }
                };
                timer.Start();
                Program.Main(args);
                timer.Dispose();
                return Log.ToArray();
            }
        }
    }
}
