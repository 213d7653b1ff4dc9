using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using IPDect.CommonLibrary;
using IPDect.DataLibrary;
using Microsoft.Win32;

namespace DapConfigurator
{
    /// <summary>
    /// The start of the program and the members of the main form that the menu, the pages and the
    /// start-up chain (FrmMain_Load) use.
    /// </summary>
    public partial class FrmMain : MyForm
    {
        #region Constants

        /// <summary>Offset of the firmware update API port from the first DAP controller port.</summary>
        internal const int FwuPortOffset = 10;
        /// <summary>Version of the application configuration file this program reads.</summary>
        internal const int AppConfigFileVersion = 11;
        /// <summary>Length of a valid DAP package file name.</summary>
        internal const int FileNameLength = 12;

        /// <summary>Registry key an installer writes for this program.</summary>
        private const string ProgramRegistryKey = @"SOFTWARE\Zentevik\DAP Controller";

        #endregion Constants

        #region Variables

        private static CommandLine commandLine;
        private static int cpuSpeed;
        private static string dataDir = string.Empty;
        private static string dataDirRegKey = string.Empty;
        private static bool debugMode;
        private static bool deletingForms;
        private static Defaults defData;
        private static bool expertMode;
        private static Dictionary<FormIDs, FormConfigurationChanged> formConfigurationChanged;
        private static Dictionary<FormIDs, FormDataGetChanges> formGetChanges;
        private static Dictionary<FormIDs, FormIgnoreChanges> formIgnoreChanges;
        private static bool frmAboutLoaded;
        private static bool frmGeneralLoaded;
        private static bool frmIpSettingsLoaded;
        private static bool frmNetworkSettingsLoaded;
        private static bool frmNwkPCLessSettingsLoaded;
        private static bool frmPbxSettingsLoaded;
        private static bool frmPerformanceLoaded;
        private static bool frmSipSettingsLoaded;
        private static bool frmSystemConfigurationLoaded;
        private static Form frmStartup;
        private static bool labMode;
        private static bool memCheck = true;
        private static bool menuEnabled;
        private static bool mustTerminate;
        private static string myDefaultGateway = string.Empty;
        private static string myIPAddress = string.Empty;
        private static string mySubnetMask = string.Empty;
        private static int pswdRetry = 3;
        private static bool rebootDap;
        private static bool restartDds;
        private static bool terminated;
        private static long totalRam;
        private static readonly ResourceManager strings = new ResourceManager("DapConfigurator.Resources.Strings", typeof(FrmMain).Assembly);

        private System.ComponentModel.IContainer components;
        private readonly SynchronizationContext uiContext;

        // designer controls
        internal Button ButtonApply;
        internal Button ButtonCancel;
        internal Button ButtonDefault;
        internal Button ButtonMore;
        internal Label LabelHeader;
        internal Label LabelName;
        private Button ButtonCustomer;
        private Button ButtonDectSettings;
        private Button ButtonDownload;
        private Button ButtonExit;
        private Button ButtonGeneral;
        private Button ButtonHome;
        private Button ButtonImport;
        private Button ButtonIpSettings;
        private Button ButtonNetworkSettings;
        private Button ButtonNewSystem;
        private Button ButtonPbxSettings;
        private Button ButtonPerformanceEmailSettings;
        private Button ButtonSaveSystem;
        private Button ButtonSipSettings;
        private Button ButtonStatus;
        private Button ButtonSystemConfiguration;
        private ContextMenuStrip ContextMenuStripForm;
        private FolderBrowserDialog fbd;
        private Label LabelSaveHelp;
        private PictureBox PictureBoxAbout;
        private SaveFileDialog sfd;
        private ToolStripMenuItem startDiagMonitorToolStripMenuItem;
        private StatusStrip StatusStripMain;
        private System.Windows.Forms.Timer TimerStatus;
        private ToolStripMenuItem ToolStripMenuItemStartExplorer;
        private ToolStripStatusLabel ToolStripStatusLabelMode;
        private ToolStripStatusLabel ToolStripStatusLabelOemName;
        private ToolStripStatusLabel ToolStripStatusLabelOperationalMode;
        private ToolTip ToolTipMain;

