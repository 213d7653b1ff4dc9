/*
 * Supports the main form with several jobs: sorting file names by priority, loading user settings,
 * importing a ZIP archive, and saving the configuration. Loading settings moves values from an
 * older registry key into an XML settings file, then puts the window back at a position that fits
 * on screen. A ZIP import extracts only the selected entries into a temporary folder and passes
 * what was extracted to ImportFiles. Both save paths write the files through prjData. Each then
 * takes a fresh clone as initProjectData, tells the child forms to ignore pending changes, opens
 * the firewall and asks the user whether to reboot the DAPs.
 */
using System;
using System.IO;
using System.Xml;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.ServiceProcess;
using ICSharpCode.SharpZipLib.Zip;
using IPDect.CommonLibrary;
using IPDect.CommonLibrary.Firewall;
using DapConfigurator.Properties;
using IPDect.EncryptionLibrary;

namespace DapConfigurator
{
    public partial class FrmMain : MyForm
    {
        #region Form Events

        /// <summary>
        /// Sorts files in place in ascending order of FileHandler.GetFilePriority, using a
        /// two-index partition around the middle element. The inner scans stop at the pivot's own
        /// priority, so they cannot run past the range. An empty array throws, because the pivot
        /// read needs at least one element. Example with priorities [3,1,2]: the pivot is 1,
        /// indices 0 and 1 swap to give [1,3,2], and the call on range 1..2 swaps again to give
        /// [1,2,3].
        /// </summary>
        private bool QuickSort(string[] files, int first, int last)
        {
            int i = last;
            int j = first;
            // Cleared when this call's own partition pass swaps two different slots. The recursive
            // calls' results are not folded into the returned value.
            bool same = true;
            string pivot = files[(first + last) / 2];

            Diag.TraceProgramFlow();
            
            while (j <= i)
            {
                while (FileHandler.GetFilePriority(files[j]) < FileHandler.GetFilePriority(pivot))
                {
                    j += 1;
                }

                while (FileHandler.GetFilePriority(files[i]) > FileHandler.GetFilePriority(pivot))
                {
                    i -= 1;
                }

                if (j <= i)
                {
                    // When both indices meet on the same slot, no swap is needed, but both still
                    // step past it so the loop can end.
                    if (j != i)
                    {
                        same = false;
                        string tmp = files[j];
                        files[j] = files[i];
                        files[i] = tmp;
                    }

                    j += 1;
                    i -= 1;
                }
            }

            if (first < i)
            {
                QuickSort(files, first, i);
            }
            if (j < last)
            {
                QuickSort(files, j, last);
            }
            return same;
        }

