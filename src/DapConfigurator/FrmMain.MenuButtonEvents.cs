using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ICSharpCode.SharpZipLib.Zip;
using IPDect.CommonLibrary;

namespace DapConfigurator
{
    /// <summary>
    /// Main Form of the DAP Configuration Manager (Tool for configuring a Digital Access Point)
    /// </summary>
    public partial class FrmMain : MyForm
    {
        #region Events ===============================================================

        /// <summary>
        /// Import a complete system.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void ButtonImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog fld = new OpenFileDialog();
            string[] fileNames;

            // The menu state is captured before it is overwritten with Import, so ApplyChanges is
            // skipped when coming straight from a new system that has nothing to apply yet.
            var orgLeftMenu = leftMenuButton;

            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.SHOW_FUNCTION_CALL, "ButtonImport_Click");

            // Check if "dat" window has been viewed or edited before we leave the system.
            leftMenuButton = LeftMenuButtons.Import;
            // ApplyChanges runs only when the previous menu was not New; a Cancel from it aborts
            // the import and leaves the current system untouched.
            if (orgLeftMenu != LeftMenuButtons.New && ApplyChanges(sender) == DialogResult.Cancel)
            {
                return;
            }
            

            // If it's an already configured DAP, ask if the user really wants to import a complete system
            // or just modify it.
            if (systemCount > 0 && this.SystemIsPresent())
            {
                using (FormMsgBox frm = new FormMsgBox())
                {
                    frm.ButtonList[FormMsgBox.Buttons.OK] = "Import";
                    frm.ButtonList[FormMsgBox.Buttons.YesNo] = "Modify";
                    frm.ButtonList[FormMsgBox.Buttons.Cancel] = "Cancel";

                    frm.Caption = General.AppTitle;
                    frm.ButtonDefault = FormMsgBox.Buttons.YesNo;
                    frm.FormIcon = SystemIcons.Question;
                    frm.Prompt = "Do you really want to import a system " +
                                 "or do you want to modify the system?";

                    // OK continues with the import, YesNo hands the whole click over to the modify
                    // handler, and any other result, including closing the box, abandons the
                    // import.
                    switch (frm.ShowDialog())
                    {
                        case FormMsgBox.Buttons.OK:
                            break;

                        case FormMsgBox.Buttons.YesNo:
                            this.ButtonModify_Click(sender, e);
                            return;

                        // Covers Cancel and any other dialog result, so the import never proceeds
                        // unless Import was chosen explicitly.
                        default:;
                            return;
                    }
                }
            }

            fld.CheckFileExists = true;
            fld.CheckPathExists = true;
            // The remembered import folder is used only if it is set and still exists; otherwise
            // the dialog starts in the process's current directory.
            if (DapConfUserSettings.ImportFolder.Length > 0)
            {
                if (Directory.Exists(DapConfUserSettings.ImportFolder))
                {
                    fld.InitialDirectory = DapConfUserSettings.ImportFolder;
                }
                else
                {
                    fld.InitialDirectory = Directory.GetCurrentDirectory();
                }
            }
            else
            {
                fld.InitialDirectory = Directory.GetCurrentDirectory();
            }