        #endregion Variables

        #region Constructor and start

        /// <summary>Creates the main form; every settings page runs this constructor too.</summary>
        public FrmMain()
        {
            InitializeComponent();
            uiContext = SynchronizationContext.Current;
        }

        /// <summary>The start of the program.</summary>
        /// <param name="args">Switches such as ExpertMode=true or -ShowReg.</param>
        [STAThread]
        static void Main(string[] args)
        {
            dccfg = new DCAppConfig();
            terminated = mustTerminate = false;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            if (IsAlreadyRunning())
            {
                return;
            }

            commandLine = new CommandLine(args);
            Application.EnableVisualStyles();
            frmStartup = new FrmStartup();
            frmStartup.Show();
            Application.DoEvents();
            Application.Run(new FrmMain());
        }

        /// <summary>
        /// The switches given on the command line: "Key=value", "-Key:value" or a bare "/Key",
        /// which stands for "Key=true". Keys ignore case; a key not given reads as null.
        /// </summary>
        private sealed class CommandLine
        {
            private readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

            public CommandLine(string[] args)
            {
                foreach (string arg in args)
                {
                    string a = arg.TrimStart('-', '/');
                    int i = a.IndexOfAny(new char[] { '=', ':' });
                    values[(i < 0) ? a : a.Substring(0, i)] = (i < 0) ? "true" : a.Substring(i + 1);
                }
            }

            public string this[string key]
            {
                get { string v; return values.TryGetValue(key, out v) ? v : null; }
            }
        }

        #endregion Constructor and start

        #region Properties

        /// <summary>Gets the processor clock speed in MHz.</summary>
        public static int CpuSpeed { get { return cpuSpeed; } }
        /// <summary>Gets the settings of dc_config.ini.</summary>
        public static DCAppConfig Dccfg { get { return dccfg; } }
        /// <summary>Gets and sets the data folder of the current system.</summary>
        public static string DataDir { get { return dataDir; } set { dataDir = value; } }
        /// <summary>Gets and sets the copy of the DataDir registry value (the active system).</summary>
        public static string DataDirRegKey { get { return dataDirRegKey; } set { dataDirRegKey = value; } }
        /// <summary>Sets the debug mode.</summary>
        public static bool DebugMode { get { return debugMode; } set { debugMode = value; } }
        /// <summary>Gets the defaults of this product.</summary>
        public static Defaults DefData { get { return defData; } }
        /// <summary>Gets and sets the expert mode.</summary>
        public static bool ExpertMode { get { return expertMode; } set { expertMode = value; } }
        /// <summary>Gets and sets the project data as read or last saved.</summary>
        public static ProjectData InitProjectData { get { return initProjectData; } set { initProjectData = value; } }
        /// <summary>Gets and sets the wireless lab mode.</summary>
        public static bool LabMode { get { return labMode; } set { labMode = value; } }
        /// <summary>Gets and sets the left menu button last pressed.</summary>
        public static LeftMenuButtons LeftMenuButton { get { return leftMenuButton; } set { leftMenuButton = value; } }
        /// <summary>Gets and sets if more than one system is handled on this PC.</summary>
        public static bool MultipleSystems { get { return multipleSystems; } set { multipleSystems = value; } }
        /// <summary>Gets and sets the default gateway of the selected network card.</summary>
        public static string MyDefaultGateway { get { return myDefaultGateway; } set { myDefaultGateway = value; } }
        /// <summary>Gets and sets the IP address of the selected network card.</summary>
        public static string MyIPAddress { get { return myIPAddress; } set { myIPAddress = value; } }
        /// <summary>Gets and sets the subnet mask of the selected network card.</summary>
        public static string MySubnetMask { get { return mySubnetMask; } set { mySubnetMask = value; } }
        /// <summary>Gets and sets the number of password tries left.</summary>
        public static int PswdRetry { get { return pswdRetry; } set { pswdRetry = value; } }
        /// <summary>Gets and sets if the DAPs must be rebooted.</summary>
        public static bool RebootDap { get { return rebootDap; } set { rebootDap = value; } }
        /// <summary>Gets and sets if the DDS service must be restarted.</summary>
        public static bool RestartDds { get { return restartDds; } set { restartDds = value; } }
        /// <summary>Gets the folder that holds one folder per system.</summary>
        public static string SystemFolder { get { return systemFolder; } }

