/*
 * Runs the main form's left-menu navigation and its startup helpers for the DAP Configurator. Each
 * left-menu handler records the pressed button in leftMenuButton, asks ApplyChanges whether
 * pending edits may be left, then moves the single shared form position onto the chosen child form
 * and hides every other form in formCollection. The child forms, per-form delegate tables and the
 * current ProjectData all live in static fields, so InititalizeForms must run before any handler
 * uses them. HandleMultiBandData and SelectMultiBandArea check the multiband setting kept both in
 * the registry and in encrypted user settings, and abort the program when the two disagree.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IPDect.CommonLibrary;
using IPDect.EncryptionLibrary;
using IPDect.DataLibrary;

namespace DapConfigurator
{
    /// <summary>The main form of the DAP Configurator.</summary>
    public partial class FrmMain : MyForm
    {
        #region Variables

        #region Private

        #region Static

        // field variables
        private static IWin32Window currentForm;
        /// <summary>
        /// Application configuration holding the DECT area, the candidate Frequencies list and the
        /// active MultiBand entry that the multiband code reads and replaces.
        /// </summary>
        private static DCAppConfig dccfg;
        /// <summary>
        /// Per-form apply delegates looked up by CallingForm's result; ButtonApply_Click treats a
        /// true return as a successful apply.
        /// </summary>
        private static Dictionary<FormIDs, FormApplyChanges> formApplyChanges;
        /// <summary>
        /// Per-form delegates that reload a form's original values when the user cancels edits.
        /// </summary>
        private static Dictionary<FormIDs, FormRestoreConfiguration> formRestoreConfiguration;
        /// <summary>
        /// Per-form delegates that load defaults and return whether the form's status changed,
        /// which drives SetButtonMoreText.
        /// </summary>
        private static Dictionary<FormIDs, FormRestoreDefaults> formRestoreDefault;
        private static FrmAbout frmAbout;
        private static FrmCustomer frmCustomer;
        /// <summary>
        /// Set once the customer form has been shown through its menu button.
        /// </summary>
        private static bool frmCustomerLoaded = false;
        private static FrmDectSettings frmDectSettings;
        private static bool frmDectSettingsLoaded = false;
        private static FrmGeneral frmGeneral;
        private static FrmHome frmHome;
        private static FrmIPSettings frmIpSettings;
        private static FrmNetworkSettings frmNetworkSettings;
        private static FrmNwkPCLessSettings frmNwkPCLessSettings;
        private static FrmPbxSettings frmPbxSettings;
        private static FrmPerformance frmPerformance;
        private static FrmSipSettings frmSipSettings;
        private static FrmStatus frmStatus;
        private static FrmSystemConfiguration frmSystemConfiguration;
        /// <summary>
        /// Raised around modal dialogs and message boxes so Activated handlers that read
        /// IgnoreActivateEvent skip the reactivation they cause.
        /// </summary>
        private static bool ignoreActivateEvent = false;
        /// <summary>
        /// Snapshot of the project data that ButtonHome_Click refreshes whenever the initialized
        /// current data no longer compares equal to it.
        /// </summary>
        private static ProjectData initProjectData;
        /// <summary>
        /// Last left-menu button pressed; handlers set it before calling ApplyChanges, and
        /// MustApplyChanges skips its prompt when it is Save.
        /// </summary>
        private static LeftMenuButtons leftMenuButton = LeftMenuButtons.Unknown;
        private static bool multipleSystems;
        /// <summary>
        /// Held in a static field so the named mutex object stays alive for the process's lifetime
        /// and later instances can detect it.
        /// </summary>
        private static Mutex mutex;
        private static ProjectData prjData;
        /// <summary>
        /// Parent folder whose direct subfolders RemoveEmptyDataFolders scans and prunes.
        /// </summary>
        private static string systemFolder;

        #endregion Static
        #region NonStatic

        #endregion NonStatic

        #endregion Private

        #region Internal

        #region Static

        // field variables

        #endregion Static
        #region NonStatic

        // field variables
        internal Button ButtonModify;
        /// <summary>
        /// Status-bar label that the button handlers update after apply, cancel and default
        /// actions.
        /// </summary>
        internal ToolStripStatusLabel ToolStripStatusLabelStatus;

        #endregion NonStatic

        #endregion Internal

        /// <summary>
        /// Used as the owner, through FindForm, for the delete prompt and for the DeleteSystem
        /// call.
        /// </summary>
        private Button ButtonDelete;
        private Button ButtonExport;

        #endregion Variables

        #region Properties

        #region Public

        #region Accessors

        #region Static

        /// <summary>Gets and sets the FrmAbout.</summary>
        public static FrmAbout FrmAbout { get { return frmAbout; } set { frmAbout = value; } }
        /// <summary>Gets and sets the FrmSipSettings.</summary>
        public static FrmSipSettings FrmSipSettings { get { return frmSipSettings; } set { frmSipSettings = value; } }
        /// <summary>Gets and sets the FrmStatus.</summary>
        public static FrmStatus FrmStatus { get { return frmStatus; } set { frmStatus = value; } }
        /// <summary>Gets and sets if the Activated event for a form should be ignored.</summary>
        public static bool IgnoreActivateEvent { get { return ignoreActivateEvent; } set { ignoreActivateEvent = value; } }
        /// <summary>Gets and sets the ProjectData for the current system.</summary>
        public static ProjectData PrjData { get { return prjData; } set { prjData = value; } }

        #endregion Static
        #region NonStatic

        #endregion NonStatic

        #endregion Accessors

        #endregion Public

        #endregion Properties

        #region Methods

        #region Private

        #region Static

        /// <summary>Handles the data for multiband DECT modules.</summary>
        private static void HandleMultiBandData()
        {
            // load multiband setting
            string data = EncryptionHandler.DecryptPassword(General.FromAsciiHex(DapConfUserSettings.Multiband));
            // Registry copy of the multiband setting; empty means the registry key has not been
            // created yet.
            string registryKeyData = RegKeys.GetMultiBand;
            bool selectMultiBand = false;

            Diag.TraceProgramFlow();

            // No registry key yet: only a consistent first run may continue, either picking a
            // multiband area or taking the entry that matches the configured area.
            if (registryKeyData.Length == 0)
            {
                // Encrypted user settings still hold a multiband value while the area is not
                // Multiband, so the registry key was removed from outside the program and startup
                // is aborted.
                if ((data.Length > 0) && (dccfg.Area != Dect.Areas.Multiband))
                {
                    // region area but no longer multiband
                    Diag.ExceptAndThrow("Registry key modified!\n\nProgram aborted.");
                }
                else if (dccfg.Area == Dect.Areas.Israel)
                {
                    // Israel entries are chosen by country, so the user is always asked on this
                    // path.
                    selectMultiBand = true;
                }
                else
                {
                    // Takes a copy of the first Frequencies entry whose area equals the configured
                    // area; when no entry matches, MultiBand keeps whatever value it already had.
                    for (int i = 0; i < dccfg.Frequencies.Count; i++)
                    {
                        if (dccfg.Frequencies[i].Area == dccfg.Area)
                        {
                            // Cloned so later edits to dccfg.MultiBand leave the shared
                            // Frequencies entry untouched.
                            dccfg.MultiBand = (MultiBand)dccfg.Frequencies[i].Clone();
                            // A configured Multiband area still needs the user to choose a
                            // concrete area or country.
                            selectMultiBand = (dccfg.Area == Dect.Areas.Multiband);
                            break;
                        }
                    }
                }
            }
            else
            {
                // Registry key present: its comma-separated text is parsed into the active
                // MultiBand.
                dccfg.MultiBand = new MultiBand(registryKeyData);

                // In Multiband mode the user is asked again every start, with the stored value
                // offered as the cancel option.
                if (dccfg.Area == Dect.Areas.Multiband)
                {
                    selectMultiBand = true;
                }
                else if (dccfg.MultiBand.Area != dccfg.Area)
                {
                    // The stored area must equal the configured area unless the configuration is
                    // Multiband.
                    Diag.ExceptAndThrow("Area mismatch!\n\nProgram aborted.");
                }
                else if ((data.Length > 0) && (!data.Equals(registryKeyData, StringComparison.InvariantCultureIgnoreCase)))
                {
                    // region registry key but data does not match          
                    Diag.ExceptAndThrow("Registry key modified!\n\nProgram aborted.");
                }
            }

            // SelectMultiBandArea receives the original registry text so that cancelling can fall
            // back to it.
            if (selectMultiBand)
            {
                // have user select multiband area
                SelectMultiBandArea(registryKeyData);
            }

            // Rebuilds the canonical setting as two-digit hex fields; for example Area 2,
            // Frequency 1, carriers 0x1F and 0x00 and power 0x0A give "02,01,1F,00,0A".
            registryKeyData = General.Format("{0:X02},{1:X02},{2:X02},{3:X02},{4:X02}",
                (int)dccfg.MultiBand.Area, (int)dccfg.MultiBand.Frequency, dccfg.MultiBand.Carrier1,
                dccfg.MultiBand.Carrier2, dccfg.MultiBand.Power);
            // Country is appended only when known, so the example becomes "02,01,1F,00,0A,03" for
            // country value 3 and keeps five fields otherwise.
            if (dccfg.MultiBand.Country != Dect.Countries.Unknown)
            {
                registryKeyData = General.Format("{0},{1:X2}", registryKeyData, (int)dccfg.MultiBand.Country);
            }

            // save multiband setting
            DapConfUserSettings.Multiband = General.ToAsciiHex(EncryptionHandler.EncryptPassword(registryKeyData));

            // region create MultibandArea registry setting
            if (!RegKeys.SetMultiBandRegKey(registryKeyData))
            {
                // region register registry key error
                Diag.ExceptAndThrow("Error creating mandatory registry key!\n\nProgram aborted.");
            }

            // trace settings
            Diag.Trace(Diag.TraceLevels.Trace, General.Format("Area = {0}",
              dccfg.MultiBand.Area));
            // The remaining trace lines log each field of the final setting, with carriers and
            // power shown in hex.
            Diag.Trace(Diag.TraceLevels.Trace, General.Format("Frequency = {0}",
              dccfg.MultiBand.Frequency));
            Diag.Trace(Diag.TraceLevels.Trace, General.Format("Carriers1 = 0x{0:X2}",
              dccfg.MultiBand.Carrier1));
            Diag.Trace(Diag.TraceLevels.Trace, General.Format("Carriers2 = 0x{0:X2}",
              dccfg.MultiBand.Carrier2));
            Diag.Trace(Diag.TraceLevels.Trace, General.Format("Power = 0x{0:X2}",
              dccfg.MultiBand.Power));
            Diag.Trace(Diag.TraceLevels.Trace, General.Format("Country = {0}",
              dccfg.MultiBand.Country));
        }
        /// <summary>Hides all forms except the specified form.</summary>
        private static void HideAllOtherWindows()
        {
            // Compares references: only the form stored in currentForm stays visible, and forms
            // outside formCollection such as the About form are left alone.
            foreach (Form f in formCollection)
            {
                if (f == currentForm)
                {
                    f.Visible = true;
                }
                else
                {
                    // hide form
                    f.Visible = false;
                }
            }
        }

        /// <summary>Ignore user changes.</summary>
        /// <param name="message">The message to show.</param>
        /// <param name="changes">The changes to ignore.</param>
        /// <returns>DialogResult.Yes if the user wants to ignore changes, DialogResult.No or DialogResult.Cancel otherwise.</returns>
        private static DialogResult IgnoreChanges(string message, string changes)
        {
            // The value None is only a starting value, since ShowDialog's result replaces it.
            DialogResult result = DialogResult.None;

            Diag.TraceProgramFlow();

            using (FrmChanges frm = new FrmChanges())
            {
                frm.Changes = changes;
                // Prefixes the caller's message with the localized areYouSure text so each caller
                // supplies only the action-specific part.
                frm.Message = General.Format("{0} {1}", GetString("areYouSure"), message);
                result = frm.ShowDialog();
            }

            return result;
        }
        /// <summary>Initializes forms for use.</summary>
        private static void InititalizeForms()
        {
            Diag.TraceProgramFlow();

            // A non-null About form marks an earlier initialization, so the loaded forms are
            // deleted first with deletingForms raised during the deletion.
            if (frmAbout != null)
            {
                // region forms were already initialized
                deletingForms = true;
                DeleteLoadedForms();
                deletingForms = false;
            }

            // Each form that is still null afterwards is created; any form left non-null is reused
            // as it is.
            if (frmAbout == null)
            {
                frmAbout = new FrmAbout();
            }
            if (frmCustomer == null)
            {
                frmCustomer = new FrmCustomer();
            }
            if (frmDectSettings == null)
            {
                frmDectSettings = new FrmDectSettings();
            }
            if (frmGeneral == null)
            {
                frmGeneral = new FrmGeneral();
            }
            if (frmHome == null)
            {
                frmHome = new FrmHome();
            }
            if (frmIpSettings == null)
            {
                frmIpSettings = new FrmIPSettings();
            }
            if (frmNetworkSettings == null)
            {
                frmNetworkSettings = new FrmNetworkSettings();
            }
            if (frmNwkPCLessSettings == null)
            {
                frmNwkPCLessSettings = new FrmNwkPCLessSettings();
            }
            if (frmPbxSettings == null)
            {
                frmPbxSettings = new FrmPbxSettings();
            }
            if (frmPerformance == null)
            {
                frmPerformance = new FrmPerformance();
            }
            if (frmSipSettings == null)
            {
                frmSipSettings = new FrmSipSettings();
            }
            // A new status form subscribes to message-handler events once; a reused one has its
            // file watchers and timer stopped instead.
            if (frmStatus == null)
            {
                frmStatus = new FrmStatus();
                frmStatus.SubscribeToMessageHandlerEvents();
            }
            else
            {
                frmStatus.KillFileWatchersAndTimer();
            }
            if (frmSystemConfiguration == null)
            {
                frmSystemConfiguration = new FrmSystemConfiguration();
            }

            // region add forms to program collection
            formCollection.Clear();
            formCollection.Add(frmCustomer);
            formCollection.Add(frmDectSettings);
            formCollection.Add(frmGeneral);
            formCollection.Add(frmHome);
            formCollection.Add(frmIpSettings);
            formCollection.Add(frmNetworkSettings);
            formCollection.Add(frmNwkPCLessSettings);
            formCollection.Add(frmPbxSettings);
            formCollection.Add(frmPerformance);
            formCollection.Add(frmSipSettings);
            formCollection.Add(frmStatus);
            formCollection.Add(frmSystemConfiguration);

            // Runs last because the delegates refer to the form instances created above.
            CreateFormDelegates();
        }
        /// <summary>Checks if the application is already running.</summary>
        /// <returns>True if it is running, false otherwise.</returns>
        private static bool IsAlreadyRunning()
        {
            bool createdNew;
            // The mutex name is built from the executable's file name, so copies installed
            // elsewhere under the same file name share one instance check.
            FileSystemInfo assembly = new FileInfo(Assembly.GetExecutingAssembly().Location);

            // The Global prefix makes the name visible across user sessions; createdNew is false
            // when another process already created this mutex.
            mutex = new Mutex(true, General.Format("Global\\{0}", assembly.Name), out createdNew);
            if (createdNew)
            {
                // Ownership taken at creation is released at once; the check relies only on the
                // named object's existence, which the static field keeps alive.
                mutex.ReleaseMutex();
            }

            return !createdNew;
        }
        /// <summary>Prompts the user to view and/or apply changes.</summary>
        /// <param name="changes">The changes the user made.</param>
        /// <returns>Result of the user action.</returns>
        private static DialogResult MustApplyChanges(string changes)
        {
            // Yes is returned unchanged when the user pressed Save, meaning changes are applied
            // without asking.
            DialogResult result = DialogResult.Yes;

            Diag.TraceProgramFlow();

            if (leftMenuButton != LeftMenuButtons.Save)
            {
                using (FrmChanges frm = new FrmChanges())
                {
                    // The flag covers the whole modal dialog and is cleared once it has been
                    // disposed.
                    ignoreActivateEvent = true;
                    frm.Changes = changes;
                    frm.Message = GetString("keepChanges");
                    result = frm.ShowDialog();
                }

                ignoreActivateEvent = false;
            }

            return result;
        }
        /// <summary>Called when ping is done.</summary>
        /// <param name="sender">The object sending the message.</param>
        /// <param name="e">The event parameters.</param>
        private static void PingCompletedCallback(object sender, PingCompletedEventArgs e)
        {
            StringBuilder sb;

            Diag.TraceProgramFlow();

            // Cancelled and failed pings each end with their own message box and report nothing
            // about the reply.
            if (e.Cancelled)
            {
                MsgBox.Show("Ping canceled.", General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }

            if (e.Error != null)
            {
                MsgBox.Show(General.Format("Ping failed: {0}", e.Error), General.AppError, MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);

                return;
            }

            if (e.Reply != null)
            {
                sb = new StringBuilder();
                sb.AppendFormat("Ping status: {0}", e.Reply.Status.ToString());
                // Address, round trip, TTL, fragment flag and buffer size are shown only for a
                // successful reply; other statuses show just the status text.
                if (e.Reply.Status == IPStatus.Success)
                {
                    sb.AppendFormat("\n\nAddress: {0}", e.Reply.Address.ToString());
                    sb.AppendFormat("\nRoundTrip time: {0}", e.Reply.RoundtripTime);
                    sb.AppendFormat("\nTime to live: {0}", e.Reply.Options.Ttl);
                    sb.AppendFormat("\nDon't fragment: {0}", e.Reply.Options.DontFragment);
                    sb.AppendFormat("\nBuffer size: {0}", e.Reply.Buffer.Length);
                }

                // Raised before the message box and not cleared in this method.
                ignoreActivateEvent = true;

                MsgBox.Show(sb.ToString(), General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>Removes empty data folders (with a time stamp).</summary>
        private static void RemoveEmptyDataFolders()
        {
            // Timestamped data folders left without content are removed so they do not pile up
            // under the system folder.
            DirectoryInfo di;
            DirectoryInfo[] dirs;
            FileSystemInfo[] fileInfo;

            try
            {
                di = new DirectoryInfo(systemFolder);
                if (di.Exists)
                {
                    // Only direct subfolders are checked; a subfolder counts as empty only when it
                    // has neither files nor subfolders.
                    dirs = di.GetDirectories();
                    foreach (DirectoryInfo d in dirs)
                    {
                        fileInfo = d.GetFileSystemInfos();
                        if (fileInfo.GetLength(0) == 0)
                        {
                            d.Delete();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error, including one from Delete partway through, is only traced, and the
                // remaining folders are skipped.
                Diag.Trace(Diag.TraceLevels.Trace, ex);
            }
        }
        /// <summary>Ask user to select a multiband area.</summary>
        /// <param name="data">The multiband data.</param>
        private static void SelectMultiBandArea(string data)
        {
            string text;

            using (FrmCustom frm = new FrmCustom())
            {
                // The prompt's noun, country, applies to Israel; other areas switch it to
                // frequency or country below.
                text = "country";
                frm.FormIcon = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("DapConfigurator.Resources.world.ico"),
                 32, 32);

                // add country names to combobox
                if (dccfg.Area == Dect.Areas.Israel)
                {
                    // For Israel the combobox lists only the Israel entries, so its indexes are
                    // offsets from the first Israel entry in Frequencies.
                    for (int i = 0; i < dccfg.Frequencies.Count; i++)
                    {
                        if (dccfg.Frequencies[i].Area == Dect.Areas.Israel)
                        {
                            frm.ComboBoxChoices.Items.Add(dccfg.Frequencies[i].Country.ToString());
                        }
                    }
                }
                else
                {
                    text = "frequency or country";
                    // Here every Frequencies entry gets one item in list order, so a combobox
                    // index equals a Frequencies index.
                    for (int i = 0; i < dccfg.Frequencies.Count; i++)
                    {
                        if (dccfg.Frequencies[i].Area == Dect.Areas.Israel)
                        {
                            frm.ComboBoxChoices.Items.Add(dccfg.Frequencies[i].Country.ToString());
                        }
                        else
                        {
                            frm.ComboBoxChoices.Items.Add(dccfg.Frequencies[i].Area.ToString());
                        }
                    }
                    // The extra last item triggers the reset branch after the dialog closes.
                    frm.ComboBoxChoices.Items.Add("Reset multiband settings");
                }

                string ret = string.Empty;
                // check if there are any saved multiband settings
                if (data.Length > 0)
                {
                    // yes, get it
                    MultiBand mb = new MultiBand(data);

                    // The cancel hint names the previously stored area, but it is shown only when
                    // the configured area is Multiband.
                    ret = General.Format("\n\nPress cancel to continue with previous settings ({0}).", mb.Area.ToString());
                }

                frm.LabelQuestion.Text = General.Format("Please select {0} to use.{1}", text, (dccfg.Area == Dect.Areas.Multiband) ? ret : string.Empty);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Choosing the reset item clears both stored copies, saves the user settings,
                    // and then ends the program so it restarts without a multiband value.
                    if ((dccfg.Area != Dect.Areas.Israel) && (frm.ComboBoxChoices.SelectedIndex == (frm.ComboBoxChoices.Items.Count - 1)))
                    {
                        RegKeys.SetMultiBandRegKey(string.Empty);
                        DapConfUserSettings.Multiband = string.Empty;
                        Diag.Trace(Diag.TraceLevels.Trace, "Saving user settings");
                        UserSettings.Save();
                        Diag.ExceptAndThrow("Multiband settings reset!\n\nProgram must be restarted now");
                    }

                    // set multiband area based on combobox selection
                    int i1 = 0;
                    // Finds the first Israel entry; for example with Frequencies [Europe, US,
                    // Israel A, Israel B] i1 becomes 2 and combobox index 1 selects
                    // Frequencies[3], which requires the Israel entries to be consecutive.
                    if (dccfg.Area == Dect.Areas.Israel)
                    {
                        while (dccfg.Frequencies[i1].Area != Dect.Areas.Israel)
                        {
                            i1++;
                        }
                    }

                    // Cloned so the active setting does not share an object with the Frequencies
                    // list.
                    dccfg.MultiBand = (MultiBand)dccfg.Frequencies[frm.ComboBoxChoices.SelectedIndex + i1].Clone();
                }
                else if ((dccfg.Area == Dect.Areas.Israel) || (data.Length == 0))
                {
                    // exit because Israel don't have multiband-area, or because user doesn't want to select a country
                    Diag.ExceptAndThrow("No country selection made!\n\nProgram aborted.");
                }
                else
                {
                    // Cancel with a stored value keeps the previous multiband settings.
                    dccfg.MultiBand = new MultiBand(data);
                }

                // Lets pending window messages run after the modal dialog closes.
                Application.DoEvents();
            }
        }
        /// <summary>Checks if any of the processes necessary for handling a system is running.</summary>
        /// <returns>True if any is running, false otherwise.</returns>
        private static bool SystemActive()
        {
            // Returns true as soon as any one of the three named services reports running.
            return ServiceHandler.ServiceRunning("DAP-DDS") || ServiceHandler.ServiceRunning("FWU") || ServiceHandler.ServiceRunning("DAP-PCR");
        }
        /// <summary>Checks if any of the processes necessary for handling a PC-less system is running.</summary>
        /// <returns>True if any is running, false otherwise.</returns>
        private static bool SystemActivePcLess()
        {
            Diag.TraceProgramFlow();

            // PC-less systems count as active when the status form sees the DHCP program, or when
            // the integrated TFTP server is configured and its service is running; the status form
            // must already exist.
            return frmStatus.ProgramRunning(AppIDs.Dhcp) ||
                ((prjData.Settings.TftpServerType == Network.TftpServerTypes.Integrated) && ServiceHandler.ServiceRunning("3CTftpSvc"));
        }

        #endregion Static
        #region NonStatic

        /// <summary>Apply changes to the click event handler.</summary>
        /// <param name="sender">The object sending the message.</param>
        /// <param name="e">The event parameters.</param>
        private void ButtonApply_Click(object sender, EventArgs e)
        {
            // The sender is mapped to the form it belongs to, and Unknown senders are ignored.
            FormIDs f = CallingForm(sender);

            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.Trace, f.ToString(), ": ButtonApply_Click");

            if ((f != FormIDs.Unknown) && formApplyChanges[f]())
            {
                // After a successful apply some left-menu buttons are disabled, with both flags
                // passed as false.
                EnableOrDisableSomeLeftMenuButtons(false, false);
                ToolStripStatusLabelStatus.Text = GetString("configurationApplied");
            }
        }
        /// <summary>Cancel changes to the click event handler.</summary>
        /// <param name="sender">The object sending the message.</param>
        /// <param name="e">The event parameters.</param>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.Trace, "ButtonCancel_Click");

            // The restore runs only when the user confirms with Yes in the ConfigurationChanged
            // prompt.
            if (ConfigurationChanged(sender, GetString("restoreValues")) == DialogResult.Yes)
            {
                FormIDs f = CallingForm(sender);

                if (f != FormIDs.Unknown)
                {
                    formRestoreConfiguration[f]();

                    ToolStripStatusLabelStatus.Text = GetString("orginalValuesRestored");
                }
            }
        }
        /// <summary>Display customers for current systems.</summary>
        /// <param name="sender">The object sending the message.</param>
        /// <param name="e">The event parameters.</param>
        private void ButtonCustomer_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.Trace, "ButtonCustomer_Click");

            // Cancel leaves the user on the current form with pending changes kept.
            if (ApplyChanges(sender) == DialogResult.Cancel)
            {
                return;
            }

            Cursor = Cursors.WaitCursor;

            // The main window's position is stored in user settings and copied to the customer
            // form so every screen appears in the same place.
            DapConfUserSettings.WindowLeft = Left;
            DapConfUserSettings.WindowTop = Top;

            ignoreActivateEvent = false;
            // Change tracking on the form is re-enabled each time it is shown.
            frmCustomer.IgnoreChanges(false);
            frmCustomer.Left = Left;
            frmCustomer.Top = Top;
            currentForm = frmCustomer;
            frmCustomer.Show();
            frmCustomerLoaded = true;
            // Must follow the currentForm assignment, since HideAllOtherWindows keeps only that
            // form visible.
            HideAllOtherWindows();

            Cursor = Cursors.Default;
        }
        /// <summary>Display supported DECT settings for the current system.</summary>
        /// <param name="sender">The object sending the message.</param>
        /// <param name="e">The event parameters.</param>
        private void ButtonDectSettings_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.Trace, "ButtonDectSettings_Click");

            if (ApplyChanges(sender) == DialogResult.Cancel)
            {
                return;
            }

            Cursor = Cursors.WaitCursor;

            // Same flow as the customer button: save position, place the DECT settings form there,
            // show it and hide the rest.
            DapConfUserSettings.WindowLeft = Left;
            DapConfUserSettings.WindowTop = Top;

            ignoreActivateEvent = false;
            frmDectSettings.IgnoreChanges(false);
            frmDectSettings.Left = Left;
            frmDectSettings.Top = Top;
            currentForm = frmDectSettings;
            frmDectSettings.Show();
            frmDectSettingsLoaded = true;
            HideAllOtherWindows();

            Cursor = Cursors.Default;
        }
        /// <summary>Sets the defaults to the click event handler.</summary>
        /// <param name="sender">The object sending the message.</param>
        /// <param name="e">The event parameters.</param>
        private void ButtonDefault_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.Trace, "ButtonDefault_Click");

            if (ConfigurationChanged(sender, GetString("useDefaultValues")) == DialogResult.Yes)
            {
                FormIDs f = CallingForm(sender);

                if (f != FormIDs.Unknown)
                {
                    // The delegate's result tells whether the form's status changed, which sets
                    // the More button's text.
                    bool statusChanged = formRestoreDefault[f]();

                    SetButtonMoreText(statusChanged);

                    ToolStripStatusLabelStatus.Text = GetString("defaultValuesRestored");
                }
            }
        }
        /// <summary>Delete selected system from MMC and the disk.</summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The event parameters.</param>
        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.Trace, "ButtonDelete_Click");

            // Set before ApplyChanges so the change prompt knows which action is pending.
            leftMenuButton = LeftMenuButtons.Delete;

            if (ApplyChanges(sender) == DialogResult.Cancel)
            {
                return;
            }

            // With no system selected, the home form is shown for a choice only when several
            // systems exist; with a single system nothing is deleted.
            if (frmHome.TextBoxSelectedSystem.Text.Length == 0)
            {
                if (multipleSystems)
                {
                    // show select form
                    MsgBox.Show(ButtonDelete.FindForm(), GetString("selectSystemDelete"), General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    frmHome.Left = Left;
                    frmHome.Top = Top;
                    currentForm = frmHome;
                    frmHome.Show();
                    HideAllOtherWindows();
                }
            }
            else
            {
                DeleteSystem(ButtonDelete.FindForm(), frmHome.TextBoxSelectedSystem.Text);
            }

            // Afterwards the user stays in Modify mode when it is still enabled; otherwise the
            // home screen is shown, which runs the change check again.
            if (ButtonModify.Enabled)
            {
                leftMenuButton = LeftMenuButtons.Modify;
            }
            else
            {
                leftMenuButton = LeftMenuButtons.Home;
                ButtonHome_Click(sender, e);
            }
            // Top-menu buttons are refreshed for the current PBX type with both flags false.
            EnableOrDisableTopMenuButtons(prjData.PbxType, false, false);
        }
        /// <summary>Call button download selection form to the click event handler.</summary>
        /// <param name="sender">The object sending the message.</param>
        /// <param name="e">The event parameters.</param>
        private void ButtonDownload_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.Trace, "ButtonDownload_Click");

            leftMenuButton = LeftMenuButtons.Download;

            if (ApplyChanges(sender) == DialogResult.Cancel)
            {
                return;
            }

            // show download system
            frmHome.Left = Left;
            frmHome.Top = Top;
            currentForm = frmHome;
            frmHome.Show();
            HideAllOtherWindows();
            // The download panel is brought forward only when the home or select panel was
            // showing.
            if (frmHome.PanelHome.Visible || frmHome.PanelSelect.Visible)
            {
                frmHome.PanelDownload.Visible = true;
                frmHome.PanelDownload.BringToFront();
            }

            // Runs after the home form is visible and its download panel is in front.
            frmHome.DownloadSystem();
        }
        /// <summary>Call button exit to the click event handler.</summary>
        /// <param name="sender">The object sending the message.</param>
        /// <param name="e">The event parameters.</param>
        private void ButtonExit_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.Trace, "ButtonExit_Click");

            leftMenuButton = LeftMenuButtons.Exit;

            if (ApplyChanges(sender) == DialogResult.Cancel)
            {
                return;
            }

            // Reached only when the user did not cancel the pending-changes prompt.
            ExitProgram(true);
        }
        /// <summary>Export selected system.</summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The event parameters.</param>
        private void ButtonExport_Click(object sender, EventArgs e)
        {
            // Stays false unless ExportSystem runs and reports that the selected system was
            // modified.
            bool exportSelectedModified = false;

            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.Trace, "ButtonExport_Click");

            leftMenuButton = LeftMenuButtons.Export;

            if (ApplyChanges(sender) == DialogResult.Cancel)
            {
                return;
            }

            // Export checks the loaded project's system name, whereas delete checks the home
            // form's selection text box.
            if (prjData.SystemName.Length == 0)
            {
                if (multipleSystems)
                {
                    // show select system
                    MsgBox.Show(ButtonExport.FindForm(), GetString("selectSystemExport"), General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    frmHome.Left = Left;
                    frmHome.Top = Top;
                    currentForm = frmHome;
                    frmHome.Show();
                    HideAllOtherWindows();
                }
            }
            else
            {
                // The result decides whether the screens are rebuilt below.
                exportSelectedModified = ExportSystem();
            }

            if (exportSelectedModified)
            {
                // An open system is reloaded through the Modify handler; otherwise the home screen
                // is shown.
                if (ButtonModify.Enabled)
                {
                    // export open system
                    leftMenuButton = LeftMenuButtons.Modify;
                    ButtonModify_Click(sender, e);
                }
                else
                {
                    leftMenuButton = LeftMenuButtons.Home;
                    ButtonHome_Click(sender, e);
                }
                EnableOrDisableTopMenuButtons(prjData.PbxType, false, false);
                // Left-menu buttons are enabled only when at least one system exists, with PC-less
                // mode passed through.
                EnableOrDisableSomeLeftMenuButtons((systemCount > 0), dccfg.PCLessMode);
            }
        }
        /// <summary>Call button home to the click event handler.</summary>
        /// <param name="sender">The object sending the message.</param>
        /// <param name="e">The event parameters.</param>
        private void ButtonHome_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.Trace, "ButtonHome_Click");

            leftMenuButton = LeftMenuButtons.Home;

            if (ApplyChanges(sender) == DialogResult.Cancel)
            {
                return;
            }

            // add default cache properties - needed if IP parent address is set by user to compare equal later in code
            prjData.Initialize(dccfg);
            // Comparison happens after Initialize, so the snapshot taken here already holds the
            // default cache properties and later comparisons match.
            if (prjData.CompareTo(initProjectData) != 0)
            {
                initProjectData = (ProjectData)prjData.Clone();
            }

            // show first form
            frmHome.Left = Left;
            frmHome.Top = Top;
            currentForm = frmHome;
            frmHome.Show();
            HideAllOtherWindows();
            // Switches back to the home panel when the select or download panel was in front.
            if (frmHome.PanelSelect.Visible || frmHome.PanelDownload.Visible)
            {
                frmHome.PanelHome.Visible = true;
                frmHome.PanelHome.BringToFront();
            }

            // Some left-menu buttons are disabled on the home screen, with PC-less mode passed
            // through.
            EnableOrDisableSomeLeftMenuButtons(false, dccfg.PCLessMode);

        }

        #endregion NonStatic

        #endregion Private

        #endregion Methods
    }
}