            // Filter to display any file to open
            fld.Filter = "All files (*.*)|*.*|Text file(s) (*.txt)|*.txt|Ini file(s) (*.ini)|*.ini|Xml file(s) (*.xml)|*.xml|Zip file(s) (*.zip)|*.zip|dwl file(s) (*.dwl)|*.dwl";
            // FilterIndex is one-based, so 1 selects the first entry, "All files", letting any mix
            // of text, ini, xml, zip and dwl files be picked together.
            fld.FilterIndex = 1;
            fld.Multiselect = true;
            fld.RestoreDirectory = true;
            fld.Title = GetString("selectImport");
            {
                if (fld.ShowDialog() == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The settings forms are reset before the files are read so nothing from the
                    // previously loaded system survives into the imported one.
                    InititalizeForms();
                    if (fld.FileNames.GetLength(0) > 0)
                    {
                        bool import2newSystem = false;
                        fileNames = new string[fld.FileNames.GetLength(0)];

                        // Lets the wait cursor and the closing file dialog repaint before the
                        // import blocks the UI thread.
                        Application.DoEvents();
                        
                        // The folder of the first selected file is remembered for the next import;
                        // with multiselect all files share one folder.
                        DapConfUserSettings.ImportFolder = Path.GetDirectoryName(fld.FileNames[0]);
                        for (int i = 0; i < fld.FileNames.GetLength(0); i++)
                        {
                            fileNames[i] = fld.FileNames[i];
                        }

                        // Only a single .zip counts as a whole exported system; several files or
                        // one non-zip file are merged into the current project data instead.
                        if (fileNames.GetLength(0) == 1 && Path.GetExtension(fileNames[0]).Equals(".zip", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // A twin DAP could be in configurator. In that case project data from
                            // the twin DAP could interfere with the new system.
                            import2newSystem = true;
                            // Project data is cleared before the zip is unpacked so settings left
                            // from another system, such as a twin, cannot leak into the imported
                            // one.
                            prjData.Initialize(dccfg);
                            initProjectData = (ProjectData)prjData.Clone();
                        }

                        Diag.Trace(Diag.TraceLevels.SHOW_FUNCTION_CALL, GetString("importFrom"), " ", Path.GetDirectoryName(fileNames[0]));
                        // The second argument is passed as true for every import here; on failure
                        // the project is reset to defaults and the home page is shown.
                        if (this.ImportFiles(fileNames, true))
                        {
                            // A version in the imported files that differs from the installed one
                            // only triggers a warning; the import itself still counts as
                            // successful.
                            if (!prjData.Settings.Version.Equals(RegKeys.GetVersion, StringComparison.InvariantCultureIgnoreCase))
                            {
                                string msg = General.Format("Files successfully imported (version = {0}).\n\nPlease note:\n\nThis is a newer version of the {1} ({2}) and {3}",
                                                             PrjData.Settings.Version,
                                                             dccfg.ProductName,
                                                             RegKeys.GetVersion,
                                                             "it is adviced to\ngo through all the settings windows and accept the (possible) proposed changes.");
                                MsgBox.Show(this.ButtonImport.FindForm(),
                                            msg,
                                            General.AppWarning,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);  
                            }

                            // An imported zip becomes a new system named after the archive, e.g.
                            // "Site1_240101_1030.zip" gives the system name "Site1_240101_1030".
                            if (import2newSystem)
                            {
                                prjData.NewSystem = true;
                                prjData.SystemName = Path.GetFileNameWithoutExtension(fileNames[0]);
                            }

                            // The baseline for change detection is taken after the import, so the
                            // save handler sees "Nothing has changed" until the user edits
                            // something.
                            initProjectData = (ProjectData)prjData.Clone();
                            // First display General screen because all form are importent. Forms will
                            // be verified consecutively when user moves to an other form.
                            this.ButtonGeneral_Click(sender, null);
                        }
                        else
                        {
                            prjData.Initialize(dccfg);
                            initProjectData = (ProjectData)prjData.Clone();
                            this.ButtonHome_Click(sender, null);
                        }
                    }
                    // Restored only on the OK path; on a cancelled dialog the cursor was never
                    // changed.
                    this.Cursor = Cursors.Default;
                }

                // Disposed only when the dialog is reached; the early returns above leave the
                // dialog undisposed.
                fld.Dispose();
            }
        }

        /// <summary>
        /// Displays the ip settings window.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void ButtonIpSettings_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.SHOW_FUNCTION_CALL, "ButtonIpSettings_Click");

            // Check if "dat" window has been viewed or edited before we leave the system.
            if (this.ApplyChanges(sender) == DialogResult.Cancel)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // Keep size and position of window
            DapConfUserSettings.WindowLeft = this.Left;
            DapConfUserSettings.WindowTop = this.Top;

            // The order matters here: flags are cleared and the position copied before Show, so
            // the form opens exactly over the main window and its change tracking is active.
            ignoreActivateEvent = false;
            frmIpSettings.IgnoreChanges(false);
            frmIpSettings.Left = this.Left;
            frmIpSettings.Top = this.Top;
            currentForm = frmIpSettings;
            frmIpSettings.Show();
            // Marks the form as loaded so later code can tell which pages the user has visited.
            frmIpSettingsLoaded = true;

            // Hiding the other windows after showing this one keeps exactly one settings page
            // visible without a gap where none is shown.
            HideAllOtherWindows();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Show or hide advanced settings on the focused setting window.
        /// Changes the text of the button accordingly.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void ButtonMore_Click(object sender, EventArgs e)
        {
            bool showAdvancedSettings = false;
            bool execute = true;

            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.SHOW_FUNCTION_CALL, "ButtonMore_Click");