        /// <summary>
        /// Loads the per-user settings from DapConfSettings.xml and moves any older registry values
        /// into it. It then logs the settings and places the form. When reset is true, the stored
        /// Multiband value is also cleared.
        /// </summary>
        private void ReadUserConfiguration(bool reset)
        {
            RegistryHandler regHandler = new RegistryHandler();
            int left;
            int top;

            Diag.TraceProgramFlow();
            
            regHandler.BaseRegistryKey = Microsoft.Win32.Registry.CurrentUser;
            // Registry read errors are ignored while settings load; the flag is restored at the
            // end of the method.
            regHandler.IgnoreError = true;
            regHandler.SubKey = General.Format("Software\\{0}\\{1}", "VB and VBA Program Settings\\EldeLin", General.AppTitle);

            try
            {
                DapConfUserSettings.SetUserSettingsFilename("DapConfSettings.xml");

                // A non-empty AutoIpChange value means the older registry entries still exist, so
                // they are copied once into the XML settings.
                if (regHandler.Read("AutoIpChange").Length > 0)
                {
                    // Old registry keys present: Move old registry keys to new xml-file

                    Diag.Trace(Diag.TraceLevels.Info, "Old registry keys present");

                    DapConfUserSettings.AutoIPChange = bool.Parse(regHandler.Read("AutoIpChange"));
                    DapConfUserSettings.MacAddress = regHandler.Read("MacAddress");
                    // The stored coordinates are divided by 15 before being kept; for example, a
                    // stored 1500 becomes 100. A value that does not parse throws and is caught by
                    // the general handler below, and the old keys are then left in place.
                    DapConfUserSettings.WindowLeft = int.Parse(regHandler.Read("WindowLeft"), CultureInfo.InvariantCulture) / 15;
                    DapConfUserSettings.WindowTop = int.Parse(regHandler.Read("WindowTop"), CultureInfo.InvariantCulture) / 15;
                    // The keys are deleted after copying, so the move happens only on the first
                    // run that finds them.
                    regHandler.DeleteKey("AutoIpChange");
                    regHandler.DeleteKey("MacAddress");
                    regHandler.DeleteKey("WindowLeft");
                    regHandler.DeleteKey("WindowTop");
                }

                Diag.Trace(Diag.TraceLevels.Info, "Auto IP change = ", DapConfUserSettings.AutoIPChange.ToString());
                Diag.Trace(Diag.TraceLevels.Info, "Export folder = ", DapConfUserSettings.ExportFolder);

                // An empty export folder falls back to the root of drive C.
                if (DapConfUserSettings.ExportFolder.Length == 0)
                {
                    DapConfUserSettings.ExportFolder = "C:\\";
                }

                if (reset)
                {
                    Diag.Event("MultiBand user setting is reset");
                    DapConfUserSettings.Multiband = string.Empty;
                }

                Diag.Trace(Diag.TraceLevels.Info, "Import folder = ", DapConfUserSettings.ImportFolder);
                Diag.Trace(Diag.TraceLevels.Info, "Export folder = ", DapConfUserSettings.ExportFolder);
                Diag.Trace(Diag.TraceLevels.Info, "MAC address = ", DapConfUserSettings.MacAddress);
                // The Multiband value is masked in the trace and only shown as present or empty.
                Diag.Trace(Diag.TraceLevels.Info, "Multiband = ", string.IsNullOrEmpty(DapConfUserSettings.Multiband) ? string.Empty : "********");
                Diag.Trace(Diag.TraceLevels.Info, "Password = ", DapConfUserSettings.Password.ToString());
                Diag.Trace(Diag.TraceLevels.Info, "Window left = ", DapConfUserSettings.WindowLeft.ToString(CultureInfo.InvariantCulture));
                Diag.Trace(Diag.TraceLevels.Info, "Window top = ", DapConfUserSettings.WindowTop.ToString(CultureInfo.InvariantCulture));

                left = DapConfUserSettings.WindowLeft;
                top = DapConfUserSettings.WindowTop;

                // A position outside the primary monitor's maximized area is reset to 0. For
                // example, left = -20 or left = 5000 on a 1920-wide area becomes 0.
                if ((left < 0) || (left > SystemInformation.PrimaryMonitorMaximizedWindowSize.Width))
                {
                    left = 0;
                }

                if ((top < 0) || (top > SystemInformation.PrimaryMonitorMaximizedWindowSize.Height))
                {
                    top = 0;
                }

                Left = left;
                Top = top;
            }
            catch (XmlException ex1)
            {
                Diag.Trace(Diag.TraceLevels.Info, ex1);
            }
            catch (IOException ex2)
            {
                Diag.Trace(Diag.TraceLevels.Info, ex2);
            }
            catch (Exception ex3)
            {
                Diag.Except(ex3);
            }

            // Runs on every path, because all exceptions are caught above.
            regHandler.IgnoreError = false;
        }

