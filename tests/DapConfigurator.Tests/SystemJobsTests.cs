/*
 * Runs end-to-end tests of dapconf's system jobs (new, save, modify, export, import, delete, exit,
 * download). Each fact seeds system folders under the copied program folder, then Run starts
 * dapconf through StartupTests with "call", this assembly, this class and the name of a static job
 * method. That job method runs inside dapconf's process, drives the windows through the helper
 * region and yields lines, and the fact checks those lines and the files left on disk. Job methods
 * cannot see this instance's fields, so facts pass paths and addresses to them as environment
 * variables (EXPORT, IMPORT, DAP). The StartupTests instance owns the root folder and is disposed
 * with the test.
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
    /// The left menu's system jobs: dapconf is started by tests/StartupRunner ("call") from a copy of
    /// the program's folder, and at Home one of the static job methods below clicks through the job
    /// inside that process; each line it returns is printed, and the test checks them and the files.
    /// </summary>
    public class SystemJobsTests : IDisposable
    {
        /// <summary>
        /// Seeded ds.txt content; Zip swaps its PARI value 1234ABCD for B0000000 in entries under
        /// b/, so the chosen copy can be told apart.
        /// </summary>
        private const string DsTxt = "[PARI]\n1234ABCD\n\n[PARAM DEV LIST]\n1 2\n2 0\n\n";
        private const string DapcfgTxt = "[DAP-IMAGEFILE]\n4910c425.dwl\n\n[DS]\n127.0.0.1 5000-5009\n\n[PARI]\n1234ABCD\n\n";
        /// <summary>
        /// One StartupTests per test instance; xUnit creates a new instance for each fact, so every
        /// fact gets its own root and program copy.
        /// </summary>
        private readonly StartupTests start = new StartupTests();
        private readonly string root;
        private readonly string program;
        private readonly string systems;

        public SystemJobsTests()
        {
            root = start.Root;
            program = start.Program;
            // Each system lives in its own folder here, which is where the facts seed systems and
            // later look for the saved files.
            systems = Path.Combine(program, "Systems");
        }

        public void Dispose()
        {
            start.Dispose();
        }

        [Fact]
        public void NewSystemOpensGeneralWithDefaultsAndSaveWritesItsFiles()
        {
            // A folder "My System" already holds a ds.txt, and the fact expects the new system's
            // proposed name to be "My System1".
            Directory.CreateDirectory(Path.Combine(systems, "My System"));
            File.WriteAllText(Path.Combine(systems, "My System", "ds.txt"), string.Empty);
            List<string> lines = Run(nameof(NewAndSave));
            Assert.Contains("NAME:My System1", lines);
            string data = Path.Combine(systems, "Plant A");
            foreach (string file in new[] { "dapcfg.txt", "ds.txt", "settings.xml", "customer.xml", "web.config" })
            {
                Assert.True(File.Exists(Path.Combine(data, file)), file);
                Assert.Contains(lines, l => l.StartsWith("LOG:") && l.Contains(file));
            }
            Assert.Contains("4910c425.dwl", File.ReadAllText(Path.Combine(data, "dapcfg.txt")));
            Assert.Contains("1234ABCD", File.ReadAllText(Path.Combine(data, "ds.txt")));
            Assert.Contains("IP:" + File.ReadAllLines(Path.Combine(data, "dapcfg.txt")).SkipWhile(l => l != "[DS]").ElementAt(1).Split(' ')[0], lines);
        }

        public static IEnumerable<string> NewAndSave(Form home)
        {
            List<string> log = new List<string>();
            // The name is read right after ButtonNewSystem, before anything is typed, so it is the
            // default the program proposes.
            Click("ButtonNewSystem");
            log.Add("NAME:" + Text("TextBoxSystemName"));
            Text("TextBoxSystemName", "Plant A");
            Text("TextBoxDapPackage", "4910c425.dwl");
            Click("ButtonApply");
            Click("ButtonDectSettings");
            Text("TextBoxPari", "1234ABCD");
            Click("ButtonApply");
            // Set before the save click so every message shown during the save is recorded:
            // OK-only boxes get OK, any question gets No.
            MsgBox.Answer = (text, caption, buttons) => { log.Add("MSG:" + text); return buttons == MessageBoxButtons.OK ? DialogResult.OK : DialogResult.No; };
            Click("ButtonSaveSystem");
            // Read after the save so the status list already holds one line for each file written,
            // which the fact matches by file name.
            log.AddRange(Log());
            // The status page's own button switches the page in its save layout to the filled status layout.
            Click("ButtonStatus");
            log.Add("IP:" + Text("TextBoxIpAddress"));
            Click("ButtonHome");
            return log;
        }

        [Fact]
        public void SaveHelpNamesTheMissingPari()
        {
            Assert.Contains(Run(nameof(NewWithoutPari)), l => l.StartsWith("MSG:Cannot save system because:") && l.Contains("- No valid PARI entered"));
        }

        public static IEnumerable<string> NewWithoutPari(Form home)
        {
            Click("ButtonNewSystem");
            Text("TextBoxDapPackage", "4910c425.dwl");
            Click("ButtonApply");
            // The save button's state is yielded for the output; the fact checks only the message
            // line.
            yield return "SAVE:" + Page().Controls.Find("ButtonSaveSystem", true)[0].Enabled;
            // OnMouseHover is protected, so it is invoked by reflection to act as if the pointer
            // rests on the help label; the fact expects a message listing "- No valid PARI
            // entered".
            typeof(Control).GetMethod("OnMouseHover", Any).Invoke(Page().Controls.Find("LabelSaveHelp", true)[0], new object[] { EventArgs.Empty });
            Click("ButtonHome");
        }

        [Fact]
        public void ModifyLoadsTheSavedSystemAndFolderWithoutDsTxtIsRefused()
        {
            Seed("Plant B");
            Seed("Broken");
            // Without ds.txt this folder must be refused, which the fact checks in
            // DAPController.log under root.
            File.Delete(Path.Combine(systems, "Broken", "ds.txt"));
            List<string> lines = Run(nameof(Modify));
            Assert.Contains("NAME:Plant B|4910c425.dwl", lines);
            Assert.Contains("PAGE:FrmHome", lines);
            Assert.Contains("Mandatory file ds.txt not present in", File.ReadAllText(Path.Combine(root, "DAPController.log")));
        }

        public static IEnumerable<string> Modify(Form home)
        {
            Select("Plant B");
            Click("ButtonModify");
            yield return "NAME:" + Text("TextBoxSystemName") + "|" + Text("TextBoxDapPackage");
            Click("ButtonHome");
            Select("Broken");
            Click("ButtonModify");
            // After the refused Modify the visible page is expected to still be FrmHome.
            yield return "PAGE:" + Page().GetType().Name;
        }

        [Fact]
        public void ExportThenImportOfTheZipGivesTheSystemBack()
        {
            Seed("Plant B");
            List<string> lines = Run(nameof(ExportAndImport), "EXPORT=" + Path.Combine(root, "Plant C.zip"));
            Assert.Contains("MSG:No export folder selected!\\n\\nExport aborted.", lines);
            // Zip entry names are stored uncompressed in the archive, so reading the zip as text
            // finds the names of the files it holds.
            string zip = File.ReadAllText(Path.Combine(root, "Plant C.zip"));
            Assert.Contains("ds.txt", zip);
            Assert.Contains("dapcfg.txt", zip);
            Assert.Contains("NAME:Plant C|4910c425.dwl", lines);
            Assert.Contains("1234ABCD", File.ReadAllText(Path.Combine(systems, "Plant C", "ds.txt")));
        }

        public static IEnumerable<string> ExportAndImport(Form home)
        {
            string zip = Environment.GetEnvironmentVariable("EXPORT");
            // Points the export folder at the zip's own folder before the dialogs open.
            DapConfUserSettings.ExportFolder = Path.GetDirectoryName(zip);
            Select("Plant B");
            Click("ButtonModify");
            // The first export is cancelled, which yields "No export folder selected!" and aborts;
            // the second goes to the given zip.
            FileDialog(null);
            Click("ButtonExport");
            FileDialog(zip);
            Click("ButtonExport");
            // Every FormMsgBox shown by the import is answered with OK.
            FormMsgBox.Answer = box => FormMsgBox.Buttons.OK;
            // The file dialog takes names in quotes, as it does for several files; the imported
            // system is expected to take its name, Plant C, from the zip.
            FileDialog("\"" + zip + "\"");
            Click("ButtonImport");
            yield return "NAME:" + Text("TextBoxSystemName") + "|" + Text("TextBoxDapPackage");
            Click("ButtonApply");
            // Saving writes the imported system to its own folder, whose ds.txt the fact checks
            // for the PARI.
            Click("ButtonSaveSystem");
            Click("ButtonHome");
        }

        [Fact]
        public void ImportOfSeparateFilesAndOfNoConfigurationFile()
        {
            Seed("Plant B");
            // Moving the seeded folder out of Systems leaves its ds.txt and dapcfg.txt as loose
            // files in root/files and removes Plant B from Home's list.
            Directory.Move(Path.Combine(systems, "Plant B"), Path.Combine(root, "files"));
            File.WriteAllText(Path.Combine(root, "files", "notes.txt"), "no configuration");
            // A zip whose only entry is named with a parent-folder prefix; the fact expects one
            // import to end with "None of the files matches the import criteria!".
            Zip(Path.Combine(root, "files", "slip.zip"), "../ds.txt");
            File.WriteAllText(Path.Combine(root, "files", "rpnadm.txt"), "000 00-11-22-33-44-55\n");
            File.WriteAllText(Path.Combine(root, "files", "cds.backup"), "<cds/>");
            Seed("Plant F");
            List<string> lines = Run(nameof(ImportFiles), "IMPORT=" + Path.Combine(root, "files"));
            Assert.Contains(lines, l => l.StartsWith("LOG:File ") && l.Contains("notes.txt not required for import"));
            Assert.Contains("PAGE:FrmHome", lines);
            Assert.Contains("MSG:None of the files matches the import criteria!\\n\\nImport aborted.", lines);
            // Separate files carry no system name, so the name box is expected empty while package
            // and PARI come from the files.
            Assert.Contains("NAME:|4910c425.dwl|1234ABCD", lines);
            // A .backup file stands in for cdsdata.xml; the files imported after it are saved too.
            Assert.Equal("<cds/>", File.ReadAllText(Path.Combine(systems, "Plant F", "cdsdata.xml")));
            Assert.True(File.Exists(Path.Combine(systems, "Plant F", "rpnadm.txt")));
        }

        public static IEnumerable<string> ImportFiles(Form home)
        {
            DapConfUserSettings.ImportFolder = Environment.GetEnvironmentVariable("IMPORT");
            // notes.txt alone is not a configuration file; its log line is expected and the page
            // stays at Home.
            FileDialog("\"notes.txt\"");
            Click("ButtonImport");
            foreach (string line in Log())
            {
                yield return line;
            }
            yield return "PAGE:" + Page().GetType().Name;
            FileDialog("\"slip.zip\"");
            Click("ButtonImport");
            // Two names in one dialog import ds.txt and dapcfg.txt together.
            FileDialog("\"ds.txt\" \"dapcfg.txt\"");
            Click("ButtonImport");
            // The PARI is read from the page's prjData, through its DS member, with Get, since no
            // box on the page shows it.
            yield return "NAME:" + Text("TextBoxSystemName") + "|" + Text("TextBoxDapPackage") + "|" + Get(Get(Get(Page(), "prjData"), "DS"), "Pari");
            Click("ButtonHome");
            // Files imported into a loaded system are copied into its folder by the save.
            Select("Plant F");
            Click("ButtonModify");
            // Every message during the import into the loaded system is answered with OK.
            FormMsgBox.Answer = box => FormMsgBox.Buttons.OK;
            FileDialog("\"cds.backup\" \"rpnadm.txt\"");
            Click("ButtonImport");
            Click("ButtonSaveSystem");
            Click("ButtonHome");
        }

        [Fact]
        public void ZipImportWithADuplicateFileNameTakesTheCopyChosen()
        {
            // Two entries share the name ds.txt in different folders; b's copy holds PARI
            // B0000000.
            Zip(Path.Combine(root, "Plant E.zip"), "a/ds.txt", "b/ds.txt", "a/dapcfg.txt");
            List<string> lines = Run(nameof(ImportDuplicate), "IMPORT=" + root);
            Assert.Contains("MSG:Please select one of the ds.txt files!", lines);
            Assert.Contains("NAME:Plant E|4910c425.dwl|B0000000", lines);
        }

        public static IEnumerable<string> ImportDuplicate(Form home)
        {
            DapConfUserSettings.ImportFolder = Environment.GetEnvironmentVariable("IMPORT");
            FileDialog("\"Plant E.zip\"");
            // The first choice leaves both copies of ds.txt unticked; the second ticks b's.
            Answer("FrmFiles", dialog =>
            {
                // Registered before the first dialog's OK is pressed, so its timer is already
                // polling when FrmFiles opens a second time.
                Answer("FrmFiles", again => ChooseFiles(again, "b/ds.txt"));
                ChooseFiles(dialog);
            });
            Click("ButtonImport");
            yield return "NAME:" + Text("TextBoxSystemName") + "|" + Text("TextBoxDapPackage") + "|" + Get(Get(Get(Page(), "prjData"), "DS"), "Pari");
            Click("ButtonHome");
        }

        [Fact]
        public void DeleteRemovesTheFolderAndHomeNoLongerListsIt()
        {
            Seed("Plant B");
            Seed("Plant D");
            List<string> lines = Run(nameof(Delete));
            Assert.False(Directory.Exists(Path.Combine(systems, "Plant B")));
            Assert.Contains("LIST:Plant D", lines);
        }

        public static IEnumerable<string> Delete(Form home)
        {
            // Every MsgBox, including the delete confirmation, is answered Yes.
            MsgBox.Answer = (text, caption, buttons) => DialogResult.Yes;
            Select("Plant B");
            Click("ButtonDelete");
            // After the delete the list must still hold the other seeded system.
            yield return "LIST:" + string.Join(",", All(Page()).OfType<ListBox>().Single().Items.Cast<object>());
        }

        [Fact]
        public void ExitSavesTheWindowPosition()
        {
            Run(nameof(Exit));
            // The Exit job set Home's Left to 123, so the saved settings must hold that value.
            Assert.Contains("<Setting name=\"WindowLeft\">123</Setting>", File.ReadAllText(Path.Combine(root, "config", "DapConfSettings.xml")));
            // Closing the window (here the status page, with its watchers) ends the program as Exit does.
            Seed("Plant B");
            // Expects the terminated flag true and the status page's Left of 124, not Home's, in
            // the settings.
            Assert.Contains("ENDING:True 124", Run(nameof(CloseWindow)));
        }

        public static IEnumerable<string> CloseWindow(Form home)
        {
            Select("Plant B");
            Click("ButtonModify");
            Click("ButtonStatus");
            // Moving the status page gives a position distinct from Home's, so the setting shows
            // which window was stored.
            Page().Left = 124;
            Page().Close();
            // Read before the runner's own Exit click, which stores Home's position.
            yield return "ENDING:" + Get(home, "terminated") + " " + DapConfUserSettings.WindowLeft;
        }

        public static IEnumerable<string> Exit(Form home)
        {
            home.Left = 123;
            Click("ButtonExit");
            yield break;
        }

        [Fact]
        public void DownloadFromTheDapGivesAPcLessSystemThatSaveWrites()
        {
            string served = Path.Combine(root, "dap");
            Directory.CreateDirectory(served);
            File.WriteAllText(Path.Combine(served, "dapcfg.txt"), "[DAP-IMAGEFILE]\n4910b425.dwl\n\n[DS]\n127.0.0.1 5000-5009\n\n[DAP]\n239.1.1.1 6000-6999 1 ;\n\n" +
                "[RPNADM]\n000 00-11-22-33-44-55 127.0.0.1\n\n[PARI]\n1234ABCD\n\n[PARAM DEV LIST]\n1 6\n9 2\n\n");
            string stub = AppDomain.CurrentDomain.BaseDirectory.Substring(0, AppDomain.CurrentDomain.BaseDirectory.IndexOf("tests")) + "stubs/dap/dap.py";
            using (Process dap = Process.Start(new ProcessStartInfo("python3", "-u \"" + stub + "\" \"" + served + "\" 127.0.0.1 0") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                try
                {
                    // The text after the last colon of the stub's first output line is used as the
                    // port the job connects to.
                    string port = dap.StandardOutput.ReadLine().Split(':').Last();
                    List<string> lines = Run(nameof(Download), "DAP=127.0.0.1:" + port);
                    Assert.Contains(lines, l => l.StartsWith("DAPS:RPN-00  127.0.0.1  present"));
                    // The served dash-separated address in [RPNADM] is expected back with colons
                    // in the one dapcfg.txt the save writes anywhere under Systems.
                    Assert.Contains("000 00:11:22:33:44:55 127.0.0.1", File.ReadAllText(Directory.GetFiles(systems, "dapcfg.txt", SearchOption.AllDirectories).Single()));
                }
                finally
                {
                    // Killed in finally so the stub is ended even when an assertion fails.
                    dap.Kill();
                }
            }
        }

        public static IEnumerable<string> Download(Form home)
        {
            // The first click happens at Home and shows the download page; the second click below
            // is on that page.
            Click("ButtonDownload");
            // The address box is found by its TabIndex of 31 among the page's text boxes.
            All(Page()).OfType<TextBox>().Single(t => t.TabIndex == 31).Text = Environment.GetEnvironmentVariable("DAP");
            Click("ButtonDownload");
            yield return "DAPS:" + string.Join("|", All(Page()).OfType<Label>().Where(l => l.Text.StartsWith("RPN-")).Select(l => l.Text));
            foreach (string line in Log())
            {
                yield return line;
            }
            // The save's FormMsgBox is answered with its Right button.
            FormMsgBox.Answer = box => FormMsgBox.Buttons.Right;
            Click("ButtonSaveSystem");
            foreach (string line in Log())
            {
                yield return line;
            }
            Click("ButtonHome");
        }

        /// <summary>Writes a zip of the seeded files, ds.txt under b/ with another PARI.</summary>
        private void Zip(string zip, params string[] entries)
        {
            // Each entry ending in dapcfg.txt gets DapcfgTxt; every other entry gets DsTxt, with
            // B0000000 as PARI when it starts with "b/", e.g. "a/ds.txt" keeps 1234ABCD.
            using (System.IO.Compression.ZipArchive archive = System.IO.Compression.ZipFile.Open(zip, System.IO.Compression.ZipArchiveMode.Create))
            {
                foreach (string entry in entries)
                {
                    using (StreamWriter writer = new StreamWriter(archive.CreateEntry(entry).Open()))
                    {
                        writer.Write(entry.EndsWith("dapcfg.txt") ? DapcfgTxt : DsTxt.Replace("1234ABCD", entry.StartsWith("b/") ? "B0000000" : "1234ABCD"));
                    }
                }
            }
        }

        /// <summary>
        /// Creates a loadable system folder holding the seeded ds.txt and dapcfg.txt.
        /// </summary>
        private void Seed(string name)
        {
            Directory.CreateDirectory(Path.Combine(systems, name));
            File.WriteAllText(Path.Combine(systems, name, "ds.txt"), DsTxt);
            File.WriteAllText(Path.Combine(systems, name, "dapcfg.txt"), DapcfgTxt);
        }

        #region Helpers of the job methods (they run in dapconf's process)

        /// <summary>Runs an action on the dialog of the type named once it is open.</summary>
        private static void Answer(string dialog, Action<Form> action)
        {
            // A Windows Forms timer ticks on the UI thread, and modal dialogs keep pumping
            // messages, so it can find a dialog opened after this call returns, every 100 ms.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The last matching visible form is taken, i.e. the most recently opened dialog of
                // that type.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType().Name == dialog);
                if (form != null)
                {
                    // Disposed before the action runs so it fires only once, even if the action
                    // opens another dialog of the same type.
                    timer.Dispose();
                    action(form);
                }
            };
            timer.Start();
        }

        private static IEnumerable<Control> All(Control parent)
        {
            // Depth-first walk that yields each control before its children, so nested controls on
            // panels are found too.
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                {
                    yield return d;
                }
            }
        }

        /// <summary>The visible page of dapconf.</summary>
        private static Form Page()
        {
            // Only forms whose direct base type is named FrmMain count as pages; the last visible
            // one is the page on screen.
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType().BaseType.Name == "FrmMain");
        }

        /// <summary>Clicks a button of the visible page as the user does.</summary>
        private static void Click(string button)
        {
            // The page is taken before the click so a page change can be detected afterwards.
            Form page = Page();
            // Single throws unless exactly one Button of that name exists on the page.
            page.Controls.Find(button, true).Cast<Button>().Single().PerformClick();
            Form shown = Page();
            if ((shown != null) && (shown != page))
            {
                // A window manager activates the page shown; the pages load their data then.
                typeof(Form).GetMethod("OnActivated", Any).Invoke(shown, new object[] { EventArgs.Empty });
            }
        }

        /// <summary>Chooses a system in Home's list.</summary>
        private static void Select(string name)
        {
            // Home must hold exactly one ListBox, or Single throws.
            All(Page()).OfType<ListBox>().Single().SelectedItem = name;
        }

        /// <summary>The lines of the status page's list.</summary>
        private static IEnumerable<string> Log()
        {
            // The status page is a form held by FrmMain in frmStatus and read with Get, so its
            // list can be read from any page.
            Form status = (Form)Get(Page().GetType().Assembly.GetType("DapConfigurator.FrmMain"), "frmStatus");
            // Each item becomes "LOG:" plus its first column, a space, and the remaining columns
            // joined by spaces.
            return ((ListView)status.Controls.Find("ListViewActions", true)[0]).Items.Cast<ListViewItem>().Select(i => "LOG:" + i.Text + " " + string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(x => x.Text)));
        }

        /// <summary>Answers the next file dialog with the name(s) given, or cancels it.</summary>
        private static void FileDialog(string names)
        {
            Answer("DialogForm", dialog =>
            {
                if (names != null)
                {
                    // The exact-type check keeps only plain ComboBoxes, and the editable DropDown
                    // one is taken as the file name box.
                    All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = names;
                }
                // A null name presses Cancel; otherwise the dialog's Open or Save button is
                // pressed.
                All(dialog).OfType<Button>().First(b => (names == null) ? b.Text == "Cancel" : (b.Text == "Open" || b.Text == "Save")).PerformClick();
            });
        }

        /// <summary>Ticks the files given in the open FrmFiles and presses OK.</summary>
        private static void ChooseFiles(Form dialog, params string[] names)
        {
            CheckedListBox list = All(dialog).OfType<CheckedListBox>().Single();
            foreach (string name in names)
            {
                // IndexOf gives -1 for a name not in the list, and SetItemChecked then throws.
                list.SetItemChecked(list.Items.IndexOf(name), true);
            }
            // The dialog must have an AcceptButton set; an empty name list presses it with nothing
            // ticked.
            dialog.AcceptButton.PerformClick();
        }

        /// <summary>Gets the text of a box of the visible page.</summary>
        private static string Text(string box)
        {
            // Single throws unless exactly one control of that name is found on the page.
            return Page().Controls.Find(box, true).Single().Text;
        }

        /// <summary>Types a text into a box of the visible page.</summary>
        private static void Text(string box, string text)
        {
            Page().Controls.Find(box, true).Single().Text = text;
        }

        #endregion

        private List<string> Run(string job, params string[] environment)
        {
            // The services folder under root is passed as DAPCONF_SERVICES along with the fact's
            // own variables, with a 15000 value, "call", this test assembly, this class and the
            // job name.
            List<string> lines = start.Run(new[] { "DAPCONF_SERVICES=" + Path.Combine(root, "services") }.Concat(environment), 15000,
                "call", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DapConfigurator.Tests.dll"), typeof(SystemJobsTests).FullName, job);
            // Any ERROR line from the process fails the fact, and the ENDED line must be present.
            Assert.DoesNotContain(lines, l => l.StartsWith("ERROR:"));
            Assert.Contains("ENDED", lines);
            return lines;
        }
    }
}