            // Only forms that have advanced settings are handled; for any other caller the More
            // button text is left unchanged.
            switch (this.CallingForm(sender))
            {
                case FormIDs.DectSettings:
                    showAdvancedSettings = frmDectSettings.ShowOrHideAdvancedSettings();
                    break;

                case FormIDs.IPSettings:
                    showAdvancedSettings = frmIpSettings.ShowOrHideAdvancedSettings();
                    break;

                case FormIDs.NetworkSettings:
                    showAdvancedSettings = frmNetworkSettings.ShowOrHideAdvancedSettings();
                    break;

                case FormIDs.PbxSettings:                
                    showAdvancedSettings = frmPbxSettings.ShowOrHideAdvancedSettings();
                    break;

                case FormIDs.PerfEmailSettings:
                    showAdvancedSettings = frmPerformance.ShowOrHideAdvancedSettings();
                    break;

                case FormIDs.SipSettings:
                    showAdvancedSettings = frmSipSettings.ShowOrHideAdvancedSettings();
                    break;

                default: 
                    execute = false;
                    break;
            }

            if (execute)
            {
                SetButtonMoreText(showAdvancedSettings);
            }
        }

        /// <summary>
        /// Displays the network settings window.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void ButtonNetworkSettings_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.SHOW_FUNCTION_CALL, "ButtonNetworkSettings_Click");

            // Check if "dat" window has been viewed or edited before we leave the system.
            if (this.ApplyChanges(sender) == DialogResult.Cancel)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // Keep size and position of window
            DapConfUserSettings.WindowLeft = this.Left;
            DapConfUserSettings.WindowTop = this.Top;
            ignoreActivateEvent = false;
            
            // PC-less mode uses its own network page; the two pages are mutually exclusive and
            // only the one shown is marked as loaded.
            if(prjData.IsPCLessMode())
            {
                frmNwkPCLessSettings.IgnoreChanges(false);
                frmNwkPCLessSettings.Left = this.Left;
                frmNwkPCLessSettings.Top = this.Top;
                currentForm = frmNwkPCLessSettings;
                frmNwkPCLessSettings.Show();
                frmNwkPCLessSettingsLoaded = true;
            }
            else
            {
                frmNetworkSettings.IgnoreChanges(false);
                frmNetworkSettings.Left = this.Left;
                frmNetworkSettings.Top = this.Top;
                currentForm = frmNetworkSettings;
                frmNetworkSettings.Show();
                frmNetworkSettingsLoaded = true;
            }
            
            HideAllOtherWindows();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Create new project settings.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void ButtonNewSystem_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.SHOW_FUNCTION_CALL, "ButtonNewSystem_Click");

            // Check if "dat" window has been viewed or edited before we leave the system.
            leftMenuButton = LeftMenuButtons.New;
            // Leaving the current system requires ApplyChanges first; Cancel keeps the current
            // system and skips creating a new one.
            if (this.ApplyChanges(sender) == DialogResult.Cancel)
            {
                return;
            }

            InititalizeForms();

            // Defaults come from the loaded dc_config settings; NewSystem marks the data as not
            // yet saved anywhere.
            prjData.Initialize(dccfg);
            prjData.NewSystem = true;

            this.ShowGeneralDataForm();
        }

        /// <summary>
        /// Displays the pbx settings window.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void ButtonPbxSettings_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.SHOW_FUNCTION_CALL, "ButtonPbxSettings_Click");

            // Check if "dat" window has been viewed or edited before we leave the system.
            if (this.ApplyChanges(sender) == DialogResult.Cancel)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // Keep size and position of window
            DapConfUserSettings.WindowLeft = this.Left;
            DapConfUserSettings.WindowTop = this.Top;

            ignoreActivateEvent = false;
            frmPbxSettings.IgnoreChanges(false);
            frmPbxSettings.Left = this.Left;
            frmPbxSettings.Top = this.Top;
            currentForm = frmPbxSettings;
            frmPbxSettings.Show();
            frmPbxSettingsLoaded = true;

            HideAllOtherWindows();
            
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Displays the performance e-mail settings window.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void ButtonPerformanceEmailSettings_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.SHOW_FUNCTION_CALL, "ButtonPerformanceEmailSettings_Click");

            // Check if "dat" window has been viewed or edited before we leave the system.
            if (this.ApplyChanges(sender) == DialogResult.Cancel)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // Keep size and position of window
            DapConfUserSettings.WindowLeft = this.Left;
            DapConfUserSettings.WindowTop = this.Top;

            ignoreActivateEvent = false;
            frmPerformance.IgnoreChanges(false);
            frmPerformance.Left = this.Left;
            frmPerformance.Top = this.Top;
            currentForm = frmPerformance;
            frmPerformance.Show();
            frmPerformanceLoaded = true;

            HideAllOtherWindows();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Clicked to save the current system
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void ButtonSaveSystem_Click(object sender, EventArgs e)
        {
            bool mustRestart = false;
            Dictionary<FrmMain.AppIDs,bool> dataOk = null;
            StringBuilder builder = new StringBuilder();
            bool saveAnyway = false;
            string msg = string.Empty;
            bool saveSystem = true;

            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.SHOW_FUNCTION_CALL, "ButtonSaveSystem_Click");

            if (this.ApplyChanges(sender) == DialogResult.Cancel)
            {
                return;
            }
            
            // CompareTo returning 0 means the project equals the baseline taken at load, import or
            // last save.
            if (prjData.CompareTo(initProjectData) == 0)
            {
                DialogResult dr;
                dr = MsgBox.Show(this.ButtonSaveSystem.FindForm(),
                                  "Nothing has changed!\n\nDo you want to save the files anyway?",
                                  General.AppTitle,
                                  MessageBoxButtons.YesNo,
                                  MessageBoxIcon.Question);
                if(dr == DialogResult.No)
                {
                    return;
                }

                // An unchanged save is allowed but does not trigger a reboot of the access point.
                saveAnyway = true;
                rebootDap = false;
            }

            leftMenuButton = LeftMenuButtons.Save;
            frmStatus.Left = this.Left;
            frmStatus.Top = this.Top;
            frmStatus.PictureBoxSave.Visible = true;
            // Pixel layout of the status list for the save view, leaving room for the save picture
            // above it.
            frmStatus.ListViewActions.Top = 90;
            frmStatus.ListViewActions.Height = 484;
            currentForm = frmStatus;
            frmStatus.Show();
            HideAllOtherWindows();  

            // Services are checked and stopped only outside PC-less mode; the PC-less path saves
            // directly with no deactivation step.
            if (!PrjData.IsPCLessMode())
            {
                if (frmStatus.SystemIsActive())
                {
                    // Configured system must be deactivated before it can be saved.
                    // Found services will be stopped.
                    dataOk = DetermineApplicationsToStop(saveAnyway);
                    foreach (FrmMain.AppIDs app in dataOk.Keys)
                    {
                        if (dataOk[app])
                        {
                            // The comma goes in front of every name except the first, e.g. "DHCP
                            // server, TFTP server".
                            if (builder.Length > 0)
                            {
                                builder.Append(", ");
                            }
                            switch (app)
                            {
                                case FrmMain.AppIDs.Dds:
                                    builder.Append("DDS service");
                                    break;

                                case FrmMain.AppIDs.Dhcp:
                                    builder.Append("DHCP server");
                                    break;

                                case FrmMain.AppIDs.Diag:
                                    builder.Append("DiagMonitor");
                                    break;

                                case FrmMain.AppIDs.Fwu:
                                    builder.Append("FWU service");
                                    break;

                                case FrmMain.AppIDs.Mngr:
                                    builder.Append(dccfg.ProductName);
                                    break;

                                case FrmMain.AppIDs.Pcr:
                                    builder.Append("PCR service");
                                    break;

                                case FrmMain.AppIDs.Tftp:
                                    builder.Append("TFTP server");
                                    break;
                            }
                        }
                    }
                    // If every application must be stopped the whole system is described as being
                    // deactivated; if only some must be, they are listed by name. With none
                    // running, msg stays empty and saving continues with no prompt.
                    if (dataOk.ContainsValue(true))
                    {
                        if (!dataOk.ContainsValue(false))
                        {
                            msg = "The system must be deactivated before it can be saved!\n\nDeactivate system now?";
                        }
                        else
                        {
                            msg =  General.Format("{0}\n{1}\n\n{2}",
                                        "The following applications must be stopped before the system can be saved:",
                                        builder,
                                        "Deactivate them now?");
                        }
                    }

                    // When a prompt is shown, saving only proceeds on Yes and a successful
                    // deactivation; No, Cancel or a failed deactivation all leave the files
                    // unsaved.
                    if (msg.Length > 0)
                    {
                        saveSystem = false;
                        DialogResult result = MsgBox.Show(this.ButtonSaveSystem.FindForm(),
                                       msg,
                                       General.AppWarning,
                                       MessageBoxButtons.YesNoCancel,
                                       MessageBoxIcon.Warning);
                        if (result == DialogResult.Yes)
                        {
                            if (frmStatus.DeactivateApplications(dataOk))
                            {
                                saveSystem = true;
                                // Applications stopped here must be started again after the save,
                                // so the restart flag and the list of stopped apps are passed to
                                // SaveSystem.
                                mustRestart = true;
                            }
                            else
                            {
                                MsgBox.Show(this.ButtonSaveSystem.FindForm(),
                                            General.Format("Deactivation failed!\nCannot save system {0}.", prjData.SystemName),
                                            General.AppWarning,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                            }
                        }
                    }                 
                }

                if (saveSystem)
                {
                    // Save files
                    this.SaveSystem(mustRestart, dataOk, builder);
                    frmStatus.SaveCompleted();
                }
            } 
            else
            {
                this.SavePCLessSystem();
            }          
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Called if 'ButtonSaveSystem' changed 'Enabled' state.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void ButtonSaveSystem_EnabledChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            
            if (ButtonSaveSystem.Enabled)
            {
                // The help label shows through only while saving is disabled, explaining why the
                // button cannot be used.
                LabelSaveHelp.SendToBack();
            }
            else
            {
                LabelSaveHelp.BringToFront();
            }
        }

        /// <summary>
        /// Displays the sip settings window.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void ButtonSipSettings_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.SHOW_FUNCTION_CALL, "ButtonSipSettings_Click");

            // Check if "dat" window has been viewed or edited before we leave the system.
            if (this.ApplyChanges(sender) == DialogResult.Cancel)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // Keep size and position of window
            DapConfUserSettings.WindowLeft = this.Left;
            DapConfUserSettings.WindowTop = this.Top;

            ignoreActivateEvent = false;
            frmSipSettings.IgnoreChanges(false);
            frmSipSettings.Left = this.Left;
            frmSipSettings.Top = this.Top;
            currentForm = frmSipSettings;
            frmSipSettings.Show();
            frmSipSettingsLoaded = true;

            HideAllOtherWindows();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Displays the main system configuration window.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void ButtonSystemConfiguration_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.SHOW_FUNCTION_CALL, "ButtonSystemConfiguration_Click");

            // Check if "dat" window has been viewed or edited before we leave the system.
            if (this.ApplyChanges(sender) == DialogResult.Cancel)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // Keep size and position of window
            DapConfUserSettings.WindowLeft = this.Left;
            DapConfUserSettings.WindowTop = this.Top;

            ignoreActivateEvent = false;
            frmSystemConfiguration.IgnoreChanges(false);
            frmSystemConfiguration.Left = this.Left;
            frmSystemConfiguration.Top = this.Top;
            currentForm = frmSystemConfiguration;
            frmSystemConfiguration.Show();
            frmSystemConfigurationLoaded = true;

            HideAllOtherWindows();
            this.Cursor = Cursors.Default;
        }

        #endregion

        #region Public/Private methods ================================================
  
        /// <summary>
        /// Check if these mandatory files are present in current folder or not.
        /// </summary>
        private void CheckMandatoryFilesPresent()
        {
            string missingFile = string.Empty;

            string currDir = Application.StartupPath;

            Diag.TraceProgramFlow();
            // Only the first missing file is reported; dapconf.exe.config is checked only once
            // dc_config.ini exists.
            if (!File.Exists(Path.Combine(currDir, "dc_config.ini")))
            {
                missingFile = "dc_config.ini";
            }
            else if (!File.Exists(Path.Combine(currDir, "dapconf.exe.config")))
            {
                missingFile = "dapconf.exe.config";
            }

            if (missingFile.Length > 0)
            {
                MsgBox.Show(this,
                            General.Format("The file {0} is missing!\nPlease copy {0} to folder {1}.\n\nProgram aborted.", missingFile, currDir),
                            General.AppError,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                // The designer also builds this form and must not shut down, so termination only
                // happens at run time.
                if (!DesignMode)
                {
                    TerminateProgram();
                }
            }
        }

        /// <summary>
        /// Draw a closed window to the display.
        /// </summary>
        /// <param name="gr">Graphics context of main window.</param>
        /// <param name="drawLine">If true, a separation line is drawn.</param>
        private void DrawBorder(Graphics gr, bool drawLine)
        {
            Diag.TraceProgramFlow();
            using (Pen p = new Pen(LineColor, 1))
            {
                // The frame spans from the left edge of the General button to the right edge of
                // the Customer button, less 2 pixels for the pen.
                int width = ButtonCustomer.Left + ButtonCustomer.Width - this.ButtonGeneral.Left - 2;
                int top = this.ButtonGeneral.Top + this.ButtonGeneral.Height + 4;
                // With the Apply button visible the frame stops 4 pixels above the Exit button;
                // otherwise it reaches Exit's bottom edge.
                if (this.ButtonApply.Visible)
                {
                    gr.DrawRectangle(p, this.ButtonGeneral.Left, top, width, this.ButtonExit.Top - top - 4);
                }
                else
                {
                    gr.DrawRectangle(p, this.ButtonGeneral.Left, top, width, this.ButtonExit.Top + this.ButtonExit.Height - top);
                }
                if (drawLine)
                {
                    // The separator is drawn 30 pixels below the frame top, across its full width.
                    gr.DrawLine(p, this.ButtonGeneral.Left, top + 30, this.ButtonGeneral.Left + width, top + 30);
                }
            }
        }

        /// <summary>
        /// Ask for a destination folder. If accepted, all project files will be 
        /// copied and compressed int one zip file.
        /// </summary>
        /// <returns>True if the export file has been created.</returns>
        private bool ExportSystem()
        {
            bool retVal = false;

            Diag.TraceProgramFlow();
            
            // Select export folder
            sfd.DefaultExt = ".zip";
            sfd.Filter = "zip file (*.zip)|*.zip";
            // The default name is system name plus date and 12-hour time, e.g.
            // "Site1_240315_0230.zip"; hh has no AM/PM, so a morning and an afternoon export can
            // propose the same name.
            sfd.FileName = General.Format("{0}_{1}.zip", prjData.SystemName, DateTime.Now.ToString("yyMMdd_hhmm", System.Globalization.CultureInfo.InvariantCulture));
            sfd.InitialDirectory = DapConfUserSettings.ExportFolder;
            sfd.Title = "Save export file";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                if (sfd.FileName.Length > 0)
                {
                    string dir = Path.GetDirectoryName(sfd.FileName);

                    this.Cursor = Cursors.WaitCursor;
                    // The export folder is written back only when it changed, so it is remembered
                    // for the next export.
                    if (!dir.Equals(DapConfUserSettings.ExportFolder, StringComparison.InvariantCultureIgnoreCase))
                    {
                        DapConfUserSettings.ExportFolder = dir;
                    }
                    if (CreateZipFile(sfd.FileName))
                    {
                        retVal = true;
                    }
                    else
                    {
                        MsgBox.Show(this.ButtonExport.FindForm(),
                                    "Error creating export file!",
                                    General.AppWarning,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    }
                    this.Cursor = Cursors.Default;
                }
            }
            else
            {
                // Cancelling the save dialog is reported to the user as an aborted export and
                // returns false.
                MsgBox.Show(this.ButtonExport.FindForm(),
                            "No export folder selected!\n\nExport aborted.",
                            General.AppWarning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
            }

            return retVal; 
        }

        /// <summary>
        /// Program has terminated; Save state of main window if everything is ok.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Arguments of the event.</param>
        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            Diag.TraceProgramFlow();

            // If termination has not been properly signalled terminate main window now; a window
            // the user closes ends the program as Exit does, a page that DeleteLoadedForms closes does not.
            if(mustTerminate && leftMenuButton != LeftMenuButtons.Exit)
            {
                this.ExitProgram(false);
            }
            else if (!mustTerminate && !deletingForms)
            {
                this.ExitProgram(true);
            }
   
        }
    
        #endregion Public/Private methods
    }
}