        #endregion Properties

        #region Static methods

        /// <summary>Gets a text of the string table.</summary>
        /// <param name="id">The name of the text.</param>
        /// <returns>The text, or the name itself when the table lacks it.</returns>
        public static string GetString(string id)
        {
            return strings.GetString(id) ?? id;
        }

        /// <summary>Gets the name of a SIP server as dc_config.ini gives it.</summary>
        public static string GetServerName(SipConfig.SipServer server)
        {
            string name;
            return serverName.TryGetValue(server, out name) ? name : server.ToString();
        }

        /// <summary>Gets the proxy port of a SIP server, else the default SIP port.</summary>
        public static int GetServerPort(SipConfig.SipServer server)
        {
            int port;
            return serverPort.TryGetValue(server, out port) ? port : defData.GK.SipPort;
        }

        /// <summary>Remembers the name of a SIP server.</summary>
        public static void SetServerName(SipConfig.SipServer server, string name)
        {
            serverName[server] = name;
        }

        /// <summary>Remembers the proxy port of a SIP server.</summary>
        public static void SetServerPort(SipConfig.SipServer server, int port)
        {
            serverPort[server] = port;
        }

        /// <summary>Pings an address; the result is shown by PingCompletedCallback.</summary>
        /// <param name="ipAddress">The address to ping.</param>
        public static void SendPing(string ipAddress)
        {
            Diag.TraceProgramFlow();
            Ping ping = new Ping();
            ping.PingCompleted += PingCompletedCallback;
            ping.SendAsync(ipAddress, 5000, new byte[32], new PingOptions(64, true), null);
        }