        /// <summary>
        /// Imports a ZIP archive and returns true only when at least one entry was extracted and
        /// handed to ImportFiles. If no file list is returned, the method returns false without a
        /// message.
        /// </summary>
        private bool ReadZipFile(string fullPath)
        {
            bool ok = false;
            string tempFolder = FileHandler.CreateTempFolder();

            Diag.TraceProgramFlow();

            if (Directory.Exists(tempFolder))
            {
                try
                {
                    // Gives the set of entry names to import. Zip entry names are lower-cased
                    // before they are checked against its values.
                    Dictionary<int, string> files = HandleMultipleInstancesOfFiles(fullPath);

                    if (files != null)
                    {
                        if (files.Count > 0)
                        {
                            // Extract all files
                            using (ZipInputStream inputStream = new ZipInputStream(File.OpenRead(fullPath)))
                            {
                                ZipEntry zipEntry;

                                while ((zipEntry = inputStream.GetNextEntry()) != null)
                                {
                                    // Extracts an entry only when it was selected and its resolved
                                    // target stays inside the temporary folder.
                                    if (files.ContainsValue(zipEntry.Name.ToLower(CultureInfo.InvariantCulture)) &&
                                        IsPathInsideFolder(tempFolder, tempFolder + zipEntry.Name))
                                    {
                                        string pathName = Path.GetDirectoryName(zipEntry.Name);

                                        if (pathName.Length > 0)
                                        {
                                            Directory.CreateDirectory(tempFolder + pathName);
                                        }

                                        if (Directory.Exists(tempFolder + pathName))
                                        {
                                            using (FileStream fileStream = File.Create(tempFolder + zipEntry.Name))
                                            {
                                                // Copies the entry in chunks of 2048 bytes until
                                                // Read returns 0, which marks the end of the current
                                                // entry.
                                                int size = 2048;
                                                byte[] buffer = new byte[size];

                                                while (true)
                                                {
                                                    size = inputStream.Read(buffer, 0, buffer.Length);

                                                    if (size <= 0)
                                                    {
                                                        break;
                                                    }

                                                    fileStream.Write(buffer, 0, size);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The warning is shown for this entry, but the loop
                                            // goes on with the remaining entries.
                                            string message = General.Format("Error creating temporary folder {0}{1}!\nImport ZIP file aborted.", tempFolder, pathName);

                                            MsgBox.Show(ButtonImport.FindForm(), message, General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        }
                                    }
                                }
                            }

                            // Anything extracted, in the root or in subfolders, counts. Every
                            // extracted file is then imported, whatever its depth.
                            if (Directory.GetFiles(tempFolder).GetLength(0) > 0 || Directory.GetDirectories(tempFolder).GetLength(0) > 0)
                            {
                                ImportFiles(Directory.GetFiles(tempFolder, "*", SearchOption.AllDirectories), false);
                                ok = true;
                            }
                            else
                            {
                                MsgBox.Show(ButtonImport.FindForm(), "None of the files matches the import criteria!\n\nImport aborted.", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                        else
                        {
                            MsgBox.Show(ButtonImport.FindForm(), "No files selected!\n\nImport aborted.", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Diag.Except(ex);
                    MsgBox.Show(ButtonImport.FindForm(), "Cannot open file: it does not appear to be a valid archive!\n\nImport aborted.", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                MsgBox.Show(ButtonImport.FindForm(), General.Format("Error creating temporary folder {0}!\n\nImport ZIP file aborted.", tempFolder), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            return ok;
        }

        /// <summary>
        /// Tells whether path resolves to a location under folder, comparing case-insensitively. A
        /// separator is added to the base so that "C:\tmp" does not match "C:\tmp2\a". A name such
        /// as "..\a.txt" resolves outside the folder and returns false.
        /// </summary>
        private static bool IsPathInsideFolder(string folder, string path)
        {
            string basePath = Path.GetFullPath(folder);

            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Saves in PC-less mode. On success it refreshes the system count and the change-tracking
        /// baseline, opens the firewall and may offer a DAP reboot. On failure it only restores the
        /// cursor.
        /// </summary>
        private void SavePCLessSystem()
        {
            SystemActivePcLess();
            Cursor = Cursors.WaitCursor;
            
            if (prjData.SaveConfigurationFilesPCLess(dataDir))
            {
                systemCount = Directory.GetDirectories(systemFolder).Length;
                // The clone becomes the new baseline that later edits are compared against, so it
                // must be taken after a successful save.
                initProjectData = (ProjectData)prjData.Clone();
                frmDectSettings.IgnoreChanges(true);
                frmGeneral.IgnoreChanges(true);
                frmIpSettings.IgnoreChanges(true);
                frmNwkPCLessSettings.IgnoreChanges(true);
                frmPbxSettings.IgnoreChanges(true);
                frmSipSettings.IgnoreChanges(true);
                ConfigureWindowsFirewall(IPDect.CommonLibrary.Firewall.Action.Open);

                if (prjData.RpnAdm.NbrOfDaps > 0)
                {
                    // The wait cursor is dropped before the modal prompt is shown.
                    Cursor = Cursors.Default;

                    // Ask if the DAPs shall be rebooted
                    using (FormMsgBox form = new FormMsgBox())
                    {
                        form.ButtonList[FormMsgBox.Buttons.Right] = "No";
                        form.ButtonList[FormMsgBox.Buttons.Left] = "Reboot";
                        form.Caption = General.AppTitle;
                        // No is the default button, so pressing Enter does not reboot.
                        form.ButtonDefault = FormMsgBox.Buttons.Right;
                        form.FormIcon = SystemIcons.Question;
                        // The plural suffix is empty for one DAP and "s" for more. For example, 3
                        // DAPs gives "s".
                        form.Prompt = General.Format(GetString("rebootDaps"), prjData.RpnAdm.NbrOfDaps > 1 ? "s" : string.Empty);

                        switch (form.ShowDialog())
                        {
                            case FormMsgBox.Buttons.Left:
                                frmStatus.RebootAllDaps();
                                break;
                        }
                    }
                }

                frmStatus.SaveCompleted();
            }
            else
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Saves the full configuration and then may offer to reactivate the stopped applications
        /// and to reboot the DAPs. When activate is false or appsToStop is empty, the reactivation
        /// question is skipped.
        /// </summary>
        private void SaveSystem(bool activate, Dictionary<AppIDs, bool> apps, StringBuilder appsToStop)
        {
            string heading = string.Empty;
            // A local copy, so that a failed activation can suppress the reboot prompt without
            // changing the rebootDap field.
            bool rebootD = rebootDap;
            
            Cursor = Cursors.WaitCursor;

            if (prjData.SaveConfigurationFiles(initProjectData, systemFolder, dataDir, labMode))
            {
                systemCount = Directory.GetDirectories(systemFolder).Length;
                initProjectData = (ProjectData)prjData.Clone();
                frmCustomer.IgnoreChanges(true);
                frmDectSettings.IgnoreChanges(true);
                frmGeneral.IgnoreChanges(true);
                frmIpSettings.IgnoreChanges(true);
                frmNetworkSettings.IgnoreChanges(true);
                frmNwkPCLessSettings.IgnoreChanges(true);
                frmPbxSettings.IgnoreChanges(true);
                frmPerformance.IgnoreChanges(true);
                frmSipSettings.IgnoreChanges(true);
                frmSystemConfiguration.IgnoreChanges(true);
                ConfigureWindowsFirewall(IPDect.CommonLibrary.Firewall.Action.Open);
                Cursor = Cursors.Default;

                if (activate && appsToStop.Length > 0)
                {
                    // If every entry in apps is true, a general question is asked; otherwise the
                    // application names in appsToStop are listed.
                    if (!apps.ContainsValue(false))
                    {
                        heading = "Do you want to activate the system again?";
                    }
                    else
                    {
                        heading = General.Format("Do you want to activate the following applications again:\n{0}", appsToStop);
                    }

                    if (MsgBox.Show(ButtonSaveSystem.FindForm(), heading, General.AppTitle, 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Activate installed modules
                        if (frmStatus.ActivateApplications(apps) == FrmStatus.ActivationResult.Failed)
                        {
                            // After a failed activation, the DAP reboot question below is not
                            // asked.
                            rebootD = false;
                        }
                        
                        // Moves the view to the status page after the activation attempt, whatever
                        // its result.
                        ButtonStatus_Click(null, null);
                    }
                }

                // Rebooting is offered only when DAPs are configured and the DAP-DDS service is
                // running.
                if (rebootD && (prjData.RpnAdm.NbrOfDaps > 0) && ServiceHandler.ServiceRunning("DAP-DDS"))
                {
                    // Ask if the DAPs shall be rebooted
                    using (FormMsgBox form = new FormMsgBox())
                    {
                        form.ButtonList[FormMsgBox.Buttons.Right] = "No";
                        form.ButtonList[FormMsgBox.Buttons.Left] = "Reboot";
                        form.Caption = General.AppTitle;
                        form.ButtonDefault = FormMsgBox.Buttons.Right;
                        form.FormIcon = SystemIcons.Question;
                        form.Prompt = General.Format(GetString("rebootDaps"), prjData.RpnAdm.NbrOfDaps > 1 ? "s" : string.Empty);

                        switch (form.ShowDialog())
                        {
                            case FormMsgBox.Buttons.Left:
                                frmStatus.RebootAllDaps();
                                break;
                        }
                    }
                }

                frmStatus.SystemStatus();
            }
            else
            {
                Cursor = Cursors.Default;
                Diag.Except(GetString("saveCompletedError"));
                MsgBox.Show(ButtonSaveSystem.FindForm(), GetString("saveCompletedError"), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // Runs whether the save succeeded or not.
            if (multipleSystems)
            {
                leftMenuButton = LeftMenuButtons.Modify;
            }
        }        
        
        #endregion

        #region Private Events

        /// <summary>
        /// Clears the status text one timer interval after it was last set. Clearing the text
        /// raises TextChanged, which then disables the timer.
        /// </summary>
        private void TimerStatus_Tick(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            ToolStripStatusLabelStatus.Text = string.Empty;
            TimerStatus.Stop();
        }

        private void ToolStripMenuItemStartDiagMonitor_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            // A failed start is only traced; the user sees no message.
            if (!StartDiagMonitor())
            {
                Diag.Trace(Diag.TraceLevels.Info, "Error starting DiagMonitor");
            }
        }

        private void ToolStripMenuItemStartExplorer_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            if (!StartWindowsExplorer())
            {
                Diag.Trace(Diag.TraceLevels.Info, "Error starting explorer.exe");
            }
        }

        /// <summary>
        /// Each non-empty status text restarts the countdown. Stop followed by Start resets the
        /// interval, so the text stays for a full interval after its latest change. Empty text
        /// disables the timer.
        /// </summary>
        private void ToolStripStatusLabelStatus_TextChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            TimerStatus.Enabled = (ToolStripStatusLabelStatus.Text.Length > 0 ? true : false);

            if (TimerStatus.Enabled)
            {
                TimerStatus.Stop();
                TimerStatus.Start();
            }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Releases the designer-created components only on an explicit dispose, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