        /// <summary>Shows the registry values of the program.</summary>
        /// <param name="owner">The owner of the message.</param>
        public static void ShowRegistryKeys(IWin32Window owner)
        {
            Diag.TraceProgramFlow();
            RegKeys.IgnoreError = true;
            string text = General.Format("HKEY_LOCAL_MACHINE\\{0}\n\nDataDir = {1}\nIniFilesDir = {2}\nMultiband = {3}\nSystem Folder = {4}\nSystem Type = {5}\nVersion = {6}",
                ProgramRegistryKey, RegKeys.GetDataDir, RegKeys.GetIniFilesDir, RegKeys.GetMultiBand, RegKeys.GetSystemFolder, RegKeys.GetSystemType, RegKeys.GetVersion);
            RegKeys.IgnoreError = false;
            MsgBox.Show(owner, text, General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Starts DiagMonitor.</summary>
        /// <returns>True if it started.</returns>
        public static bool StartDiagMonitor()
        {
            return StartProgram(defData.Files.DiagExe, string.Empty);
        }

        /// <summary>Starts the Windows Explorer in the data folder of the current system.</summary>
        /// <returns>True if it started.</returns>
        public static bool StartWindowsExplorer()
        {
            return StartProgram("explorer.exe", General.Format("\"{0}\"", (dataDir.Length > 0) ? dataDir : systemFolder));
        }

        /// <summary>Ends the program: the trace stops and the user settings are saved.</summary>
        public static void TerminateProgram()
        {
            Diag.TraceProgramFlow();
            mustTerminate = true;
            if (terminated)
            {
                return;
            }

            terminated = true;
            try
            {
                UserSettings.Save();
            }
            catch (Exception ex)
            {
                Diag.Except(ex);
            }

            Diag.Stop();
            if (mutex != null)
            {
                mutex.Close();
                mutex = null;
            }

            Application.Exit();
        }

        /// <summary>Checks if a zip file holds a file to import under more than one folder.</summary>
        private static bool CheckForMultipleInstances(ZipFile zipFile)
        {
            List<string> names = new List<string>();

            foreach (ZipEntry zipEntry in zipFile)
            {
                if (MustImportFile(zipEntry.Name))
                {
                    string name = Path.GetFileName(zipEntry.Name).ToLower(CultureInfo.InvariantCulture);

                    if (names.Contains(name))
                    {
                        return true;
                    }

                    names.Add(name);
                }
            }

            return false;
        }

        /// <summary>Checks if a zip entry is one of the files ImportFiles reads.</summary>
        private static bool MustImportFile(string zipEntryName)
        {
            string name = Path.GetFileName(zipEntryName).ToLower(CultureInfo.InvariantCulture);
            string ext = Path.GetExtension(name);

            return (ext == ".backup") || (ext == ".dwl") ||
                (Array.IndexOf(new string[] { "bo_adm.txt", "cdsdata.xml", "customer.xml", "dapcfg.txt", "dhcpsrv.ini", "ds.txt", "prebirfp.txt",
                    "rpnadm.txt", "settings.xml", "sm.xml", "system.ini", "web.config" }, name) >= 0);
        }

        /// <summary>Starts a program and traces a failure.</summary>
        private static bool StartProgram(string fileName, string arguments)
        {
            try
            {
                return Process.Start(fileName, arguments) != null;
            }
            catch (Exception ex)
            {
                Diag.Trace(Diag.TraceLevels.Exception, ex);
                return false;
            }
        }

        /// <summary>Checks if the current system is still on disk.</summary>
        private bool SystemIsPresent()
        {
            return (prjData != null) && (prjData.SystemName.Length > 0) && Directory.Exists(Path.Combine(systemFolder, prjData.SystemName));
        }

        #endregion Static methods

        #region Start-up and exit

        /// <summary>
        /// The rest of the start, on a pool thread: system information, the data folders, the
        /// systems counted, then the forms and Home on the UI thread; the main window itself hides.
        /// </summary>
        private void ApplicationStartup(object state)
        {
            try
            {
                Diag.TraceProgramFlow();
                GetSystemAndUserInformation();
                GetAssemblyInformation();
                if (memCheck && (totalRam > 0) && (totalRam < 512))
                {
                    Diag.Trace(Diag.TraceLevels.Exception, General.Format("Low memory: {0}Mb", totalRam));
                }

                systemFolder = RegKeys.GetSystemFolder;
                dataDirRegKey = RegKeys.GetDataDir;
                RemoveEmptyDataFolders();
                systemCount = Directory.Exists(systemFolder) ? Directory.GetDirectories(systemFolder).Length : 0;
                Diag.Trace(Diag.TraceLevels.Diag, General.Format("Number of systems = {0}", systemCount));

                if (!mustTerminate && !IsDisposed)
                {
                    uiContext.Send(delegate
                    {
                        if (mustTerminate)
                        {
                            return;
                        }

                        InititalizeForms();
                        frmHome.EnableOrDisableLeftMenuButtons(FormIDs.Home);
                        frmHome.UpdateStatusBar();
                        ButtonHome_Click(ButtonHome, EventArgs.Empty);
                        Hide();
                    }, null);
                }
            }
            catch (Exception ex)
            {
                Diag.Except(ex);
            }
        }

        /// <summary>
        /// Makes the registry values an installer writes where they are missing (RegKeys.GetIniFilesDir
        /// makes IniFilesDir): the folder of the systems, the version, the system type, Multiband.
        /// </summary>
        /// <returns>True when the program key itself was missing, so the multiband user setting
        /// of an earlier installation is reset.</returns>
        private bool CheckRegistryKeys()
        {
            bool reset;

            Diag.TraceProgramFlow();
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ProgramRegistryKey))
            {
                reset = (key == null);
            }

            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ProgramRegistryKey))
            {
                if (key.GetValue("System Folder") == null)
                {
                    key.SetValue("System Folder", General.QualifyPath(Path.Combine(Application.StartupPath, "Systems")));
                }
                if (key.GetValue("Version") == null)
                {
                    key.SetValue("Version", Application.ProductVersion);
                }
                if (key.GetValue("System Type") == null)
                {
                    key.SetValue("System Type", GetString("single"));
                }
                if (key.GetValue("Multiband") == null)
                {
                    key.SetValue("Multiband", string.Empty);
                }
            }

            Directory.CreateDirectory(RegKeys.GetSystemFolder);
            multipleSystems = string.Compare(RegKeys.GetSystemType, GetString("multipleSystem"), true, CultureInfo.InvariantCulture) == 0;
            return reset;
        }

        /// <summary>Ends the program from the menu or when the main window closes.</summary>
        /// <param name="saveState">True to keep the window position for the next start.</param>
        private void ExitProgram(bool saveState)
        {
            Diag.TraceProgramFlow();
            if (saveState)
            {
                DapConfUserSettings.WindowLeft = Left;
                DapConfUserSettings.WindowTop = Top;
            }

            if (frmStatus != null)
            {
                frmStatus.KillFileWatchersAndTimer();
            }

            RemoveEmptyDataFolders();
            TerminateProgram();
        }

        #endregion Start-up and exit

        #region Menu

        /// <summary>Leaves the current page: offers to apply its changes.</summary>
        /// <param name="sender">The control clicked on the page.</param>
        /// <returns>Cancel to stay on the page; Yes, No or OK otherwise.</returns>
        private DialogResult ApplyChanges(object sender)
        {
            DialogResult result = DialogResult.OK;
            FormIDs f = CallingForm(sender);

            Diag.TraceProgramFlow();

            // Only the page instance in the tables is asked; a page of an earlier system is gone.
            if ((formConfigurationChanged != null) && formConfigurationChanged.ContainsKey(f) &&
                (formConfigurationChanged[f].Target == SenderForm(sender)) && formConfigurationChanged[f]())
            {
                result = MustApplyChanges(formGetChanges[f]());
                if ((result == DialogResult.Yes) && !formApplyChanges[f]())
                {
                    result = DialogResult.Cancel;
                }
                else if (result == DialogResult.No)
                {
                    formRestoreConfiguration[f]();
                }
            }

            return result;
        }

        /// <summary>Gets the ID of the page holding the sender.</summary>
        private FormIDs CallingForm(object sender)
        {
            Form form = SenderForm(sender);

            return ((form != null) && (form.Tag is FormIDs)) ? (FormIDs)form.Tag : FormIDs.Unknown;
        }

        /// <summary>Asks before the page's settings are replaced.</summary>
        /// <returns>Yes to go on.</returns>
        private DialogResult ConfigurationChanged(object sender, string message)
        {
            FormIDs f = CallingForm(sender);
            string changes = string.Empty;
            DialogResult result;

            Diag.TraceProgramFlow();
            if ((formConfigurationChanged != null) && formConfigurationChanged.ContainsKey(f) && formConfigurationChanged[f]())
            {
                changes = formGetChanges[f]();
            }

            ignoreActivateEvent = true;
            result = IgnoreChanges(message, changes);
            ignoreActivateEvent = false;
            return result;
        }

        /// <summary>Deletes a system from the disk after the user agrees.</summary>
        private void DeleteSystem(Form owner, string systemName)
        {
            Diag.TraceProgramFlow();
            if (MsgBox.Show(owner, General.Format("Do you really want to delete system {0}?", systemName), General.AppWarning,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            string folder = Path.Combine(systemFolder, systemName);
            if (General.UnqualifyPath(folder).Equals(General.UnqualifyPath(dataDirRegKey), StringComparison.InvariantCultureIgnoreCase) && SystemActive())
            {
                MsgBox.Show(owner, General.Format("System {0} is active!\n\nDeactivate it before it is deleted.", systemName), General.AppWarning,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                Directory.Delete(folder, true);
            }
            catch (Exception ex)
            {
                Diag.Except(ex);
                MsgBox.Show(owner, General.Format("Error deleting system {0}!\n\n{1}", systemName, ex.Message), General.AppError,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            systemCount = Directory.GetDirectories(systemFolder).Length;
            frmHome.TextBoxSelectedSystem.Text = string.Empty;
            frmHome.FillSystemList();
            if (prjData.SystemName.Equals(systemName, StringComparison.InvariantCultureIgnoreCase))
            {
                prjData.Initialize(dccfg);
                initProjectData = (ProjectData)prjData.Clone();
            }

            EnableOrDisableSomeLeftMenuButtons(systemCount > 0, dccfg.PCLessMode);
        }

        /// <summary>Enables the left menu of this window.</summary>
        /// <param name="formId">The page the menu belongs to.</param>
        internal void EnableOrDisableLeftMenuButtons(FormIDs formId)
        {
            Diag.Trace(Diag.TraceLevels.Trace, formId.ToString(), ": EnableOrDisableLeftMenuButtons");
            ButtonHome.Enabled = true;
            ButtonNewSystem.Enabled = true;
            ButtonImport.Enabled = true;
            ButtonExit.Enabled = true;
            menuEnabled = true;
            EnableOrDisableSomeLeftMenuButtons(formId != FormIDs.Home, dccfg.PCLessMode);
        }

        /// <summary>
        /// Sets the left buttons that act on a system: Modify, Export and Delete when there are
        /// systems, Status with a system open, Save when the system holds what saving needs (see
        /// LabelSaveHelp_MouseHover), Download in PC-less mode.
        /// </summary>
        internal void EnableOrDisableSomeLeftMenuButtons(bool enable, bool pcLess)
        {
            bool systemOpen = (prjData != null) && ((prjData.SystemName.Length > 0) || prjData.NewSystem);

            ButtonModify.Enabled = enable || (systemCount > 0);
            ButtonExport.Enabled = ButtonModify.Enabled;
            ButtonDelete.Enabled = ButtonModify.Enabled;
            ButtonStatus.Enabled = systemOpen;
            ButtonDownload.Enabled = pcLess;
            ButtonSaveSystem.Enabled = systemOpen && (prjData.SystemName.Length > 0) &&
                (prjData.Dapcfg.Dap.DapPackage.Length == FileNameLength) && (prjData.DS.Pari.Length == 8) &&
                (!prjData.IsPCLessMode() || (prjData.RpnAdm.IPAddress.Count > 0));
        }

        /// <summary>Enables the page buttons of this window that fit the PBX type and the mode.</summary>
        internal void EnableOrDisableTopMenuButtons(int pbxType, bool enable, bool pcLess)
        {
            ButtonGeneral.Enabled = enable;
            ButtonIpSettings.Enabled = enable;
            ButtonNetworkSettings.Enabled = enable;
            ButtonDectSettings.Enabled = enable;
            ButtonPbxSettings.Enabled = enable;
            ButtonSipSettings.Enabled = enable && (General.IsSipPbx(pbxType) || pcLess);
            ButtonSystemConfiguration.Enabled = enable && !pcLess;
            ButtonPerformanceEmailSettings.Enabled = enable && !pcLess;
            ButtonCustomer.Enabled = enable && !pcLess;
        }

        /// <summary>Gets the window holding the sender.</summary>
        private static Form SenderForm(object sender)
        {
            Control control = sender as Control;
            ToolStripItem item = sender as ToolStripItem;

            if ((control == null) && (item != null))
            {
                control = item.Owner;
            }

            return (control == null) ? null : (control as Form) ?? control.FindForm();
        }

        /// <summary>Sets the text of the More button.</summary>
        /// <param name="advancedShown">True when the advanced settings are shown.</param>
        internal void SetButtonMoreText(bool advancedShown)
        {
            ButtonMore.Text = advancedShown ? GetString("less") : GetString("more");
        }

        /// <summary>Shows the General page.</summary>
        private void ShowGeneralDataForm()
        {
            Cursor = Cursors.WaitCursor;
            DapConfUserSettings.WindowLeft = Left;
            DapConfUserSettings.WindowTop = Top;
            ignoreActivateEvent = false;
            frmGeneral.IgnoreChanges(false);
            frmGeneral.Left = Left;
            frmGeneral.Top = Top;
            currentForm = frmGeneral;
            frmGeneral.Show();
            frmGeneralLoaded = true;
            HideAllOtherWindows();
            Cursor = Cursors.Default;
        }

        /// <summary>Shows the product, the system type and the mode in the status bar.</summary>
        internal void UpdateStatusBar()
        {
            ToolStripStatusLabelOemName.Text = dccfg.OemCodeName;
            ToolStripStatusLabelMode.Text = multipleSystems ? GetString("multipleSystem") : GetString("single");
            ToolStripStatusLabelOperationalMode.Text = labMode ? "Lab mode" : (expertMode ? "Expert mode" : "Normal mode");
        }

        /// <summary>Writes the IP address of this PC into a text box.</summary>
        internal void UseIPAddressThisPC(TextBox textBox)
        {
            textBox.Text = myIPAddress;
        }

        /// <summary>Opens the firewall for the programs of the system.</summary>
        private void ConfigureWindowsFirewall(IPDect.CommonLibrary.Firewall.Action action)
        {
            Diag.Trace(Diag.TraceLevels.Trace, "Configure Windows firewall: ", action.ToString());

            // The programs that take connections from the DAPs and the web application.
            string[] services = { "DAP-DDS", "DAP-PCR", "FWU" };
            foreach (string service in services)
            {
                if (ServiceHandler.ServicePresent(service))
                {
                    IPDect.CommonLibrary.Firewall.WindowsFirewall.Configure(action, service, ServiceHandler.ServiceFullPath(service));
                }
            }

            IPDect.CommonLibrary.Firewall.WindowsFirewall.Configure(action, "DHCP server", defData.Files.DhcpExe);
            IPDect.CommonLibrary.Firewall.WindowsFirewall.Configure(action, "TFTP server", defData.Files.TftpExe);
        }

        #endregion Menu

        #region Events

        private void ButtonGeneral_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.SHOW_FUNCTION_CALL, "ButtonGeneral_Click");

            if (ApplyChanges(sender) == DialogResult.Cancel)
            {
                return;
            }

            ShowGeneralDataForm();
        }

        /// <summary>Opens the system chosen on Home, or the current one again.</summary>
        private void ButtonModify_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.SHOW_FUNCTION_CALL, "ButtonModify_Click");

            leftMenuButton = LeftMenuButtons.Modify;
            if (ApplyChanges(sender) == DialogResult.Cancel)
            {
                return;
            }

            string name = frmHome.TextBoxSelectedSystem.Text;
            if (name.Length == 0)
            {
                name = prjData.SystemName;
            }
            if (name.Length == 0)
            {
                // nothing chosen yet: show the list of systems
                frmHome.Left = Left;
                frmHome.Top = Top;
                currentForm = frmHome;
                frmHome.Show();
                HideAllOtherWindows();
                frmHome.PanelSelect.Visible = true;
                frmHome.PanelSelect.BringToFront();
                return;
            }

            Cursor = Cursors.WaitCursor;
            InititalizeForms();
            prjData.Initialize(dccfg);
            dataDir = General.QualifyPath(Path.Combine(systemFolder, name));
            if (File.Exists(Path.Combine(dataDir, "settings.xml")))
            {
                prjData.Settings.ReadFile(Path.Combine(dataDir, "settings.xml"));
            }
            if (prjData.ReadConfigurationFiles(dataDir, prjData.IsPCLessMode()))
            {
                prjData.SystemName = name;
                initProjectData = (ProjectData)prjData.Clone();
                ShowGeneralDataForm();
            }
            else
            {
                prjData.Initialize(dccfg);
                initProjectData = (ProjectData)prjData.Clone();
                ButtonHome_Click(sender, e);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>Shows the status page of the current system.</summary>
        private void ButtonStatus_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.SHOW_FUNCTION_CALL, "ButtonStatus_Click");

            leftMenuButton = LeftMenuButtons.Status;
            if (ApplyChanges(sender) == DialogResult.Cancel)
            {
                return;
            }

            // Show gives no Activated to the status page that is shown already (after a save).
            bool shown = (currentForm == frmStatus);
            Cursor = Cursors.WaitCursor;
            DapConfUserSettings.WindowLeft = Left;
            DapConfUserSettings.WindowTop = Top;
            ignoreActivateEvent = false;
            // the status layout, not the save layout (ButtonSaveSystem_Click)
            frmStatus.PictureBoxSave.Visible = false;
            frmStatus.ListViewActions.Top = 297;
            frmStatus.ListViewActions.Height = 202;
            frmStatus.Left = Left;
            frmStatus.Top = Top;
            currentForm = frmStatus;
            frmStatus.Show();
            HideAllOtherWindows();
            if (shown)
            {
                frmStatus.OnActivated(EventArgs.Empty);
            }
            Cursor = Cursors.Default;
        }

        #endregion Events
    }
}
