/*
 * Edits a project's network settings: the PC network card that connects to the IP-DECT system, a
 * local DHCP and TFTP server, QoS tagging and the DAP boot option. The first handled activation
 * creates working copies (boot, dhcp, qos, settings) and fills the controls from the shared
 * project data through CurrentConfiguration. From then on the controls' event handlers write each
 * edit into those copies. ConfigurationChanged compares the copies with the project data and
 * builds a change log, CheckAllDataIsPresent validates them, and ApplyChanges copies them back and
 * sets RebootDap. The firstTime flag decides whether the next activation reloads the copies. The
 * shared IgnoreActivateEvent flag is raised around message boxes and dialogs, so the activation
 * they cause on return does not reload the form and discard edits.
 */
namespace DapConfigurator
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Net.NetworkInformation;
    using System.Text;
    using System.Windows.Forms;
    using IPDect.CommonLibrary;
    using IPDect.DataLibrary;
    using static IPDect.DataLibrary.Defaults;

    /// <summary>
    /// Derives from FrmMain. Members reached through the class name, such as PrjData, DefData,
    /// Dccfg, IgnoreActivateEvent, RebootDap and the My* address values, are inherited statics, so
    /// this form reads and writes state that other forms share.
    /// </summary>
    public class FrmNetworkSettings : FrmMain
    {
        #region · Fields ·

        /// <summary>
        /// Working copy of the DAP boot option. The boot check box and boot combo box edit it,
        /// ConfigurationChanged compares it and ApplyChanges copies it into PrjData.Dapcfg.Boot.
        /// </summary>
        private BootConfig     boot;
        /// <summary>
        /// Change log written by ConfigurationChanged and ConfigurationChangedDhcp, one line per
        /// differing value in the form N=new O=old. GetChanges returns it, so it only reflects the
        /// last ConfigurationChanged call that ran with ignoreChanges false.
        /// </summary>
        private StringBuilder  changes;
        /// <summary>
        /// Working copy of the DHCP server data: address pool, subnet mask, default gateway, TFTP
        /// server address, system name and 255 lease slots, each holding an IP and a MAC address.
        /// </summary>
        private Dhcp           dhcp;
        /// <summary>
        /// When true, the next handled Activated event replaces all four working copies and reloads
        /// the controls from the project data. ApplyChanges and IgnoreChanges set it, and
        /// ConfigurationChanged sets it when nothing differs. The reload clears it, and so does
        /// ConfigurationChanged when it finds a change.
        /// </summary>
        private bool           firstTime = true;
        /// <summary>
        /// Set through IgnoreChanges. While it is true, ConfigurationChanged reports no change and
        /// Activated does nothing. Activated clears it at its end, so it covers one activation.
        /// </summary>
        private bool           ignoreChanges;
        /// <summary>
        /// Working copy of the QoS values: the layer 2 flag with user priority and VLAN ID, and the
        /// layer 3 flag with DSCP.
        /// </summary>
        private QosConfig      qos;
        /// <summary>
        /// Working copy of the local server settings: DHCP and TFTP server use, monitoring of each,
        /// TFTP folder and server type, DHCP range exclusivity and start confirmation.
        /// </summary>
        private SystemSettings settings;

        /// <summary>
        /// Designer container that owns the tool tip and the context menu. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Advanced panel holding the QoS and boot controls. It starts hidden, and
        /// ShowOrHideAdvancedSettings flips its Visible value and reports it to callers.
        /// </summary>
        internal Panel PanelMore;
        private Button ButtonBrowse;
        private Button ButtonMoreDhcp;
        private Button ButtonRefresh;
        private ComboBox ComboBoxBootCfg;
        private ComboBox ComboBoxDscp;
        private ComboBox ComboBoxNwCards;
        private ComboBox ComboBoxTftp;
        private ComboBox ComboBoxUp;
        private CheckBox CheckBoxAutoIp;
        private CheckBox CheckBoxBoot;
        private CheckBox CheckBoxConfirm;
        private CheckBox CheckBoxDhcp;
        private CheckBox CheckBoxDhcpMonitor;
        private CheckBox CheckBoxExclusive;
        private CheckBox CheckBoxL2Qos;
        private CheckBox CheckBoxL3Qos;
        private CheckBox CheckBoxTftp;
        private CheckBox CheckBoxTftpMonitor;
        private Label LabelAdvanced;
        private Label LabelAutoIp;
        private Label LabelBoot;
        private Label LabelCfgFile;
        private Label LabelConfirm;
        private Label LabelDash;
        private Label LabelDefGateway;
        private Label LabelDhcp;
        private Label LabelDhcpMonitor;
        private Label LabelDot;
        private Label LabelDscp;
        private Label LabelExclusive;
        private Label LabelIp;
        private Label LabelIpRange;
        private Label LabelL2Qos;
        private Label LabelL3Qos;
        private Label LabelMac;
        private Label LabelMyDhcp;
        private Label LabelNwCards;
        private Label LabelStatusMsg;
        private Label LabelSubnetMask;
        private Label LabelTftp;
        private Label LabelTftpFolder;
        private Label LabelTftpIp;
        private Label LabelTftpMonitor;
        private Label LabelTftpServer;
        private Label LabelUp;
        private Label LabelVlanId;
        private ToolTip ToolTipNetworkSettings;
        private TextBox TextBoxDapIpPrefix;
        private TextBox TextBoxDefGateway;
        private TextBox TextBoxIpRange1;
        private TextBox TextBoxIpRange2;
        private TextBox TextBoxMyDhcp;
        private TextBox TextBoxMyIp;
        private TextBox TextBoxMyMac;
        private TextBox TextBoxSubnetMask;
        private TextBox TextBoxTftpFolder;
        private TextBox TextBoxTftpIp;
        private TextBox TextBoxVlanId;
        /// <summary>
        /// Right-click menu shared by the default gateway and TFTP address boxes.
        /// IPTextBoxAddress_MouseDown enables and relabels its single Ping item before the menu
        /// opens.
        /// </summary>
        private ContextMenuStrip ContextMenuStripIPAddress;
        private ToolStripMenuItem ToolStripMenuItemPing;
        /// <summary>
        /// Read-only box that shows the prefix length of a valid subnet mask as "/ n".
        /// </summary>
        private TextBox TextBoxSubnetBits;

        #endregion · Fields ·

        #region · Constructors ·

        /// <summary>
        /// Builds the designer controls and tags the form with its form ID. No working copies exist
        /// until the first handled Activated event, so handlers that touch them must not run before
        /// that unless they guard against null.
        /// </summary>
        public FrmNetworkSettings()
        {
            InitializeComponent();
            this.Tag = FrmMain.FormIDs.NetworkSettings;
        }

        #endregion · Constructors ·

        #region · Properties ·
        #endregion · Properties ·

        #region · Methods ·

        #region Public Methods

        /// <remarks>
        /// Returns true if changes were saved.
        /// </remarks>
        public bool ApplyChanges()
        {
            // Nothing is copied unless CheckAllDataIsPresent accepts the input. Rejected input
            // returns false and leaves the project data unchanged, and
            // FrmNetworkSettings_FormClosing uses that false to cancel the close.
            bool changed = false;

            Diag.TraceProgramFlow();

            if (this.CheckAllDataIsPresent())
            {
                changed           = true;
                // Makes the next handled activation rebuild the working copies from the project
                // data written below, so the form and the project agree afterwards.
                this.firstTime = true;
                FrmNetworkSettings.PrjData.Dapcfg.Boot.ConfigFile        = this.boot.ConfigFile;
                FrmNetworkSettings.PrjData.Dapcfg.Boot.Defined           = this.boot.Defined;
                FrmNetworkSettings.PrjData.Dapcfg.Boot.IPConfig          = this.boot.IPConfig;
                FrmNetworkSettings.PrjData.Dhcp.DefaultGateway  = this.dhcp.DefaultGateway;
                FrmNetworkSettings.PrjData.Dhcp.IPAddressPool   = this.dhcp.IPAddressPool;
                FrmNetworkSettings.PrjData.Dhcp.NbrOfDhcpEntries        = this.dhcp.NbrOfDhcpEntries;

                // Copies every lease slot from 0 to 254 by index, whatever NbrOfDhcpEntries says,
                // so empty working slots also replace the project's entries in the same positions.
                for (int entry = 0; entry < 255; entry++)
                {
                    FrmNetworkSettings.PrjData.Dhcp.SetLeasedIPAddress (entry, this.dhcp.GetLeasedIPAddress (entry));
                    FrmNetworkSettings.PrjData.Dhcp.SetMacAddress (entry, this.dhcp.GetMacAddress (entry));
                }

                FrmNetworkSettings.PrjData.Dhcp.SystemName              = this.dhcp.SystemName;
                FrmNetworkSettings.PrjData.Dhcp.SubnetMask              = this.dhcp.SubnetMask;
                FrmNetworkSettings.PrjData.Dhcp.TftpServerIPAddress = this.dhcp.TftpServerIPAddress;
                FrmNetworkSettings.PrjData.Settings.DhcpIPRangeExclusive       = this.settings.DhcpIPRangeExclusive;
                FrmNetworkSettings.PrjData.Settings.DhcpStartConfirmation         = this.settings.DhcpStartConfirmation;
                FrmNetworkSettings.PrjData.Settings.LocalDhcpServer               = this.settings.LocalDhcpServer;
                FrmNetworkSettings.PrjData.Settings.LocalTftpServer               = this.settings.LocalTftpServer;
                FrmNetworkSettings.PrjData.Settings.MonitorDhcp                   = this.settings.MonitorDhcp;
                FrmNetworkSettings.PrjData.Settings.MonitorTftp                   = this.settings.MonitorTftp;
                FrmNetworkSettings.PrjData.Settings.TftpFolder                    = this.settings.TftpFolder;
                FrmNetworkSettings.PrjData.Settings.TftpServerType                = this.settings.TftpServerType;
                FrmNetworkSettings.PrjData.Dapcfg.Qos.Dscp                        = this.qos.Dscp;
                FrmNetworkSettings.PrjData.Dapcfg.Qos.L2Defined                   = this.qos.L2Defined;
                FrmNetworkSettings.PrjData.Dapcfg.Qos.L3Defined                   = this.qos.L3Defined;
                FrmNetworkSettings.PrjData.Dapcfg.Qos.Up                          = this.qos.Up;
                FrmNetworkSettings.PrjData.Dapcfg.Qos.VlanId                      = this.qos.VlanId;
                // The TFTP folder goes into both the project settings and the web configuration,
                // so both hold the same path after an apply.
                FrmNetworkSettings.PrjData.Webcfg.TftpFolder                      = this.settings.TftpFolder;

                // Any accepted apply sets RebootDap, even when no value actually differs from the
                // project data.
                FrmNetworkSettings.RebootDap = true;
            }

            return changed;
        }

        public bool CheckNetworkCards()
        {
            Diag.TraceProgramFlow();

            // Clears the shared PC address values and the display boxes first. The refresh below
            // can then re-select the saved card, and the card selection handler finds every value
            // different from empty and writes them again.
            FrmNetworkSettings.MyDefaultGateway              = string.Empty;
            FrmNetworkSettings.MyIPAddress                   = string.Empty;
            FrmNetworkSettings.MySubnetMask                  = string.Empty;
            // Shows the text "False" until a card is selected and its handler fills in the real
            // DHCP state.
            this.TextBoxMyDhcp.Text = false.ToString();
            this.TextBoxMyIp.Text   = string.Empty;
            this.TextBoxMyMac.Text  = string.Empty;
            
            // Rebuilds the card list. Only a card whose MAC matches the saved MAC address is
            // pre-selected.
            this.ButtonRefresh_Click(this, null);

            // No cards gives a warning and a false result. One card is selected directly. With
            // several cards, a warning is shown only when the refresh found no card matching the
            // saved MAC.
            switch (this.ComboBoxNwCards.Items.Count)
            {
                case 0:
                    // Raised before the message box so that the activation caused when it closes
                    // does not reload the form.
                    FrmNetworkSettings.IgnoreActivateEvent = true;
                    MsgBox.Show (
                        this,
                        "No network card(s) are found!\n" +
                        "At least one network card must be present for connecting " +
                        "to the IP-DECT system.",
                        General.AppWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    break;

                case 1:
                    // Selecting the only card runs ComboBoxNwCards_SelectedIndexChanged, which
                    // fills the address boxes and the shared values.
                    MyForm.SetComboBoxListIndex (this.ComboBoxNwCards, 0);
                    break;

                default:
                    if (this.ComboBoxNwCards.SelectedIndex == -1)
                    {
                        FrmNetworkSettings.IgnoreActivateEvent = true;
                        MsgBox.Show (
                            this,
                            "More than one network cards found!\n" +
                            "Please select the network card connect to the IP-DECT system.",
                            General.AppWarning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                    break;
            }

            // True when a card is selected. The caller learns whether a network card is available
            // to reach the system.
            return this.ComboBoxNwCards.SelectedIndex != -1;
        }

        public bool ConfigurationChanged()
        {
            // Compares every working copy with the project data and records each difference in the
            // change log. Boot and QoS are first compared as wholes through CompareTo and then
            // field by field for the log only. The server settings are compared field by field.
            // MonitorDhcp and the DHCP data are handled by ConfigurationChangedDhcp.
            bool changed = false;

            Diag.TraceProgramFlow();

            if (!this.ignoreChanges)
            {
                // Starts a new log on each call, headed by the form header text. The entries that
                // follow are appended after the header line.
                this.changes = new StringBuilder ("ConfigurationChanged: ");
                this.changes.AppendLine (this.LabelHeader.Text);

                // CompareTo decides whether boot changed. The field checks below only add log
                // lines, so a difference that CompareTo sees in some other field counts as a
                // change without a log line.
                if (this.boot.CompareTo (FrmNetworkSettings.PrjData.Dapcfg.Boot) != 0)
                {
                    changed = true;

                    if (this.boot.Defined  != FrmNetworkSettings.PrjData.Dapcfg.Boot.Defined)
                    {
                        this.changes.AppendFormat ("\nDefined   : N={0} O={1}", this.boot.Defined, FrmNetworkSettings.PrjData.Dapcfg.Boot.Defined);
                    }

                    if (this.boot.ConfigFile != FrmNetworkSettings.PrjData.Dapcfg.Boot.ConfigFile)
                    {
                        this.changes.AppendFormat ("\nConfigFile: N={0} O={1}", this.boot.ConfigFile, FrmNetworkSettings.PrjData.Dapcfg.Boot.ConfigFile);
                    }

                    if (this.boot.IPConfig != FrmNetworkSettings.PrjData.Dapcfg.Boot.IPConfig)
                    {
                        this.changes.AppendFormat ("\nIpConfig  : N={0} O={1}", this.boot.IPConfig, FrmNetworkSettings.PrjData.Dapcfg.Boot.IPConfig);
                    }
                }

                if (this.settings.DhcpIPRangeExclusive != FrmNetworkSettings.PrjData.Settings.DhcpIPRangeExclusive)
                {
                    changed = true;
                    this.changes.AppendFormat ("\nDhcpIpRangeExclusive : N={0} O={1}", this.settings.DhcpIPRangeExclusive, FrmNetworkSettings.PrjData.Settings.DhcpIPRangeExclusive);
                }

                if (this.settings.DhcpStartConfirmation != FrmNetworkSettings.PrjData.Settings.DhcpStartConfirmation)
                {
                    changed = true;
                    this.changes.AppendFormat ("\nDhcpStartConfirmation: N={0} O={1}", this.settings.DhcpStartConfirmation, FrmNetworkSettings.PrjData.Settings.DhcpStartConfirmation);
                }

                if (this.settings.LocalDhcpServer != FrmNetworkSettings.PrjData.Settings.LocalDhcpServer)
                {
                    changed = true;
                    this.changes.AppendFormat ("\nLocalDhcpServer      : N={0} O={1}", this.settings.LocalDhcpServer, FrmNetworkSettings.PrjData.Settings.LocalDhcpServer);
                }

                if (this.settings.LocalTftpServer != FrmNetworkSettings.PrjData.Settings.LocalTftpServer)
                {
                    changed = true;
                    this.changes.AppendFormat ("\nLocalTftpServer      : N={0} O={1}", this.settings.LocalTftpServer, FrmNetworkSettings.PrjData.Settings.LocalTftpServer);
                }

                // The folder is compared ignoring case, so a path that differs only in letter case
                // does not count as a change.
                if (!this.settings.TftpFolder.Equals (FrmNetworkSettings.PrjData.Settings.TftpFolder, StringComparison.InvariantCultureIgnoreCase))
                {
                    changed = true;
                    this.changes.AppendFormat ("\nTftpFolder           : N={0} O={1}", this.settings.TftpFolder, FrmNetworkSettings.PrjData.Settings.TftpFolder);
                }
                if (this.settings.MonitorTftp != FrmNetworkSettings.PrjData.Settings.MonitorTftp)
                {
                    changed = true;
                    this.changes.AppendFormat ("\nMonitorTftp          : N={0} O={1}", this.settings.MonitorTftp, FrmNetworkSettings.PrjData.Settings.MonitorTftp);
                }

                if (this.settings.TftpServerType != FrmNetworkSettings.PrjData.Settings.TftpServerType)
                {
                    changed = true;
                    this.changes.AppendFormat ("\nTftpServerType       : N={0} O={1}", this.settings.TftpServerType, FrmNetworkSettings.PrjData.Settings.TftpServerType);
                }

                // As with boot, CompareTo on the QoS copy decides the result, and the per-field
                // checks only describe which values differ.
                if (this.qos.CompareTo (FrmNetworkSettings.PrjData.Dapcfg.Qos) != 0)
                {
                    changed = true;

                    if (this.qos.L2Defined != FrmNetworkSettings.PrjData.Dapcfg.Qos.L2Defined)
                    {
                        this.changes.AppendFormat ("\nL2Defined: N={0} O={1}", this.qos.L2Defined, FrmNetworkSettings.PrjData.Dapcfg.Qos.L2Defined);
                    }

                    if (this.qos.L3Defined != FrmNetworkSettings.PrjData.Dapcfg.Qos.L3Defined)
                    {
                        this.changes.AppendFormat ("\nL3Defined: N={0} O={1}", this.qos.L3Defined, FrmNetworkSettings.PrjData.Dapcfg.Qos.L3Defined);
                    }

                    if (this.qos.Dscp != FrmNetworkSettings.PrjData.Dapcfg.Qos.Dscp)
                    {
                        this.changes.AppendFormat ("\nDscp     : N={0} O={1}", this.qos.Dscp, FrmNetworkSettings.PrjData.Dapcfg.Qos.Dscp);
                    }

                    if (this.qos.Up != FrmNetworkSettings.PrjData.Dapcfg.Qos.Up)
                    {
                        this.changes.AppendFormat ("\nUp       : N={0} O={1}", this.qos.Up, FrmNetworkSettings.PrjData.Dapcfg.Qos.Up);
                    }

                    if (this.qos.VlanId != FrmNetworkSettings.PrjData.Dapcfg.Qos.VlanId)
                    {
                        this.changes.AppendFormat ("\nVlanId   : N={0} O={1}", this.qos.VlanId, FrmNetworkSettings.PrjData.Dapcfg.Qos.VlanId);
                    }
                }

                // DHCP differences count only under the conditions in ConfigurationChangedDhcp,
                // which also appends its own log lines.
                if (this.ConfigurationChangedDhcp())
                {
                    changed = true;
                }
            }

            // With no change, the next activation reloads fresh copies. With a change, the copies
            // are kept so the user's edits survive the closing prompt. When ignoreChanges is set,
            // changed stays false and firstTime becomes true.
            this.firstTime = !changed;

            return changed;
        }

        public string GetChanges()
        {
            // Returns the log built by the last ConfigurationChanged call that was not ignored.
            return this.changes.ToString();
        }

        /// <param name="ignore">
        ///            The ignore.
        /// </param>
        public void IgnoreChanges (bool ignore)
        {
            // Also sets firstTime, so once the ignored activation has passed the next handled one
            // reloads from the project data.
            this.ignoreChanges = ignore;
            this.firstTime     = true;
        }

        public void RestoreConfiguration()
        {
            // Reloads the working copies and every control from the project data, discarding
            // unsaved edits without a prompt.
            CurrentConfiguration();
        }

        public bool RestoreDefaultConfiguration()
        {
            // Takes the PBX type's default DAP range, expected as four dot-separated parts with
            // the last one written as first-last. For example, w.x.y.20-80 gives prefix w.x.y and
            // range boxes 20 and 80. With another number of parts the prefix stays empty; without
            // a dash the range boxes keep their old text.
            string[] items = FrmNetworkSettings.DefData.GetDefaultIPRange (FrmNetworkSettings.PrjData.PbxType, IPRanges.DapCfgAddress).Split ('.');
            this.TextBoxDapIpPrefix.Text = string.Empty;

            if (items != null)
            {
                if (items.GetUpperBound (0) == 3)
                {
                    int pos = items[3].IndexOf ("-", StringComparison.InvariantCultureIgnoreCase);

                    this.TextBoxDapIpPrefix.Text = General.Format("{0}.{1}.{2}", items[0], items[1], items[2]);
                    if (pos != -1)
                    {
                        this.TextBoxIpRange1.Text = items[3].Substring (0, pos);
                        this.TextBoxIpRange2.Text = items[3].Substring (pos + 1);
                    }
                }
            }
            else
            {
                this.TextBoxIpRange1.Text = string.Empty;
                this.TextBoxIpRange2.Text = string.Empty;
            }
            // Each handler is called directly after its control is set. Setting a value equal to
            // the current one raises no change event, and the working copy would otherwise keep
            // its old value.
            this.TextBoxDapIpPrefix_TextChanged (this, null);

            this.TextBoxSubnetMask.Text = FrmNetworkSettings.DefData.GetDefaultSubnetMask (FrmNetworkSettings.PrjData.PbxType);
            TextBoxSubnetMask_TextChanged (this, null);

            this.TextBoxDefGateway.Text = FrmNetworkSettings.DefData.GetDefaultIPRange (FrmNetworkSettings.PrjData.PbxType, IPRanges.DapGateway);
            TextBoxDefGateway_TextChanged (this, null);

            // DHCP use, range exclusivity and start confirmation come from the project settings,
            // not from defaults. The TFTP check box then copies the DHCP one.
            this.CheckBoxDhcp.Checked = FrmNetworkSettings.PrjData.Settings.LocalDhcpServer;
            CheckBoxDhcp_CheckedChanged (this, null);

            this.CheckBoxExclusive.Checked = FrmNetworkSettings.PrjData.Settings.DhcpIPRangeExclusive;
            CheckBoxExclusive_CheckedChanged (this, null);

            this.CheckBoxTftp.Checked = this.CheckBoxDhcp.Checked;
            CheckBoxTftp_CheckedChanged (this, null);

            this.CheckBoxConfirm.Checked = FrmNetworkSettings.PrjData.Settings.DhcpStartConfirmation;
            CheckBoxConfirm_CheckedChanged (this, null);

            // Auto IP keeps the user's saved choice rather than a default.
            this.CheckBoxAutoIp.Checked = DapConfUserSettings.AutoIPChange;
            CheckBoxAutoIp_CheckedChanged (this, null);

            // Both monitor options default to off.
            this.CheckBoxDhcpMonitor.Checked = false;
            this.CheckBoxDhcpMonitor_CheckedChanged (this, null);

            this.CheckBoxTftpMonitor.Checked = false;
            this.CheckBoxTftpMonitor_CheckedChanged (this, null);

            // QoS defaults: user priority index 0, VLAN ID 0, both QoS layers off and DSCP 46.
            MyForm.SetComboBoxListIndex (this.ComboBoxUp, 0);
            this.ComboBoxUp_SelectedIndexChanged (this, null);

            this.TextBoxVlanId.Text     = 0.ToString (CultureInfo.InvariantCulture);
            this.TextBoxVlanId_TextChanged (this, null);

            this.CheckBoxL2Qos.Checked = false;
            this.CheckBoxL2Qos_CheckedChanged (this, null);

            this.CheckBoxL3Qos.Checked = false;
            this.CheckBoxL3Qos_CheckedChanged (this, null);

            MyForm.SetComboBoxListIndex (this.ComboBoxDscp, 46);
            this.ComboBoxDscp_SelectedIndexChanged (this, null);

            // The boot option defaults to off, with the first configuration item selected.
            MyForm.SetComboBoxListIndex (this.ComboBoxBootCfg, 0);
            this.ComboBoxBootCfg_SelectedIndexChanged (this, null);

            this.CheckBoxBoot.Checked = false;
            this.CheckBoxBoot_CheckedChanged (this, null);

            // Toggles only when ShowButtonMore equals the panel state, so the panel ends visible
            // exactly when ShowButtonMore is false. That visibility is the return value.
            if (FrmNetworkSettings.Dccfg.ShowButtonMore == this.PanelMore.Visible)
            {
                this.ShowOrHideAdvancedSettings();
            }

            return this.PanelMore.Visible;
        }

        public bool ShowOrHideAdvancedSettings()
        {
            // Flips the advanced panel and returns its new visibility. ButtonMore handling and
            // RestoreDefaultConfiguration rely on that result.
            this.PanelMore.Visible = !this.PanelMore.Visible;

            return this.PanelMore.Visible;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Handle the event when a network card's IP address change
        /// </summary>
        /// <param name="sender">Standard argument, not used</param>
        /// <param name="e">Standard argument, not used</param>
        private void AddressChangedCallback (Object sender, EventArgs e)
        {
            // The event is raised on a thread-pool thread, so the work is moved to the UI thread.
            if (this.InvokeRequired)
            {
                // Re-enters this method on the UI thread with the same arguments and returns, so
                // the controls are only touched from the thread that owns them.
                this.BeginInvoke (new EventHandler (AddressChangedCallback), sender, e);
                return;
            }

            Diag.TraceProgramFlow();
            Diag.Trace (Diag.TraceLevels.Debug, "Network card IP address changed");
            // Re-enumerates the cards. If the saved card is found again, its selection handler
            // updates the shared IP address, mask and gateway that are traced below.
            ButtonRefresh_Click (this, null);
            Diag.Trace (Diag.TraceLevels.Debug, "IP address : ", FrmNetworkSettings.MyIPAddress);
            Diag.Trace (Diag.TraceLevels.Debug, "Subnet mask : ", FrmNetworkSettings.MySubnetMask);
            Diag.Trace (Diag.TraceLevels.Debug, "Gateway : ", FrmNetworkSettings.MyDefaultGateway);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void ButtonBrowse_Click (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            using (var dlg = new FolderBrowserDialog())
            {
                dlg.Description = "Select the TFTP folder";
                // The dialog opens in the data folder, not in the currently shown TFTP folder.
                dlg.SelectedPath = FrmNetworkSettings.DataDir;
                dlg.ShowNewFolderButton = true;

                if ((dlg.ShowDialog (this) == DialogResult.OK) && (dlg.SelectedPath.Length > 0))
                {
                    // Setting the text raises TextBoxTftpFolder_TextChanged, which stores the
                    // folder in the settings copy and resizes the box and the Browse button.
                    this.TextBoxTftpFolder.Text = General.QualifyPath (dlg.SelectedPath);
                }
            }
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void ButtonMoreDhcp_Click (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            using (var dlg = new FrmMoreDhcp())
            {
                // Hands the working DHCP copy to the dialog. IgnoreActivateEvent stays raised
                // while the dialog is open, so returning to this form does not reload and replace
                // that copy.
                FrmNetworkSettings.IgnoreActivateEvent = true;
                dlg.Dhcp                               = this.dhcp;
                dlg.ShowDialog (this);
                FrmNetworkSettings.IgnoreActivateEvent = false;
            }
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void ButtonRefresh_Click (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // Clearing the list also clears the selection. Afterwards a card is selected only when
            // one matches the saved MAC address.
            this.ComboBoxNwCards.Items.Clear();
            try
            {
                Network.EnumerateAllNetworkAdapters();

                for (int nic = 0; nic < Network.Nic.Count; nic++)
                {
                    // Items are added in Network.Nic order, so a combo index is also an index into
                    // Network.Nic, which the selection handler relies on.
                    this.ComboBoxNwCards.Items.Add (Network.Nic[nic].Description);
                    // The MAC comparison ignores case. If several cards match, the last match
                    // stays selected.
                    if (Network.Nic[nic].MacAddress.Equals (DapConfUserSettings.MacAddress, StringComparison.InvariantCultureIgnoreCase))
                    {
                        MyForm.SetComboBoxListIndex (this.ComboBoxNwCards, nic);
                    }
                }

                // Only traces the operational state of the adapter whose description matches the
                // selected card. Nothing on the form depends on it.
                if (this.ComboBoxNwCards.SelectedIndex != -1)
                {
                    NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();

                    foreach (NetworkInterface adapterProperty in interfaces)
                    {
                        if (adapterProperty.Description.Equals (Network.Nic[this.ComboBoxNwCards.SelectedIndex].Description, StringComparison.InvariantCultureIgnoreCase))
                        {
                            Diag.Trace (Diag.TraceLevels.Debug, adapterProperty.OperationalStatus.ToString());
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                // Enumeration errors are traced and swallowed. The list keeps whatever cards were
                // added before the failure.
                Diag.Trace (Diag.TraceLevels.Debug, e1);
            }
        }

        private bool CheckAllDataIsPresent()
        {
            // Validates the working data before ApplyChanges. The DHCP fields are checked in
            // screen order only when the local DHCP server is on; the first failing field shows a
            // warning, takes focus and ends the chain. The layer 2 QoS check runs after a passing
            // chain or when DHCP is off.
            bool allDataEntered = false;

            Diag.TraceProgramFlow();
            // Raised for the whole method because any branch may show a message box. It is cleared
            // again just before returning.
            FrmNetworkSettings.IgnoreActivateEvent = true;

            if (this.settings.LocalDhcpServer == true)
            {
                if (this.TextBoxDapIpPrefix.Text.Length == 0)
                {
                    MsgBox.Show (
                        this,
                        "Please enter DAP IP range prefix!",
                        General.AppWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    this.TextBoxDapIpPrefix.Focus();
                }
                else if (!Network.ValidIPAddress (General.Format ("{0}.1", this.TextBoxDapIpPrefix.Text)))
                {
                    // The prefix holds three octets, so it is checked by appending ".1" and
                    // validating a full IPv4 address; for example w.x.y is tested as w.x.y.1.
                    MsgBox.Show (
                        this,
                        General.Format ("Invalid DAP IP range prefix ({0})!", this.TextBoxDapIpPrefix.Text),
                        General.AppWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    this.TextBoxDapIpPrefix.Focus();
                }
                else if (this.TextBoxIpRange1.Text.Length == 0)
                {
                    MsgBox.Show (
                        this,
                        "Please enter first value last octet DAP IP range!",
                        General.AppWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    this.TextBoxIpRange1.Focus();
                }
                else if (General.ValidateValue (
                            "First value last octet",
                            this.TextBoxIpRange1,
                            1,
                            254) == false)
                {
                    // Error message already printed
                }
                else if (this.TextBoxIpRange2.Text.Length == 0)
                {
                    MsgBox.Show (
                        this,
                        "Please enter last value last octet DAP IP range!",
                        General.AppWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    this.TextBoxIpRange2.Focus();
                }
                else if (General.ValidateValue (
                            "Last value last octet",
                            this.TextBoxIpRange2,
                            1,
                            254) == false)
                {
                    // Error message already printed
                }
                else if (int.Parse (this.TextBoxIpRange1.Text, CultureInfo.InvariantCulture) > 
                         int.Parse (this.TextBoxIpRange2.Text, CultureInfo.InvariantCulture))
                {
                    // Reached only after both octets passed ValidateValue with limits 1 and 254. A
                    // reversed range such as 80 to 20 is refused here.
                    MsgBox.Show (
                        this,
                        "The first octet of the range is greater than the last octet!",
                        General.AppWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    this.TextBoxIpRange2.Focus();
                }
                else if (this.TextBoxSubnetMask.Text.Length == 0)
                {
                    MsgBox.Show (
                        this,
                        "Please enter subnet mask!",
                        General.AppWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    this.TextBoxSubnetMask.Focus();
                }
                else if (!Network.ValidIPAddress (this.TextBoxSubnetMask.Text))
                {
                    MsgBox.Show (
                        this,
                        General.Format ("Invalid subnet mask ({0})!", this.TextBoxSubnetMask.Text),
                        General.AppWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    this.TextBoxSubnetMask.Focus();
                }
                else if (this.TextBoxDefGateway.Text.Length == 0)
                {
                    MsgBox.Show (
                        this,
                        "Please enter default gateway IP address!",
                        General.AppWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    this.TextBoxDefGateway.Focus();
                }
                else if (!Network.ValidIPAddress (this.TextBoxDefGateway.Text))
                {
                    MsgBox.Show (
                        this,
                        General.Format ("Invalid default gateway IP address ({0})!", this.TextBoxDefGateway.Text),
                        General.AppWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    this.TextBoxDefGateway.Focus();
                }
                else if (this.TextBoxTftpIp.Enabled && (this.TextBoxTftpIp.Text.Length == 0))
                {
                    // The empty check applies only while the TFTP address box is enabled, that is,
                    // for an external TFTP server.
                    MsgBox.Show (
                        this,
                        "Please enter TFTP server IP address!",
                        General.AppWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    this.TextBoxTftpIp.Focus();
                }
                else if (!Network.ValidIPAddress (this.TextBoxTftpIp.Text))
                {
                    MsgBox.Show (
                        this,
                        General.Format ("Invalid TFTP server IP address ({0})!", this.TextBoxTftpIp.Text),
                        General.AppWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    this.TextBoxTftpIp.Focus();
                }
                else
                {
                    allDataEntered = true;
                }
            }
            else
            {
                allDataEntered = true;
            }

            // Layer 2 QoS is checked whether or not the local DHCP server is used.
            if (allDataEntered && this.qos.L2Defined)
            {
                if (this.TextBoxVlanId.Text.Length == 0)
                {
                    allDataEntered = false;
                    MsgBox.Show (
                        this,
                        "Please enter the VLan ID!",
                        General.AppWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    this.TextBoxVlanId.Focus();
                }

                // An empty VLAN box stores 65535, so this check fires only for an explicit VLAN ID
                // of 0 with priority index 0. Answering Yes keeps the setting, and No returns
                // focus to the priority list.
                if ((this.qos.Up == 0) && (this.qos.VlanId == 0))
                {
                    if (MsgBox.Show (
                        this,
                        "The setting of VLan ID = 0 and User Priority = 0 " +
                        "is not supperted by the DAPs!\n\nDo you want to keep this setting?",
                        General.AppWarning,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        allDataEntered = false;
                        this.ComboBoxUp.Focus();
                    }
                }
            }

            FrmNetworkSettings.IgnoreActivateEvent = false;
            return allDataEntered;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void CheckBoxAutoIp_CheckedChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            // Writes the user setting at once, outside the apply path, so the choice is neither
            // compared by ConfigurationChanged nor written by ApplyChanges.
            DapConfUserSettings.AutoIPChange = this.CheckBoxAutoIp.Checked;

            // Gateway and mask stay editable when the local DHCP server is active, or when several
            // systems exist and auto IP is on.
            this.TextBoxDefGateway.Enabled = (this.CheckBoxDhcp.Enabled && this.CheckBoxDhcp.Checked) || 
                                        (FrmNetworkSettings.MultipleSystems && this.CheckBoxAutoIp.Checked);
            this.TextBoxSubnetMask.Enabled = this.TextBoxDefGateway.Enabled;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxAutoIp_Enter (object sender, EventArgs e)
        {
            // Label highlighting while the check box has focus is handled by MyForm, as in the
            // other Enter and Leave handlers that call it.
            MyForm.CheckBoxEnter (this.LabelAutoIp);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxAutoIp_Leave (object sender, EventArgs e)
        {
            MyForm.CheckBoxLeave (this.LabelAutoIp);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void CheckBoxBoot_CheckedChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // Defined follows the check box alone here. ComboBoxBootCfg_SelectedIndexChanged also
            // requires a selected item.
            this.boot.Defined          = this.CheckBoxBoot.Checked;
            this.ComboBoxBootCfg.Enabled = this.CheckBoxBoot.Checked;
            this.LabelCfgFile.Enabled    = this.CheckBoxBoot.Checked;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxBoot_Enter (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Font font = this.LabelBoot.Font;
            // Adds underline to the label's current style to mark the focused check box.
            this.LabelBoot.Font = new Font (font,
                                            font.Style | FontStyle.Underline);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxBoot_Leave (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Font font = this.LabelBoot.Font;
            // Resets the label to the regular style, which removes any other style bits together
            // with the underline.
            this.LabelBoot.Font = new Font (font,
                                            FontStyle.Regular);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void CheckBoxConfirm_CheckedChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            // The value is stored even while the box is disabled. It takes effect only when the
            // local DHCP server is used.
            this.settings.DhcpStartConfirmation = this.CheckBoxConfirm.Checked;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxConfirm_Enter (object sender, EventArgs e)
        {
            MyForm.CheckBoxEnter (this.LabelConfirm);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxConfirm_Leave (object sender, EventArgs e)
        {
            MyForm.CheckBoxLeave (this.LabelConfirm);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void CheckBoxDhcpMonitor_CheckedChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // Disabling the box clears the check through CheckBoxDhcpMonitor_EnabledChanged, so
            // this value becomes false whenever DHCP is switched off.
            this.settings.MonitorDhcp = this.CheckBoxDhcpMonitor.Checked;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxDhcpMonitor_EnabledChanged (object sender, EventArgs e)
        {
            if (!this.CheckBoxDhcpMonitor.Enabled)
            {
                // Unchecking raises CheckBoxDhcpMonitor_CheckedChanged, so disabling the box also
                // clears MonitorDhcp in the settings copy.
                this.CheckBoxDhcpMonitor.Checked = false;
            }
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxDhcpMonitor_Enter (object sender, EventArgs e)
        {
            MyForm.CheckBoxEnter (this.LabelDhcpMonitor);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxDhcpMonitor_Leave (object sender, EventArgs e)
        {
            MyForm.CheckBoxLeave (this.LabelDhcpMonitor);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void CheckBoxDhcp_CheckedChanged (object sender, EventArgs e)
        {
            // Is DHCP server locally enabled?
            bool enable = this.CheckBoxDhcp.Enabled && this.CheckBoxDhcp.Checked;

            Diag.TraceProgramFlow();
            
            // FrmNetworkSettings_Load calls this with a null sender before any settings copy
            // exists, so the value is stored only for real events and for calls that pass a
            // sender.
            if (sender != null)
            {
                this.settings.LocalDhcpServer = enable;
            }

            // A box that is checked but disabled is unchecked, which raises this handler again
            // with enable still false.
            if ((enable == false) && this.CheckBoxDhcp.Checked)
            {
                this.CheckBoxDhcp.Checked = false;
            }

            this.CheckBoxConfirm.Enabled      = enable;
            this.CheckBoxDhcpMonitor.Enabled  = enable;
            this.CheckBoxExclusive.Enabled    = enable;
            this.ButtonMoreDhcp.Enabled       = enable;
            this.LabelConfirm.Enabled         = enable;
            this.LabelDash.Enabled            = enable;
            // The gateway and mask labels and boxes follow the same rule as
            // CheckBoxAutoIp_CheckedChanged, but read the saved user setting instead of the auto
            // IP box.
            this.LabelDefGateway.Enabled      = enable || (FrmNetworkSettings.MultipleSystems && DapConfUserSettings.AutoIPChange);
            this.LabelDhcpMonitor.Enabled     = enable;
            this.LabelDot.Enabled             = enable;
            this.LabelExclusive.Enabled       = enable;
            this.LabelIpRange.Enabled         = enable;
            this.LabelSubnetMask.Enabled      = enable || (FrmNetworkSettings.MultipleSystems && DapConfUserSettings.AutoIPChange);
            this.LabelTftpIp.Enabled          = enable;
            this.TextBoxDapIpPrefix.Enabled   = enable;
            this.TextBoxDefGateway.Enabled    = enable || (FrmNetworkSettings.MultipleSystems && DapConfUserSettings.AutoIPChange);
            this.TextBoxIpRange1.Enabled      = enable;
            this.TextBoxIpRange2.Enabled      = enable;
            this.TextBoxSubnetMask.Enabled    = enable || (FrmNetworkSettings.MultipleSystems && DapConfUserSettings.AutoIPChange);
            // The TFTP address can be typed only with DHCP active and an external TFTP server
            // (type Other). Before the first activation the settings copy is null and the box
            // stays disabled.
            if (this.settings != null)
            {
                this.TextBoxTftpIp.Enabled =
                    enable && (this.settings.TftpServerType == Network.TftpServerTypes.Other);
            }
            else
            {
                this.TextBoxTftpIp.Enabled = false;
            }
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxDhcp_EnabledChanged (object sender, EventArgs e)
        {
            // Greys the clickable label together with the check box, for example when the DHCP
            // executable is missing.
            this.LabelDhcp.Enabled = this.CheckBoxDhcp.Enabled;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxDhcp_Enter (object sender, EventArgs e)
        {
            MyForm.CheckBoxEnter (this.LabelDhcp);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxDhcp_Leave (object sender, EventArgs e)
        {
            MyForm.CheckBoxLeave (this.LabelDhcp);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void CheckBoxExclusive_CheckedChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            // Like the other DHCP options, the value is stored even while the box is disabled.
            this.settings.DhcpIPRangeExclusive = this.CheckBoxExclusive.Checked;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxExclusive_Enter (object sender, EventArgs e)
        {
            MyForm.CheckBoxEnter (this.LabelExclusive);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxExclusive_Leave (object sender, EventArgs e)
        {
            MyForm.CheckBoxLeave (this.LabelExclusive);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void CheckBoxL2Qos_CheckedChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // Turning layer 2 on enables the priority and VLAN inputs. Their values stay in the
            // QoS copy whether the layer is on or off.
            this.qos.L2Defined         = this.CheckBoxL2Qos.Checked;
            this.ComboBoxUp.Enabled    = this.CheckBoxL2Qos.Checked;
            this.LabelUp.Enabled       = this.CheckBoxL2Qos.Checked;
            this.LabelVlanId.Enabled   = this.CheckBoxL2Qos.Checked;
            this.TextBoxVlanId.Enabled = this.CheckBoxL2Qos.Checked;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxL2Qos_Enter (object sender, EventArgs e)
        {
            // Leave for this check box resets the label font directly instead of calling MyForm.
            MyForm.CheckBoxEnter (this.LabelL2Qos);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxL2Qos_Leave (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Font font = this.LabelL2Qos.Font;
            // Resets the label to the regular style, removing any other style bits together with
            // the underline.
            this.LabelL2Qos.Font = new Font (font, FontStyle.Regular);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void CheckBoxL3Qos_CheckedChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // Turning layer 3 on enables only the DSCP selection. The DSCP value is kept either
            // way.
            this.qos.L3Defined         = this.CheckBoxL3Qos.Checked;
            this.ComboBoxDscp.Enabled  = this.CheckBoxL3Qos.Checked;
            this.LabelDscp.Enabled     = this.CheckBoxL3Qos.Checked;

        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxL3Qos_Enter (object sender, EventArgs e)
        {
            MyForm.CheckBoxEnter (this.LabelL3Qos);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxL3Qos_Leave (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Font font = this.LabelL3Qos.Font;
            // Same reset as CheckBoxL2Qos_Leave: the label returns to the regular style.
            this.LabelL3Qos.Font = new Font (font, FontStyle.Regular);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void CheckBoxTftpMonitor_CheckedChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            // Disabling the box clears the check through CheckBoxTftpMonitor_EnabledChanged, which
            // also clears this value.
            this.settings.MonitorTftp = this.CheckBoxTftpMonitor.Checked;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxTftpMonitor_EnabledChanged (object sender, EventArgs e)
        {
            if (!this.CheckBoxTftpMonitor.Enabled)
            {
                // Unchecking raises CheckBoxTftpMonitor_CheckedChanged, so MonitorTftp in the
                // settings copy is cleared as well.
                this.CheckBoxTftpMonitor.Checked = false;
            }
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxTftpMonitor_Enter (object sender, EventArgs e)
        {
            MyForm.CheckBoxEnter (this.LabelTftpMonitor);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxTftpMonitor_Leave (object sender, EventArgs e)
        {
            MyForm.CheckBoxLeave (this.LabelTftpMonitor);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void CheckBoxTftp_CheckedChanged (object sender, EventArgs e)
        {
            // Is TFTP server locally enabled?
            bool enable = this.CheckBoxTftp.Enabled && this.CheckBoxTftp.Checked;

            Diag.TraceProgramFlow();

            // As in the DHCP handler, a null sender from Load leaves the settings copy untouched.
            if (sender != null)
            {
                this.settings.LocalTftpServer = enable;
            }

            // A box that is checked but disabled is unchecked, which re-enters this handler with
            // enable false.
            if ((enable == false) && this.CheckBoxTftp.Checked)
            {
                this.CheckBoxTftp.Checked = false;
            }
           
            this.ComboBoxTftp.Enabled        = enable;
            this.CheckBoxTftpMonitor.Enabled = enable;
            this.LabelTftpMonitor.Enabled    = enable;
            this.LabelTftpServer.Enabled     = enable;
            this.LabelTftpFolder.Enabled     = enable;
            this.TextBoxTftpFolder.Enabled   = enable;

            if (this.settings != null)
            {
                // The TFTP address box is editable only when no local TFTP server is checked and
                // the local DHCP server is on.
                this.TextBoxTftpIp.Enabled = (!this.CheckBoxTftp.Checked) && this.settings.LocalDhcpServer;
                
                if (this.CheckBoxTftp.Checked)
                {
                    // Type Other means no local server, so checking the box switches the combo to
                    // its first item. When that changes the selection,
                    // ComboBoxTftp_SelectedIndexChanged sets the type from the combo Tag before
                    // the switch below reads it.
                    if (this.settings.TftpServerType == Network.TftpServerTypes.Other)
                    {
                        MyForm.SetComboBoxListIndex (this.ComboBoxTftp, 0);
                    }
                    // Internal uses a per-system folder under SystemFolder named after the
                    // project's system. Other types fall back to the folder stored in the project
                    // settings.
                    switch (this.settings.TftpServerType)
                    {
                        case Network.TftpServerTypes.Internal:
                            this.TextBoxTftpFolder.Text = General.QualifyPath (Path.Combine (FrmNetworkSettings.SystemFolder,
                                                                                            FrmNetworkSettings.PrjData.SystemName));
                            break;

                        default:
                            this.TextBoxTftpFolder.Text = General.QualifyPath (FrmNetworkSettings.PrjData.Settings.TftpFolder);
                            break;
                    }

                    // With a local TFTP server, the TFTP address is taken from Dapcfg.DC.IPAddress
                    // in the project.
                    this.TextBoxTftpIp.Text = FrmNetworkSettings.PrjData.Dapcfg.DC.IPAddress;
                }
                else
                {
                    // Unchecking forces type Other, selects its combo item and clears the folder,
                    // which in turn clears TftpFolder in the settings copy.
                    this.settings.TftpServerType = Network.TftpServerTypes.Other;
                    SetTftpComboBoxListIndex (this.settings.TftpServerType);
                    this.TextBoxTftpFolder.Text = string.Empty;                    
                }
            }
            else
            {
                this.TextBoxTftpIp.Enabled = false;
            }
            

        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxTftp_EnabledChanged (object sender, EventArgs e)
        {
            // Greys the clickable label together with the check box.
            this.LabelTftp.Enabled = this.CheckBoxTftp.Enabled;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxTftp_Enter (object sender, EventArgs e)
        {
            MyForm.CheckBoxEnter (this.LabelTftp);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Since the event can occur from many forms no parameters
        ///            can be used since they are not always available.
        /// </param>
        private void CheckBoxTftp_Leave (object sender, EventArgs e)
        {
            MyForm.CheckBoxLeave (this.LabelTftp);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void ComboBoxBootCfg_SelectedIndexChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            // An index of -1 makes Defined false. The same index is cast to BootOptions for both
            // ConfigFile and IPConfig, so item 0 (erase) maps to enum value 0 and item 1 (store)
            // to enum value 1.
            this.boot.Defined    = this.CheckBoxBoot.Checked && (this.ComboBoxBootCfg.SelectedIndex != -1);
            this.boot.ConfigFile = (BootConfig.BootOptions) this.ComboBoxBootCfg.SelectedIndex;
            this.boot.IPConfig   = (BootConfig.BootOptions) this.ComboBoxBootCfg.SelectedIndex;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void ComboBoxDscp_SelectedIndexChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // Items 0 to 63 are listed in order, so the index equals the DSCP value. The index is
            // -1 when nothing is selected.
            this.qos.Dscp = this.ComboBoxDscp.SelectedIndex;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void ComboBoxNwCards_SelectedIndexChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            // Network.Nic is indexed with the combo index, which holds because ButtonRefresh_Click
            // fills the list in Nic order.
            if ((this.ComboBoxNwCards.SelectedIndex != -1) &&
                (Network.Nic != null))
            {
                bool ipAddressChanged = false;

                this.TextBoxMyIp.Text   = Network.Nic[this.ComboBoxNwCards.SelectedIndex].IPAddress;
                this.TextBoxMyMac.Text  = Network.Nic[this.ComboBoxNwCards.SelectedIndex].MacAddress;
                this.TextBoxMyDhcp.Text = Network.Nic[this.ComboBoxNwCards.SelectedIndex].DhcpEnabled.ToString();

                // IP address, mask and gateway are each compared with the shared value ignoring
                // case and copied when they differ. Any difference saves the card's MAC as the
                // user's chosen card, which the next refresh uses to re-select it.
                if (!FrmNetworkSettings.MyIPAddress.Equals (this.TextBoxMyIp.Text, StringComparison.InvariantCultureIgnoreCase))
                {
                    ipAddressChanged             = true;
                    FrmNetworkSettings.MyIPAddress = this.TextBoxMyIp.Text;
                }

                if (!FrmNetworkSettings.MySubnetMask.Equals (Network.Nic[this.ComboBoxNwCards.SelectedIndex].SubnetMask, 
                                                           StringComparison.InvariantCultureIgnoreCase))
                {
                    ipAddressChanged               = true;
                    FrmNetworkSettings.MySubnetMask = Network.Nic[this.ComboBoxNwCards.SelectedIndex].SubnetMask;
                }

                // A card without a gateway leaves the previous shared gateway in place.
                if ((Network.Nic[this.ComboBoxNwCards.SelectedIndex].DefGateway != null) &&
                    !FrmNetworkSettings.MyDefaultGateway.Equals 
                        (Network.Nic[this.ComboBoxNwCards.SelectedIndex].DefGateway,
                         StringComparison.InvariantCultureIgnoreCase))
                {
                    ipAddressChanged                    = true;
                    FrmNetworkSettings.MyDefaultGateway = Network.Nic[this.ComboBoxNwCards.SelectedIndex].DefGateway;
                }

                if (ipAddressChanged)
                {
                    DapConfUserSettings.MacAddress = this.TextBoxMyMac.Text;
                }
            }
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void ComboBoxTftp_SelectedIndexChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            // The combo Tag holds one digit per item, each the numeric TftpServerTypes value of
            // that item, in the order FrmNetworkSettings_Load added them. The selected index picks
            // the digit; for example, index 1 parses the second character. This works only while
            // every listed type value is a single digit.
            if (this.ComboBoxTftp.SelectedIndex != -1)
            {
                this.settings.TftpServerType =
                    (Network.TftpServerTypes)
                    int.Parse (this.ComboBoxTftp.Tag.ToString().Substring (this.ComboBoxTftp.SelectedIndex, 1), CultureInfo.InvariantCulture);

                switch (this.settings.TftpServerType)
                {
                    // Internal and Win3Com use the per-system folder under SystemFolder. Win uses
                    // the Windows TFTP folder from the default data.
                    case Network.TftpServerTypes.Internal:
                        this.settings.LocalTftpServer = true;
                        this.TextBoxTftpFolder.Text = General.QualifyPath (Path.Combine (FrmNetworkSettings.SystemFolder,
                                                                                       FrmNetworkSettings.PrjData.SystemName));
                        break;

                    case Network.TftpServerTypes.Win3Com:
                        this.settings.LocalTftpServer = true;
                        this.TextBoxTftpFolder.Text = General.QualifyPath (Path.Combine (FrmNetworkSettings.SystemFolder,
                                                                                       FrmNetworkSettings.PrjData.SystemName));
                        break;

                    case Network.TftpServerTypes.Win:
                        this.settings.LocalTftpServer = true;
                        this.TextBoxTftpFolder.Text   = General.QualifyPath (FrmNetworkSettings.DefData.Files.WindowsTftpFolder);
                        break;

                    // Any other type means no local server: the folder is cleared, the TFTP check
                    // box is unchecked and its handler is also called directly.
                    default:
                        this.settings.LocalTftpServer = false;
                        this.TextBoxTftpFolder.Text   = string.Empty;
                        this.CheckBoxTftp.Checked     = false;
                        this.CheckBoxTftp_CheckedChanged (sender, null);
                        break;
                }
            }

            // These lines run even with no selection and use the type already held in the settings
            // copy. Browsing is enabled only for Win3Com, monitoring only for Internal and a typed
            // TFTP address only for Other.
            this.ButtonBrowse.Enabled =
                this.settings.TftpServerType == Network.TftpServerTypes.Win3Com;
            this.CheckBoxTftpMonitor.Enabled =
                this.settings.TftpServerType == Network.TftpServerTypes.Internal;
            this.LabelTftpMonitor.Enabled =
                this.settings.TftpServerType == Network.TftpServerTypes.Internal;
            this.TextBoxTftpIp.Enabled =
                this.settings.TftpServerType == Network.TftpServerTypes.Other;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void ComboBoxUp_SelectedIndexChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            // Stores the item index. Items 0 to 7 show their own value, while the item shown as
            // 255 sits at index 8, so index 8 is what gets stored for it.
            this.qos.Up = this.ComboBoxUp.SelectedIndex;
        }

        private bool ConfigurationChangedDhcp()
        {
            // DHCP data counts as changed only when Dhcp.CompareTo reports a difference and the
            // local DHCP server is on in either the working or the project settings. Edits made
            // while the server is off in both are not reported. A MonitorDhcp difference always
            // counts.
            bool changed = false;

            Diag.TraceProgramFlow();

            if (this.dhcp.CompareTo (FrmNetworkSettings.PrjData.Dhcp) != 0)
            {
                if (this.settings.LocalDhcpServer || FrmNetworkSettings.PrjData.Settings.LocalDhcpServer)
                {
                    changed = true;

                    // Log lines are added only for fields that differ. The lease slots are listed
                    // only when the entry count itself changed.
                    if (!this.dhcp.DefaultGateway.Equals (FrmNetworkSettings.PrjData.Dhcp.DefaultGateway, StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.changes.AppendFormat ("\nDefault gateway: N={0} O={1}", this.dhcp.DefaultGateway, FrmNetworkSettings.PrjData.Dhcp.DefaultGateway);
                    }
                    if (!this.dhcp.IPAddressPool.Equals (FrmNetworkSettings.PrjData.Dhcp.IPAddressPool, StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.changes.AppendFormat ("\nIP address pool: N={0} O={1}", this.dhcp.IPAddressPool, FrmNetworkSettings.PrjData.Dhcp.IPAddressPool);
                    }
                    if (!this.dhcp.SubnetMask.Equals (FrmNetworkSettings.PrjData.Dhcp.SubnetMask, StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.changes.AppendFormat ("\nSubnet mask    : N={0} O={1}", this.dhcp.SubnetMask, FrmNetworkSettings.PrjData.Dhcp.SubnetMask);
                    }
                    if (!this.dhcp.SystemName.Equals (FrmNetworkSettings.PrjData.Dhcp.SystemName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.changes.AppendFormat ("\nSystem name    : N={0} O={1}", this.dhcp.SystemName, FrmNetworkSettings.PrjData.Dhcp.SystemName);
                    }
                    if (!this.dhcp.TftpServerIPAddress.Equals (FrmNetworkSettings.PrjData.Dhcp.TftpServerIPAddress, 
                                                           StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.changes.AppendFormat ("\nTFTP IP address  : N={0} O={1}", this.dhcp.TftpServerIPAddress, 
                                                                                   FrmNetworkSettings.PrjData.Dhcp.TftpServerIPAddress);
                    }
                    if (this.dhcp.NbrOfDhcpEntries != FrmNetworkSettings.PrjData.Dhcp.NbrOfDhcpEntries)
                    {
                        this.changes.AppendFormat ("\nNbrOfDhcpEntries : N={0} O={1}", this.dhcp.NbrOfDhcpEntries, FrmNetworkSettings.PrjData.Dhcp.NbrOfDhcpEntries);

                        // For each of the 255 slots: filled on both sides with a different IP logs
                        // the IP; the same IP with a different MAC logs the MAC; filled only in
                        // the working copy logs an added entry; filled only in the project data
                        // logs a removed entry.
                        for (int entry = 0; entry < 255; entry++)
                        {
                            if (!string.IsNullOrEmpty (this.dhcp.GetLeasedIPAddress (entry)))
                            {
                                if (!string.IsNullOrEmpty (FrmNetworkSettings.PrjData.Dhcp.GetLeasedIPAddress (entry)))
                                {
                                    if (!this.dhcp.GetLeasedIPAddress (entry).Equals (FrmNetworkSettings.PrjData.Dhcp.GetLeasedIPAddress (entry), 
                                                                               StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        this.changes.AppendFormat ("\nIP address    : N={0} O={1}", this.dhcp.GetLeasedIPAddress (entry), 
                                                                                           FrmNetworkSettings.PrjData.Dhcp.GetLeasedIPAddress (entry));
                                    }
                                    else if (!this.dhcp.GetMacAddress (entry).Equals (FrmNetworkSettings.PrjData.Dhcp.GetMacAddress (entry), 
                                                                                  StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        this.changes.AppendFormat ("\nMAC address   : N={0} O={1}", this.dhcp.GetMacAddress (entry), 
                                                                                          FrmNetworkSettings.PrjData.Dhcp.GetMacAddress (entry));
                                    }
                                }
                                else if (this.dhcp.GetLeasedIPAddress (entry).Length > 0)
                                {
                                    this.changes.AppendFormat ("\nAdded entry {0} {1}", this.dhcp.GetLeasedIPAddress (entry), this.dhcp.GetMacAddress (entry));
                                }
                                else
                                {
                                    this.changes.AppendFormat ("\nRemoved entry {0} {1}", this.dhcp.GetLeasedIPAddress (entry), this.dhcp.GetMacAddress (entry));
                                }
                            }
                            else if (!string.IsNullOrEmpty (FrmNetworkSettings.PrjData.Dhcp.GetLeasedIPAddress (entry)))
                            {
                                this.changes.AppendFormat ("\nRemoved entry {0} {1}", FrmNetworkSettings.PrjData.Dhcp.GetLeasedIPAddress (entry), 
                                                                                 FrmNetworkSettings.PrjData.Dhcp.GetMacAddress (entry));
                            }
                        }
                    }
                }
            }

            if (this.settings.MonitorDhcp != FrmNetworkSettings.PrjData.Settings.MonitorDhcp)
            {
                changed = true;
                this.changes.AppendFormat ("\nMonitorDhcp          : N={0} O={1}", this.settings.MonitorDhcp, FrmNetworkSettings.PrjData.Settings.MonitorDhcp);
            }

            return changed;
        }

        private void CurrentConfiguration()
        {
            // Resets the working copies and loads every control from the project data, calling
            // each handler directly so the copies are filled even where a control value did not
            // change. Order matters where handlers read other controls: DHCP goes first because it
            // sets which inputs are enabled, and the boot combo goes before the boot check box.
            bool showMoreSettings = false;
            int pbxType           = FrmNetworkSettings.PrjData.PbxType;

            Diag.TraceProgramFlow();

            // Cleared so that later comparisons run again.
            this.ignoreChanges                     = false;
            this.boot.Initialize();
            this.dhcp.Initialize();
            this.settings.LocalDhcpServer          = false;
            this.settings.LocalTftpServer          = false;
            this.settings.MonitorDhcp              = false;
            this.settings.MonitorTftp              = false;
            this.settings.TftpFolder               = string.Empty;
            this.settings.TftpServerType           = Network.TftpServerTypes.None;
            this.qos.Initialize();

            this.LabelName.Text = FrmNetworkSettings.PrjData.SystemName;
            // The DHCP copy takes the system name from the project, the same value shown in the
            // name label.
            this.dhcp.SystemName = FrmNetworkSettings.PrjData.SystemName;

            this.CheckBoxDhcp.Checked = FrmNetworkSettings.PrjData.Settings.LocalDhcpServer;
            this.CheckBoxDhcp_CheckedChanged (this, null);

            string[] values;

            // An empty stored pool falls back to the PBX type's default range. The pool splits
            // into four parts with the last holding first-last; for example, w.x.y.20-80 gives
            // prefix w.x.y with 20 and 80. Other shapes are reported through Diag.Except.
            if (FrmNetworkSettings.PrjData.Dhcp.IPAddressPool.Length == 0)
            {
                values = FrmNetworkSettings.DefData.GetDefaultIPRange (pbxType, IPRanges.DapCfgAddress).Split ('.');
            }
            else
            {
                values = FrmNetworkSettings.PrjData.Dhcp.IPAddressPool.Split('.');
            }

            if (values.GetUpperBound (0) == 3)
            {
                int pos = values[3].IndexOf ("-", StringComparison.InvariantCultureIgnoreCase);

                this.TextBoxDapIpPrefix.Text = General.Format ("{0}.{1}.{2}", values[0], values[1], values[2]);

                if (pos != -1)
                {
                    this.TextBoxIpRange1.Text = values[3].Substring (0, pos);
                    this.TextBoxIpRange2.Text = values[3].Substring (pos + 1);
                }
                else
                {
                    Diag.Except(General.Format ("Invalid IP address pool ({0}) found", FrmNetworkSettings.PrjData.Dhcp.IPAddressPool));
                }
            }
            else
            {
                Diag.Except(General.Format ("Invalid IP address pool ({0}) found", FrmNetworkSettings.PrjData.Dhcp.IPAddressPool));
                this.TextBoxDapIpPrefix.Text = string.Empty;
            }
            // Rebuilds dhcp.IPAddressPool from the three boxes, since the DHCP copy was just
            // reset.
            this.TextBoxDapIpPrefix_TextChanged (this, null);

            this.CheckBoxExclusive.Checked = FrmNetworkSettings.PrjData.Settings.DhcpIPRangeExclusive;
            this.CheckBoxExclusive_CheckedChanged (this, null);

            // An empty stored mask takes the PBX type's default. An empty stored gateway below
            // takes Dapcfg.DC.IPAddress.
            if (FrmNetworkSettings.PrjData.Dhcp.SubnetMask.Length > 0)
            {
                this.TextBoxSubnetMask.Text = FrmNetworkSettings.PrjData.Dhcp.SubnetMask;
            }
            else
            {
                this.TextBoxSubnetMask.Text = FrmNetworkSettings.DefData.GetDefaultSubnetMask (pbxType);
            }
            TextBoxSubnetMask_TextChanged (this, null);

            if (FrmNetworkSettings.PrjData.Dhcp.DefaultGateway.Length > 0)
            {
                this.TextBoxDefGateway.Text = FrmNetworkSettings.PrjData.Dhcp.DefaultGateway;
            }
            else
            {
                this.TextBoxDefGateway.Text = FrmNetworkSettings.PrjData.Dapcfg.DC.IPAddress;
            }
            this.TextBoxDefGateway_TextChanged (this, null);

            this.CheckBoxConfirm.Checked    = FrmNetworkSettings.PrjData.Settings.DhcpStartConfirmation;
            this.CheckBoxConfirm_CheckedChanged (this, null);

            this.CheckBoxDhcpMonitor.Checked = FrmNetworkSettings.PrjData.Settings.MonitorDhcp;
            this.CheckBoxDhcpMonitor_CheckedChanged (this, null);
            this.dhcp.NbrOfDhcpEntries = FrmNetworkSettings.PrjData.Dhcp.NbrOfDhcpEntries;

            // Lease slots are copied only when the project has entries. Otherwise they stay as
            // Initialize left them.
            if (this.dhcp.NbrOfDhcpEntries > 0)
            {
                for (int entry = 0; entry < 255; entry++)
                {
                    this.dhcp.SetLeasedIPAddress (entry, FrmNetworkSettings.PrjData.Dhcp.GetLeasedIPAddress (entry));
                    this.dhcp.SetMacAddress (entry, FrmNetworkSettings.PrjData.Dhcp.GetMacAddress (entry));
                }
            }

            // Selecting the stored TFTP type may warn that the server is not installed on this PC.
            // The handler is then called so the folder and enabled states follow whichever item
            // ended up selected.
            SetTftpComboBoxListIndex (FrmNetworkSettings.PrjData.Settings.TftpServerType);
            ComboBoxTftp_SelectedIndexChanged (this, null);
            // For stored types whose value is below Other, the TFTP check box is set and the TFTP
            // address becomes Dapcfg.DC.IPAddress. Internal also shows the data folder, unless a
            // stored folder overrides it below.
            if (FrmNetworkSettings.PrjData.Settings.TftpServerType < Network.TftpServerTypes.Other)
            {
                this.CheckBoxTftp.Checked = true;
                this.TextBoxTftpIp.Text   = FrmNetworkSettings.PrjData.Dapcfg.DC.IPAddress;

                if (FrmNetworkSettings.PrjData.Settings.TftpServerType == Network.TftpServerTypes.Internal)
                {
                    this.TextBoxTftpFolder.Text = FrmNetworkSettings.DataDir;
                }
            }
            else
            {
                this.TextBoxTftpIp.Text = FrmNetworkSettings.PrjData.Dhcp.TftpServerIPAddress;
            }
            // A stored TFTP folder overrides any folder chosen above.
            if (FrmNetworkSettings.PrjData.Settings.TftpFolder.Length > 0)
            {
                this.TextBoxTftpFolder.Text = FrmNetworkSettings.PrjData.Settings.TftpFolder;
            }
            // The folder and address handlers store the shown values. The TFTP check handler then
            // settles the enabled states, the folder and LocalTftpServer.
            TextBoxTftpFolder_TextChanged (this, null);
            TextBoxTftpIp_TextChanged (this, null);
            this.CheckBoxTftp_CheckedChanged (this, null);
            this.CheckBoxTftpMonitor.Checked = FrmNetworkSettings.PrjData.Settings.MonitorTftp;
            this.CheckBoxTftpMonitor_CheckedChanged (this, null);

            // Auto IP is offered only when several systems exist. Otherwise the box is unchecked
            // and disabled. Unchecking writes false to the user setting through the box's handler,
            // so the saved value is restored afterwards.
            if (FrmNetworkSettings.MultipleSystems)
            {
                this.CheckBoxAutoIp.Checked = DapConfUserSettings.AutoIPChange;
                this.CheckBoxAutoIp_CheckedChanged (this, null);
            }
            else
            {
                bool AutoIP = DapConfUserSettings.AutoIPChange;
                this.CheckBoxAutoIp.Checked = false;
                this.CheckBoxAutoIp.Enabled = false;
                DapConfUserSettings.AutoIPChange = AutoIP;
            }

            // Both branches select the stored DSCP as the combo index.
            if (FrmNetworkSettings.PrjData.Dapcfg.Qos.Dscp != 46)
            {
                MyForm.SetComboBoxListIndex (this.ComboBoxDscp, FrmNetworkSettings.PrjData.Dapcfg.Qos.Dscp);
            }
            else
            {
                MyForm.SetComboBoxListIndex (this.ComboBoxDscp, 46);
            }
            this.ComboBoxDscp_SelectedIndexChanged (this, null);

            // A nonzero priority is selected by index. When SetComboBoxListIndex returns false,
            // the last item, shown as 255, is selected instead.
            if (FrmNetworkSettings.PrjData.Dapcfg.Qos.Up != 0)
            {
                if (!MyForm.SetComboBoxListIndex (this.ComboBoxUp, 
                                                FrmNetworkSettings.PrjData.Dapcfg.Qos.Up))
                {
                    MyForm.SetComboBoxListIndex (this.ComboBoxUp, 
                                               this.ComboBoxUp.Items.Count - 1);
                }
            }
            else
            {
                MyForm.SetComboBoxListIndex (this.ComboBoxUp, 0);
            }
            this.ComboBoxUp_SelectedIndexChanged (this, null);

            // Both branches show the stored VLAN ID as invariant digits. The handler then parses
            // them back into the QoS copy.
            if (FrmNetworkSettings.PrjData.Dapcfg.Qos.VlanId != 0)
            {
                this.TextBoxVlanId.Text = FrmNetworkSettings.PrjData.Dapcfg.Qos.VlanId.ToString (CultureInfo.InvariantCulture);
            }
            else
            {
                this.TextBoxVlanId.Text = 0.ToString (CultureInfo.InvariantCulture);
            }
            this.TextBoxVlanId_TextChanged (this, null);

            this.CheckBoxL2Qos.Checked = FrmNetworkSettings.PrjData.Dapcfg.Qos.L2Defined;
            this.CheckBoxL2Qos_CheckedChanged (this, null);

            this.CheckBoxL3Qos.Checked = FrmNetworkSettings.PrjData.Dapcfg.Qos.L3Defined;
            this.CheckBoxL3Qos_CheckedChanged (this, null);

            // The advanced panel opens when either QoS layer or the boot option is defined, and
            // always when ShowButtonMore is false.
            showMoreSettings = showMoreSettings || FrmNetworkSettings.PrjData.Dapcfg.Qos.L2Defined ||
                                             FrmNetworkSettings.PrjData.Dapcfg.Qos.L3Defined;

            // The boot combo is set before the check box because its handler folds
            // CheckBoxBoot.Checked into Defined. The check box handler then sets Defined to the
            // stored value.
            if (FrmNetworkSettings.PrjData.Dapcfg.Boot.Defined)
            {
                MyForm.SetComboBoxListIndex (this.ComboBoxBootCfg, 
                                           (int) FrmNetworkSettings.PrjData.Dapcfg.Boot.ConfigFile);
            }
            else
            {
                MyForm.SetComboBoxListIndex (this.ComboBoxBootCfg, 0);
            }
            this.ComboBoxBootCfg_SelectedIndexChanged (this, null);

            this.CheckBoxBoot.Checked = FrmNetworkSettings.PrjData.Dapcfg.Boot.Defined;
            this.CheckBoxBoot_CheckedChanged (this, null);

            showMoreSettings = showMoreSettings || FrmNetworkSettings.PrjData.Dapcfg.Boot.Defined;

            if (!FrmNetworkSettings.Dccfg.ShowButtonMore)
            {
                showMoreSettings = true;
            }

            // Toggles only when the panel state differs from the wanted one, since
            // ShowOrHideAdvancedSettings always flips it.
            if (showMoreSettings != this.PanelMore.Visible)
            {
                this.ShowOrHideAdvancedSettings();
            }
            SetButtonMoreText (this.PanelMore.Visible);

            this.ButtonMore.Visible = FrmNetworkSettings.Dccfg.ShowButtonMore;

            this.ToolStripStatusLabelStatus.Text = FrmNetworkSettings.GetString ("ready");
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            The Event Info
        /// </param>
        private void FrmNetworkSettings_Activated (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            // Skipped while IgnoreActivateEvent is raised around a message box or dialog, or while
            // IgnoreChanges is in force. Both flags are cleared at the end, so each one suppresses
            // a single activation.
            if (!FrmNetworkSettings.IgnoreActivateEvent && !this.ignoreChanges)
            {
                UpdateStatusBar();

                // New working copies are created only here. Later activations keep the edits until
                // firstTime is set again.
                if (this.firstTime)
                {
                    this.firstTime = false;
                    this.boot     = new BootConfig();
                    this.dhcp     = new Dhcp();
                    this.qos      = new QosConfig();
                    this.settings = new SystemSettings();
                    CurrentConfiguration();
                }

                EnableOrDisableTopMenuButtons (FrmNetworkSettings.PrjData.PbxType, true, FrmNetworkSettings.PrjData.IsPCLessMode());
                EnableOrDisableSomeLeftMenuButtons (false, false);
                // Focus starts on the network card list on each handled activation.
                this.ComboBoxNwCards.Focus();
            }

            FrmNetworkSettings.IgnoreActivateEvent = false;
            this.ignoreChanges = false;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Form closing event information.
        /// </param>
        private void FrmNetworkSettings_FormClosing (object sender, FormClosingEventArgs e)
        {
            Diag.TraceProgramFlow();

            // Application exit, Task Manager and Windows shutdown close the form without checking
            // for changes.
            switch (e.CloseReason)
            {
                case CloseReason.ApplicationExitCall:
                    break;

                case CloseReason.TaskManagerClosing:
                    break;

                case CloseReason.WindowsShutDown:
                    break;

                default:
                    // Other closes ask whether to keep changed settings. Yes applies them and
                    // cancels the close if validation fails, No closes and drops them, and Cancel
                    // keeps the form open.
                    if (this.ConfigurationChanged())
                    {
                        // Raised so that the activation caused when the prompt closes does not
                        // reload the form.
                        FrmNetworkSettings.IgnoreActivateEvent = true;

                        switch (MsgBox.Show (this,
                                            General.Format ("{0}\n\n{1}", 
                                            FrmNetworkSettings.GetString ("configChanged"),
                                            FrmNetworkSettings.GetString ("keepChanges")),
                                            General.AppWarning,
                                            MessageBoxButtons.YesNoCancel,
                                            MessageBoxIcon.Warning))
                        {
                            case DialogResult.Yes:
                                if (ApplyChanges() == false)
                                {
                                    e.Cancel = true;
                                }
                                break;

                            case DialogResult.Cancel:
                                e.Cancel = true;
                                break;
                        }
                    }
                    break;
            }
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event Info.
        /// </param>
        private void FrmNetworkSettings_Load (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            // Shows the base form's shared header, name label and buttons for this page.
            this.LabelHeader.Text  = "Network Settings";
            this.LabelHeader.Visible = true;
            this.LabelName.Visible   = true;
            this.ButtonApply.Visible = true;
            this.ButtonCancel.Visible = true;
            this.ButtonDefault.Visible = true;
            this.ButtonMore.Visible = true;

            // Item order matters: index 0 and 1 are cast directly to BootConfig.BootOptions.
            this.ComboBoxBootCfg.Items.Add ("Erase configuration from flash memory");
            this.ComboBoxBootCfg.Items.Add ("Store configuration into flash memory");

            // The DHCP option is available only when the DHCP executable exists. The handler is
            // called with a null sender because no settings copy exists yet.
            this.CheckBoxDhcp.Enabled   = File.Exists (FrmNetworkSettings.DefData.Files.DhcpExe);
            this.CheckBoxDhcp_CheckedChanged (null, null);

            // Items and Tag digits are added together, one digit per item, in the order Internal
            // (if the TFTP executable exists), Win (if the TFTPD service exists), Win3Com and
            // Other. Other is therefore always the last item, which SetTftpComboBoxListIndex falls
            // back to.
            this.ComboBoxTftp.Tag = string.Empty;

            if (File.Exists (FrmNetworkSettings.DefData.Files.TftpExe))
            {
                this.ComboBoxTftp.Items.Add ("3Com TFTP Server on this PC");
                this.ComboBoxTftp.Tag += ((int) Network.TftpServerTypes.Internal).ToString (CultureInfo.InvariantCulture);
            }
            if (ServiceHandler.ServicePresent ("TFTPD"))
            {
                this.ComboBoxTftp.Items.Add ("Windows TFTP Server on this PC");
                this.ComboBoxTftp.Tag += ((int) Network.TftpServerTypes.Win).ToString (CultureInfo.InvariantCulture);
            }
            this.ComboBoxTftp.Items.Add ("Other TFTP Server on this PC");
            this.ComboBoxTftp.Tag += ((int) Network.TftpServerTypes.Win3Com).ToString (CultureInfo.InvariantCulture);
            this.ComboBoxTftp.Items.Add ("TFTP Server on other PC");
            this.ComboBoxTftp.Tag += ((int) Network.TftpServerTypes.Other).ToString (CultureInfo.InvariantCulture);
            this.CheckBoxTftp_CheckedChanged (null, null);

            int loop;
            // DSCP items 0 to 63, with 46 marked as default. Each item's index equals its value.
            for (loop = 0; loop <= 63; loop++)
            {
                this.ComboBoxDscp.Items.Add (loop.ToString (CultureInfo.InvariantCulture) + ((loop == 46) ? " (default)" : string.Empty));
            }

            // Priority items 0 to 7, with 0 marked as default. Then 255 follows as a ninth item at
            // index 8.
            for (loop = 0; loop <= 7; loop++)
            {
                this.ComboBoxUp.Items.Add (loop.ToString (CultureInfo.InvariantCulture) + ((loop == 0) ? " (default)" : string.Empty));
            }
            this.ComboBoxUp.Items.Add (255.ToString (CultureInfo.InvariantCulture));

            base.CustomizeForm (this.Controls);

            EnableOrDisableLeftMenuButtons (FrmMain.FormIDs.NetworkSettings);

            // An address change on any adapter calls AddressChangedCallback, which marshals itself
            // onto the UI thread.
            NetworkChange.NetworkAddressChanged +=
                    new NetworkAddressChangedEventHandler (AddressChangedCallback);

            // Fills the card list once at load. CheckNetworkCards and the address callback refresh
            // it again later.
            this.ButtonRefresh_Click (this, null);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Mouse event arguments.
        /// </param>
        private void IPTextBoxAddress_MouseDown (object sender, MouseEventArgs e)
        {
            Diag.TraceProgramFlow();

            // The right button prepares the shared context menu before it opens. A valid address
            // becomes part of the Ping item text, which ToolStripMenuItemPing_Click reads back;
            // otherwise the item is disabled.
            if (e.Button == MouseButtons.Right)
            {
                // The handler is attached only to text boxes in InitializeComponent, so the cast
                // holds.
                TextBox textBox = (TextBox) sender;
                if (Network.ValidIPAddress (textBox.Text))
                {
                    this.ToolStripMenuItemPing.Enabled = true;
                    this.ToolStripMenuItemPing.Text    = General.Format ("Ping {0}", textBox.Text);
                }
                else
                {
                    this.ToolStripMenuItemPing.Enabled = false;
                    this.ToolStripMenuItemPing.Text    = "Ping IP address";
                }
            }
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void LabelAutoIp_Click (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // Clicking a label toggles its check box, which raises that check box's CheckedChanged
            // handler. The other label click handlers below work the same way.
            this.CheckBoxAutoIp.Checked = !this.CheckBoxAutoIp.Checked;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void LabelBoot_Click (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.CheckBoxBoot.Checked = !this.CheckBoxBoot.Checked;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void LabelConfirm_Click (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.CheckBoxConfirm.Checked = !this.CheckBoxConfirm.Checked;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void LabelDhcpMonitor_Click (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.CheckBoxDhcpMonitor.Checked = !this.CheckBoxDhcpMonitor.Checked;
        }


        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void LabelDhcp_Click (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.CheckBoxDhcp.Checked = !this.CheckBoxDhcp.Checked;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void LabelExclusive_Click (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.CheckBoxExclusive.Checked = !this.CheckBoxExclusive.Checked;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void LabelL2Qos_Click (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.CheckBoxL2Qos.Checked = !this.CheckBoxL2Qos.Checked;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void LabelL3Qos_Click (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.CheckBoxL3Qos.Checked = !this.CheckBoxL3Qos.Checked;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void LabelTftpMonitor_Click (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.CheckBoxTftpMonitor.Checked = !this.CheckBoxTftpMonitor.Checked;
        }


        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void LabelTftp_Click (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.CheckBoxTftp.Checked = !this.CheckBoxTftp.Checked;
        }


        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void PanelMore_Paint (object sender, PaintEventArgs e)
        {
            // Draws a rectangle from x -4 to Width+4 and y 0 to 27. Its vertical edges fall
            // outside the panel, so only two horizontal lines show, framing the header strip at
            // the top of the panel.
            Pen pen = new Pen (base.LineColor, 1F);

            e.Graphics.DrawRectangle (pen,
                                      -4,
                                      0,
                                      this.PanelMore.Width + 8,
                                      27);
            
            pen.Dispose();
        }

        /// <param name="tftpServer">
        ///            The TFTP server.
        /// </param>
        private void SetTftpComboBoxListIndex (Network.TftpServerTypes tftpServer)
        {
            // Looks up the type's digit in the combo Tag; its position is the item index. For
            // example, a Tag whose third digit is the Win3Com value selects item 2. An empty Tag
            // leaves the selection untouched.
            if (!string.IsNullOrEmpty (this.ComboBoxTftp.Tag.ToString ()))
            {
                int index = this.ComboBoxTftp.Tag.ToString ().IndexOf (((int) tftpServer).ToString (CultureInfo.InvariantCulture), StringComparison.InvariantCulture);
                if (index != -1)
                {
                    MyForm.SetComboBoxListIndex (this.ComboBoxTftp, index);
                }
                else
                {
                    // A type not offered on this PC falls back to the last item, which Load always
                    // makes Other. A warning is shown for every type except Other and None.
                    MyForm.SetComboBoxListIndex (this.ComboBoxTftp, this.ComboBoxTftp.Items.Count - 1);
                    switch (tftpServer)
                    {
                        case Network.TftpServerTypes.Other:
                            break;

                        case Network.TftpServerTypes.None:
                            break;

                        default:
                        {
                            // Keeps the activation after the warning from reloading the form.
                            FrmNetworkSettings.IgnoreActivateEvent = true;
                            // Substring(4) drops the first four characters of the enum name to
                            // build the message. A name of four characters or fewer is shown
                            // whole.
                            string serverName = tftpServer.ToString();
                            MsgBox.Show (this,
                                         General.Format ("{0} TFTP server not present on this PC!", (serverName.Length > 4) ? serverName.Substring(4) : serverName),
                                         General.AppWarning,
                                         MessageBoxButtons.OK,
                                         MessageBoxIcon.Warning);
                            FrmNetworkSettings.IgnoreActivateEvent = false;
                            break;
                        }
                    }
                }
            }
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            The Event Info.
        /// </param>
        private void TextBoxDapIpPrefix_TextChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // Rebuilds the pool string from all three boxes as prefix.first-last; for example,
            // w.x.y with 20 and 80 gives w.x.y.20-80. Both range box handlers call this too, so an
            // edit in any of the three boxes keeps the pool current. Empty boxes give strings such
            // as w.x.y.-.
            this.dhcp.IPAddressPool = General.Format ("{0}.{1}-{2}",
                                                     this.TextBoxDapIpPrefix.Text,
                                                     this.TextBoxIpRange1.Text,
                                                     this.TextBoxIpRange2.Text);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            The Event Info.
        /// </param>
        private void TextBoxDefGateway_TextChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // The gateway is stored as typed. CheckAllDataIsPresent validates it when DHCP is in
            // use.
            this.dhcp.DefaultGateway = this.TextBoxDefGateway.Text;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            The Event Info.
        /// </param>
        private void TextBoxIpRange1_TextChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // A range box edit goes through the prefix handler so the whole pool string is
            // rebuilt.
            this.TextBoxDapIpPrefix_TextChanged (this, null);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            The Event Info.
        /// </param>
        private void TextBoxIpRange2_TextChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.TextBoxDapIpPrefix_TextChanged (this, null);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Key press event information.
        /// </param>
        private void TextBoxKeyPress (object sender, KeyPressEventArgs e)
        {
            // Shared key filter for both range boxes and the VLAN ID box, delegated to the base
            // form's NumericTextBox.
            base.NumericTextBox (sender, e);
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            The Event Info.
        /// </param>
        private void TextBoxSubnetMask_TextChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // The raw text is stored even when invalid, and CheckAllDataIsPresent refuses it
            // later. The prefix length is refreshed only for a mask that passes ValidSubnetMask;
            // for example, when CountSubnetBits returns 24 the box shows "/ 24".
            this.dhcp.SubnetMask = this.TextBoxSubnetMask.Text;

            if (Network.ValidSubnetMask (this.TextBoxSubnetMask.Text))
            {
                this.TextBoxSubnetBits.Text = General.Format ("/ {0}", Network.CountSubnetBits (this.TextBoxSubnetMask.Text));
            }
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            The Event Info.
        /// </param>
        private void TextBoxTftpFolder_TextChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // Grows the multiline box to fit the path. The value of lines is the number of extra
            // lines: the measured text width divided by the drawable width, rounded up, minus one.
            // For example, a 600-pixel path in a 250-pixel area needs 3 lines, so 2 lines of
            // measured text height are added to the TFTP address box height, and the designer's
            // MaximumSize caps the height at 80.
            if (!string.IsNullOrEmpty (this.TextBoxTftpFolder.Text))
            {
                int lines                     = 0;
                Graphics g                    = this.TextBoxTftpFolder.CreateGraphics();
                SizeF requiredSize            = g.MeasureString (this.TextBoxTftpFolder.Text, this.TextBoxTftpFolder.Font);

                lines = (int) Math.Ceiling (requiredSize.Width / g.VisibleClipBounds.Width) - 1;
                this.TextBoxTftpFolder.Height = this.TextBoxTftpIp.Height + (lines * (int) Math.Ceiling (requiredSize.Height));
            }
            else
            {
                // An empty folder resets the box to the height of a single-line text box.
                this.TextBoxTftpFolder.Height = this.TextBoxTftpIp.Height;
            }

            // Keeps the Browse button 4 pixels below the box, whatever its height.
            this.ButtonBrowse.Top = this.TextBoxTftpFolder.Top + this.TextBoxTftpFolder.Height + 4;
            // Stores the folder in the settings copy. Every path that sets the box text reaches
            // this line.
            this.settings.TftpFolder          = this.TextBoxTftpFolder.Text;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            The Event Info.
        /// </param>
        private void TextBoxTftpIp_EnabledChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // The label greys with the box. The box's enabled state is set by the DHCP, TFTP and
            // TFTP combo handlers.
            this.LabelTftpIp.Enabled = this.TextBoxTftpIp.Enabled;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            The Event Info.
        /// </param>
        private void TextBoxTftpIp_TextChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // Stored as typed. CheckAllDataIsPresent validates the address when DHCP is in use.
            this.dhcp.TftpServerIPAddress = this.TextBoxTftpIp.Text;
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            The Event Info.
        /// </param>
        private void TextBoxVlanId_TextChanged (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            // The box accepts digits only through TextBoxKeyPress, but pasted or overlong text may
            // not parse as a number. Such text is stored as 65535, the same as empty text.
            if (this.TextBoxVlanId.Text.Length > 0)
            {
                int vlanId;
                this.qos.VlanId = int.TryParse (this.TextBoxVlanId.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out vlanId) ? vlanId : 65535;
            }
            else
            {
                this.qos.VlanId = 65535;
            }
        }

        /// <param name="sender">
        ///            Source of the event.
        /// </param>
        /// <param name="e">
        ///            Event data.
        /// </param>
        private void ToolStripMenuItemPing_Click (object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            try
            {
                // The address is the second space-separated word of the item text, which
                // IPTextBoxAddress_MouseDown sets to "Ping " followed by the address.
                FrmNetworkSettings.SendPing (((ToolStripMenuItem)sender).Text.Split (' ')[1]);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Diag.Trace (Diag.TraceLevels.Debug, ex);
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, which owns the tool tip and the context menu,
            // before the base form disposes the controls.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout. It creates the controls and places most of them on the form, with the
        /// QoS and boot controls inside PanelMore, which starts hidden. It attaches the right-click
        /// menu to the gateway and TFTP address boxes, the numeric key filter to the range and VLAN
        /// boxes, and the form's Activated, FormClosing and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CheckBoxExclusive = new System.Windows.Forms.CheckBox();
            this.ButtonMoreDhcp = new System.Windows.Forms.Button();
            this.CheckBoxAutoIp = new System.Windows.Forms.CheckBox();
            this.CheckBoxTftp = new System.Windows.Forms.CheckBox();
            this.CheckBoxConfirm = new System.Windows.Forms.CheckBox();
            this.TextBoxTftpIp = new System.Windows.Forms.TextBox();
            this.ContextMenuStripIPAddress = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemPing = new System.Windows.Forms.ToolStripMenuItem();
            this.ButtonRefresh = new System.Windows.Forms.Button();
            this.TextBoxMyDhcp = new System.Windows.Forms.TextBox();
            this.TextBoxMyMac = new System.Windows.Forms.TextBox();
            this.TextBoxMyIp = new System.Windows.Forms.TextBox();
            this.ComboBoxNwCards = new System.Windows.Forms.ComboBox();
            this.CheckBoxDhcp = new System.Windows.Forms.CheckBox();
            this.TextBoxIpRange2 = new System.Windows.Forms.TextBox();
            this.ComboBoxTftp = new System.Windows.Forms.ComboBox();
            this.TextBoxTftpFolder = new System.Windows.Forms.TextBox();
            this.ButtonBrowse = new System.Windows.Forms.Button();
            this.TextBoxDefGateway = new System.Windows.Forms.TextBox();
            this.TextBoxSubnetMask = new System.Windows.Forms.TextBox();
            this.TextBoxDapIpPrefix = new System.Windows.Forms.TextBox();
            this.LabelExclusive = new System.Windows.Forms.Label();
            this.LabelAutoIp = new System.Windows.Forms.Label();
            this.LabelTftp = new System.Windows.Forms.Label();
            this.LabelTftpIp = new System.Windows.Forms.Label();
            this.LabelConfirm = new System.Windows.Forms.Label();
            this.LabelMyDhcp = new System.Windows.Forms.Label();
            this.LabelMac = new System.Windows.Forms.Label();
            this.LabelIp = new System.Windows.Forms.Label();
            this.LabelNwCards = new System.Windows.Forms.Label();
            this.LabelDhcp = new System.Windows.Forms.Label();
            this.LabelTftpServer = new System.Windows.Forms.Label();
            this.LabelIpRange = new System.Windows.Forms.Label();
            this.LabelDash = new System.Windows.Forms.Label();
            this.LabelTftpFolder = new System.Windows.Forms.Label();
            this.LabelDefGateway = new System.Windows.Forms.Label();
            this.LabelSubnetMask = new System.Windows.Forms.Label();
            this.LabelDot = new System.Windows.Forms.Label();
            this.LabelStatusMsg = new System.Windows.Forms.Label();
            this.ToolTipNetworkSettings = new System.Windows.Forms.ToolTip(this.components);
            this.TextBoxIpRange1 = new System.Windows.Forms.TextBox();
            this.ComboBoxBootCfg = new System.Windows.Forms.ComboBox();
            this.CheckBoxBoot = new System.Windows.Forms.CheckBox();
            this.TextBoxVlanId = new System.Windows.Forms.TextBox();
            this.CheckBoxL3Qos = new System.Windows.Forms.CheckBox();
            this.ComboBoxUp = new System.Windows.Forms.ComboBox();
            this.ComboBoxDscp = new System.Windows.Forms.ComboBox();
            this.CheckBoxL2Qos = new System.Windows.Forms.CheckBox();
            this.CheckBoxTftpMonitor = new System.Windows.Forms.CheckBox();
            this.CheckBoxDhcpMonitor = new System.Windows.Forms.CheckBox();
            this.TextBoxSubnetBits = new System.Windows.Forms.TextBox();
            this.PanelMore = new System.Windows.Forms.Panel();
            this.LabelAdvanced = new System.Windows.Forms.Label();
            this.LabelCfgFile = new System.Windows.Forms.Label();
            this.LabelBoot = new System.Windows.Forms.Label();
            this.LabelVlanId = new System.Windows.Forms.Label();
            this.LabelL2Qos = new System.Windows.Forms.Label();
            this.LabelL3Qos = new System.Windows.Forms.Label();
            this.LabelUp = new System.Windows.Forms.Label();
            this.LabelDscp = new System.Windows.Forms.Label();
            this.LabelTftpMonitor = new System.Windows.Forms.Label();
            this.LabelDhcpMonitor = new System.Windows.Forms.Label();
            this.ContextMenuStripIPAddress.SuspendLayout();
            this.PanelMore.SuspendLayout();
            this.SuspendLayout();
            // 
            // CheckBoxExclusive
            // 
            this.CheckBoxExclusive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxExclusive.Location = new System.Drawing.Point(530, 242);
            this.CheckBoxExclusive.Name = "CheckBoxExclusive";
            this.CheckBoxExclusive.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxExclusive.TabIndex = 46;
            this.ToolTipNetworkSettings.SetToolTip(this.CheckBoxExclusive, "Enable or disable the IP tange exlusive for DAPs only");
            this.CheckBoxExclusive.CheckedChanged += new System.EventHandler(this.CheckBoxExclusive_CheckedChanged);
            this.CheckBoxExclusive.Enter += new System.EventHandler(this.CheckBoxExclusive_Enter);
            this.CheckBoxExclusive.Leave += new System.EventHandler(this.CheckBoxExclusive_Leave);
            // 
            // ButtonMoreDhcp
            // 
            this.ButtonMoreDhcp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonMoreDhcp.Location = new System.Drawing.Point(804, 308);
            this.ButtonMoreDhcp.Name = "ButtonMoreDhcp";
            this.ButtonMoreDhcp.Size = new System.Drawing.Size(73, 25);
            this.ButtonMoreDhcp.TabIndex = 50;
            this.ButtonMoreDhcp.Text = "More DHCP";
            this.ToolTipNetworkSettings.SetToolTip(this.ButtonMoreDhcp, "Show more DHCP options");
            this.ButtonMoreDhcp.Click += new System.EventHandler(this.ButtonMoreDhcp_Click);
            // 
            // CheckBoxAutoIp
            // 
            this.CheckBoxAutoIp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxAutoIp.Location = new System.Drawing.Point(120, 342);
            this.CheckBoxAutoIp.Name = "CheckBoxAutoIp";
            this.CheckBoxAutoIp.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxAutoIp.TabIndex = 41;
            this.ToolTipNetworkSettings.SetToolTip(this.CheckBoxAutoIp, "Enable or disable the automatic change of IP address");
            this.CheckBoxAutoIp.CheckedChanged += new System.EventHandler(this.CheckBoxAutoIp_CheckedChanged);
            this.CheckBoxAutoIp.Enter += new System.EventHandler(this.CheckBoxAutoIp_Enter);
            this.CheckBoxAutoIp.Leave += new System.EventHandler(this.CheckBoxAutoIp_Leave);
            // 
            // CheckBoxTftp
            // 
            this.CheckBoxTftp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxTftp.Location = new System.Drawing.Point(120, 184);
            this.CheckBoxTftp.Name = "CheckBoxTftp";
            this.CheckBoxTftp.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxTftp.TabIndex = 36;
            this.ToolTipNetworkSettings.SetToolTip(this.CheckBoxTftp, "Run a TFTP server on this PC");
            this.CheckBoxTftp.CheckedChanged += new System.EventHandler(this.CheckBoxTftp_CheckedChanged);
            this.CheckBoxTftp.Enter += new System.EventHandler(this.CheckBoxTftp_Enter);
            this.CheckBoxTftp.Leave += new System.EventHandler(this.CheckBoxTftp_Leave);
            this.CheckBoxTftp.EnabledChanged += new System.EventHandler(this.CheckBoxTftp_EnabledChanged);
            // 
            // CheckBoxConfirm
            // 
            this.CheckBoxConfirm.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxConfirm.Location = new System.Drawing.Point(530, 344);
            this.CheckBoxConfirm.Name = "CheckBoxConfirm";
            this.CheckBoxConfirm.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxConfirm.TabIndex = 51;
            this.ToolTipNetworkSettings.SetToolTip(this.CheckBoxConfirm, "Enable or disable the confirmation request before starting the DHCP server on thi" +
                    "s PC");
            this.CheckBoxConfirm.CheckedChanged += new System.EventHandler(this.CheckBoxConfirm_CheckedChanged);
            this.CheckBoxConfirm.Enter += new System.EventHandler(this.CheckBoxConfirm_Enter);
            this.CheckBoxConfirm.Leave += new System.EventHandler(this.CheckBoxConfirm_Leave);
            // 
            // TextBoxTftpIp
            // 
            this.TextBoxTftpIp.ContextMenuStrip = this.ContextMenuStripIPAddress;
            this.TextBoxTftpIp.Location = new System.Drawing.Point(624, 312);
            this.TextBoxTftpIp.MaxLength = 15;
            this.TextBoxTftpIp.Name = "TextBoxTftpIp";
            this.TextBoxTftpIp.Size = new System.Drawing.Size(105, 20);
            this.TextBoxTftpIp.TabIndex = 49;
            this.TextBoxTftpIp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipNetworkSettings.SetToolTip(this.TextBoxTftpIp, "Enter IP address of remote TFTP Server");
            this.TextBoxTftpIp.TextChanged += new System.EventHandler(this.TextBoxTftpIp_TextChanged);
            this.TextBoxTftpIp.EnabledChanged += new System.EventHandler(this.TextBoxTftpIp_EnabledChanged);
            this.TextBoxTftpIp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IPTextBoxAddress_MouseDown);
            // 
            // ContextMenuStripIPAddress
            // 
            this.ContextMenuStripIPAddress.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemPing});
            this.ContextMenuStripIPAddress.Name = "contextMenuStrip1";
            this.ContextMenuStripIPAddress.Size = new System.Drawing.Size(160, 26);
            // 
            // ToolStripMenuItemPing
            // 
            this.ToolStripMenuItemPing.Name = "ToolStripMenuItemPing";
            this.ToolStripMenuItemPing.Size = new System.Drawing.Size(159, 22);
            this.ToolStripMenuItemPing.Text = "Ping IP address";
            this.ToolStripMenuItemPing.Click += new System.EventHandler(this.ToolStripMenuItemPing_Click);
            // 
            // ButtonRefresh
            // 
            this.ButtonRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonRefresh.Location = new System.Drawing.Point(640, 113);
            this.ButtonRefresh.Name = "ButtonRefresh";
            this.ButtonRefresh.Size = new System.Drawing.Size(73, 25);
            this.ButtonRefresh.TabIndex = 32;
            this.ButtonRefresh.Text = "Refresh";
            this.ButtonRefresh.Click += new System.EventHandler(this.ButtonRefresh_Click);
            // 
            // TextBoxMyDhcp
            // 
            this.TextBoxMyDhcp.Location = new System.Drawing.Point(576, 140);
            this.TextBoxMyDhcp.Name = "TextBoxMyDhcp";
            this.TextBoxMyDhcp.ReadOnly = true;
            this.TextBoxMyDhcp.Size = new System.Drawing.Size(49, 20);
            this.TextBoxMyDhcp.TabIndex = 35;
            this.TextBoxMyDhcp.TabStop = false;
            this.TextBoxMyDhcp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipNetworkSettings.SetToolTip(this.TextBoxMyDhcp, "Is DHCP enabled for the selected network card");
            // 
            // TextBoxMyMac
            // 
            this.TextBoxMyMac.Location = new System.Drawing.Point(376, 140);
            this.TextBoxMyMac.MaxLength = 17;
            this.TextBoxMyMac.Name = "TextBoxMyMac";
            this.TextBoxMyMac.ReadOnly = true;
            this.TextBoxMyMac.Size = new System.Drawing.Size(105, 20);
            this.TextBoxMyMac.TabIndex = 34;
            this.TextBoxMyMac.TabStop = false;
            this.TextBoxMyMac.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipNetworkSettings.SetToolTip(this.TextBoxMyMac, "MAC address of the selected network card");
            // 
            // TextBoxMyIp
            // 
            this.TextBoxMyIp.Location = new System.Drawing.Point(184, 140);
            this.TextBoxMyIp.MaxLength = 15;
            this.TextBoxMyIp.Name = "TextBoxMyIp";
            this.TextBoxMyIp.ReadOnly = true;
            this.TextBoxMyIp.Size = new System.Drawing.Size(105, 20);
            this.TextBoxMyIp.TabIndex = 33;
            this.TextBoxMyIp.TabStop = false;
            this.TextBoxMyIp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipNetworkSettings.SetToolTip(this.TextBoxMyIp, "IP address assigned to the selected network card");
            // 
            // ComboBoxNwCards
            // 
            this.ComboBoxNwCards.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxNwCards.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxNwCards.Location = new System.Drawing.Point(120, 116);
            this.ComboBoxNwCards.Name = "ComboBoxNwCards";
            this.ComboBoxNwCards.Size = new System.Drawing.Size(505, 21);
            this.ComboBoxNwCards.TabIndex = 31;
            this.ToolTipNetworkSettings.SetToolTip(this.ComboBoxNwCards, "Select network card connected to the IP-DECT system");
            this.ComboBoxNwCards.SelectedIndexChanged += new System.EventHandler(this.ComboBoxNwCards_SelectedIndexChanged);
            // 
            // CheckBoxDhcp
            // 
            this.CheckBoxDhcp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxDhcp.Location = new System.Drawing.Point(512, 184);
            this.CheckBoxDhcp.Name = "CheckBoxDhcp";
            this.CheckBoxDhcp.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxDhcp.TabIndex = 42;
            this.ToolTipNetworkSettings.SetToolTip(this.CheckBoxDhcp, "Run a DHCP server on this PC");
            this.CheckBoxDhcp.CheckedChanged += new System.EventHandler(this.CheckBoxDhcp_CheckedChanged);
            this.CheckBoxDhcp.Enter += new System.EventHandler(this.CheckBoxDhcp_Enter);
            this.CheckBoxDhcp.Leave += new System.EventHandler(this.CheckBoxDhcp_Leave);
            this.CheckBoxDhcp.EnabledChanged += new System.EventHandler(this.CheckBoxDhcp_EnabledChanged);
            // 
            // TextBoxIpRange2
            // 
            this.TextBoxIpRange2.Location = new System.Drawing.Point(792, 216);
            this.TextBoxIpRange2.MaxLength = 3;
            this.TextBoxIpRange2.Name = "TextBoxIpRange2";
            this.TextBoxIpRange2.Size = new System.Drawing.Size(33, 20);
            this.TextBoxIpRange2.TabIndex = 45;
            this.TextBoxIpRange2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipNetworkSettings.SetToolTip(this.TextBoxIpRange2, "Enter or modify the DAP IP range");
            this.TextBoxIpRange2.TextChanged += new System.EventHandler(this.TextBoxIpRange2_TextChanged);
            this.TextBoxIpRange2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
            // 
            // ComboBoxTftp
            // 
            this.ComboBoxTftp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxTftp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxTftp.Location = new System.Drawing.Point(216, 216);
            this.ComboBoxTftp.Name = "ComboBoxTftp";
            this.ComboBoxTftp.Size = new System.Drawing.Size(257, 21);
            this.ComboBoxTftp.TabIndex = 37;
            this.ToolTipNetworkSettings.SetToolTip(this.ComboBoxTftp, "Select or change the TFTP configuration");
            this.ComboBoxTftp.SelectedIndexChanged += new System.EventHandler(this.ComboBoxTftp_SelectedIndexChanged);
            // 
            // TextBoxTftpFolder
            // 
            this.TextBoxTftpFolder.Location = new System.Drawing.Point(216, 240);
            this.TextBoxTftpFolder.MaximumSize = new System.Drawing.Size(257, 80);
            this.TextBoxTftpFolder.Multiline = true;
            this.TextBoxTftpFolder.Name = "TextBoxTftpFolder";
            this.TextBoxTftpFolder.ReadOnly = true;
            this.TextBoxTftpFolder.Size = new System.Drawing.Size(257, 20);
            this.TextBoxTftpFolder.TabIndex = 38;
            this.ToolTipNetworkSettings.SetToolTip(this.TextBoxTftpFolder, "The current defined TFTP folder");
            this.TextBoxTftpFolder.TextChanged += new System.EventHandler(this.TextBoxTftpFolder_TextChanged);
            // 
            // ButtonBrowse
            // 
            this.ButtonBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonBrowse.Location = new System.Drawing.Point(400, 264);
            this.ButtonBrowse.Name = "ButtonBrowse";
            this.ButtonBrowse.Size = new System.Drawing.Size(73, 25);
            this.ButtonBrowse.TabIndex = 39;
            this.ButtonBrowse.Text = "Browse...";
            this.ToolTipNetworkSettings.SetToolTip(this.ButtonBrowse, "Browse for the TFTP folder");
            this.ButtonBrowse.Click += new System.EventHandler(this.ButtonBrowse_Click);
            // 
            // TextBoxDefGateway
            // 
            this.TextBoxDefGateway.ContextMenuStrip = this.ContextMenuStripIPAddress;
            this.TextBoxDefGateway.Location = new System.Drawing.Point(624, 288);
            this.TextBoxDefGateway.MaxLength = 15;
            this.TextBoxDefGateway.Name = "TextBoxDefGateway";
            this.TextBoxDefGateway.Size = new System.Drawing.Size(105, 20);
            this.TextBoxDefGateway.TabIndex = 48;
            this.TextBoxDefGateway.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipNetworkSettings.SetToolTip(this.TextBoxDefGateway, "Enter or modify the default gateway IP addres");
            this.TextBoxDefGateway.TextChanged += new System.EventHandler(this.TextBoxDefGateway_TextChanged);
            this.TextBoxDefGateway.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IPTextBoxAddress_MouseDown);
            // 
            // TextBoxSubnetMask
            // 
            this.TextBoxSubnetMask.Location = new System.Drawing.Point(624, 264);
            this.TextBoxSubnetMask.MaxLength = 15;
            this.TextBoxSubnetMask.Name = "TextBoxSubnetMask";
            this.TextBoxSubnetMask.Size = new System.Drawing.Size(105, 20);
            this.TextBoxSubnetMask.TabIndex = 47;
            this.TextBoxSubnetMask.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipNetworkSettings.SetToolTip(this.TextBoxSubnetMask, "Enter or modify the subnet mask");
            this.TextBoxSubnetMask.TextChanged += new System.EventHandler(this.TextBoxSubnetMask_TextChanged);
            // 
            // TextBoxDapIpPrefix
            // 
            this.TextBoxDapIpPrefix.Location = new System.Drawing.Point(624, 216);
            this.TextBoxDapIpPrefix.MaxLength = 11;
            this.TextBoxDapIpPrefix.Name = "TextBoxDapIpPrefix";
            this.TextBoxDapIpPrefix.Size = new System.Drawing.Size(104, 20);
            this.TextBoxDapIpPrefix.TabIndex = 43;
            this.TextBoxDapIpPrefix.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipNetworkSettings.SetToolTip(this.TextBoxDapIpPrefix, "Enter or modify the first three octets of the DAP IP range");
            this.TextBoxDapIpPrefix.TextChanged += new System.EventHandler(this.TextBoxDapIpPrefix_TextChanged);
            // 
            // LabelExclusive
            // 
            this.LabelExclusive.AutoSize = true;
            this.LabelExclusive.Location = new System.Drawing.Point(548, 244);
            this.LabelExclusive.Name = "LabelExclusive";
            this.LabelExclusive.Size = new System.Drawing.Size(186, 13);
            this.LabelExclusive.TabIndex = 59;
            this.LabelExclusive.Text = "DAP IP range exclusive for DAPs only";
            this.LabelExclusive.Click += new System.EventHandler(this.LabelExclusive_Click);
            // 
            // LabelAutoIp
            // 
            this.LabelAutoIp.Location = new System.Drawing.Point(138, 342);
            this.LabelAutoIp.Name = "LabelAutoIp";
            this.LabelAutoIp.Size = new System.Drawing.Size(358, 30);
            this.LabelAutoIp.TabIndex = 60;
            this.LabelAutoIp.Text = "Change IP address of this PC to DAP Controller IP address on system activation";
            this.LabelAutoIp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LabelAutoIp.Click += new System.EventHandler(this.LabelAutoIp_Click);
            // 
            // LabelTftp
            // 
            this.LabelTftp.AutoSize = true;
            this.LabelTftp.Location = new System.Drawing.Point(138, 186);
            this.LabelTftp.Name = "LabelTftp";
            this.LabelTftp.Size = new System.Drawing.Size(142, 13);
            this.LabelTftp.TabIndex = 61;
            this.LabelTftp.Text = "Run TFTP Server on this PC";
            this.LabelTftp.Click += new System.EventHandler(this.LabelTftp_Click);
            // 
            // LabelTftpIp
            // 
            this.LabelTftpIp.AutoSize = true;
            this.LabelTftpIp.Location = new System.Drawing.Point(530, 316);
            this.LabelTftpIp.Name = "LabelTftpIp";
            this.LabelTftpIp.Size = new System.Drawing.Size(93, 13);
            this.LabelTftpIp.TabIndex = 62;
            this.LabelTftpIp.Text = "TFTP IP address :";
            // 
            // LabelConfirm
            // 
            this.LabelConfirm.AutoSize = true;
            this.LabelConfirm.Location = new System.Drawing.Point(548, 346);
            this.LabelConfirm.Name = "LabelConfirm";
            this.LabelConfirm.Size = new System.Drawing.Size(240, 13);
            this.LabelConfirm.TabIndex = 63;
            this.LabelConfirm.Text = " Ask for confirmation before starting DHCP Server";
            this.LabelConfirm.Click += new System.EventHandler(this.LabelConfirm_Click);
            // 
            // LabelMyDhcp
            // 
            this.LabelMyDhcp.AutoSize = true;
            this.LabelMyDhcp.Location = new System.Drawing.Point(488, 144);
            this.LabelMyDhcp.Name = "LabelMyDhcp";
            this.LabelMyDhcp.Size = new System.Drawing.Size(87, 13);
            this.LabelMyDhcp.TabIndex = 64;
            this.LabelMyDhcp.Text = " DHCP enabled :";
            // 
            // LabelMac
            // 
            this.LabelMac.AutoSize = true;
            this.LabelMac.Location = new System.Drawing.Point(296, 144);
            this.LabelMac.Name = "LabelMac";
            this.LabelMac.Size = new System.Drawing.Size(79, 13);
            this.LabelMac.TabIndex = 65;
            this.LabelMac.Text = " MAC address :";
            // 
            // LabelIp
            // 
            this.LabelIp.AutoSize = true;
            this.LabelIp.Location = new System.Drawing.Point(120, 144);
            this.LabelIp.Name = "LabelIp";
            this.LabelIp.Size = new System.Drawing.Size(63, 13);
            this.LabelIp.TabIndex = 66;
            this.LabelIp.Text = "IP address :";
            // 
            // LabelNwCards
            // 
            this.LabelNwCards.AutoSize = true;
            this.LabelNwCards.Location = new System.Drawing.Point(120, 100);
            this.LabelNwCards.Name = "LabelNwCards";
            this.LabelNwCards.Size = new System.Drawing.Size(272, 13);
            this.LabelNwCards.TabIndex = 67;
            this.LabelNwCards.Text = "Select network card connected to the IP-DECT system :";
            // 
            // LabelDhcp
            // 
            this.LabelDhcp.AutoSize = true;
            this.LabelDhcp.Location = new System.Drawing.Point(530, 186);
            this.LabelDhcp.Name = "LabelDhcp";
            this.LabelDhcp.Size = new System.Drawing.Size(145, 13);
            this.LabelDhcp.TabIndex = 68;
            this.LabelDhcp.Text = "Run DHCP Server on this PC";
            this.LabelDhcp.Click += new System.EventHandler(this.LabelDhcp_Click);
            // 
            // LabelTftpServer
            // 
            this.LabelTftpServer.AutoSize = true;
            this.LabelTftpServer.Location = new System.Drawing.Point(138, 218);
            this.LabelTftpServer.Name = "LabelTftpServer";
            this.LabelTftpServer.Size = new System.Drawing.Size(74, 13);
            this.LabelTftpServer.TabIndex = 69;
            this.LabelTftpServer.Text = "TFTP Server :";
            // 
            // LabelIpRange
            // 
            this.LabelIpRange.AutoSize = true;
            this.LabelIpRange.Location = new System.Drawing.Point(530, 218);
            this.LabelIpRange.Name = "LabelIpRange";
            this.LabelIpRange.Size = new System.Drawing.Size(78, 13);
            this.LabelIpRange.TabIndex = 70;
            this.LabelIpRange.Text = "DAP IP range :";
            this.LabelIpRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelDash
            // 
            this.LabelDash.AutoSize = true;
            this.LabelDash.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.LabelDash.Location = new System.Drawing.Point(780, 217);
            this.LabelDash.Name = "LabelDash";
            this.LabelDash.Size = new System.Drawing.Size(13, 16);
            this.LabelDash.TabIndex = 71;
            this.LabelDash.Text = "-";
            // 
            // LabelTftpFolder
            // 
            this.LabelTftpFolder.AutoSize = true;
            this.LabelTftpFolder.Location = new System.Drawing.Point(138, 242);
            this.LabelTftpFolder.Name = "LabelTftpFolder";
            this.LabelTftpFolder.Size = new System.Drawing.Size(69, 13);
            this.LabelTftpFolder.TabIndex = 72;
            this.LabelTftpFolder.Text = "TFTP folder :";
            // 
            // LabelDefGateway
            // 
            this.LabelDefGateway.AutoSize = true;
            this.LabelDefGateway.Location = new System.Drawing.Point(530, 292);
            this.LabelDefGateway.Name = "LabelDefGateway";
            this.LabelDefGateway.Size = new System.Drawing.Size(90, 13);
            this.LabelDefGateway.TabIndex = 73;
            this.LabelDefGateway.Text = "Default gateway :";
            // 
            // LabelSubnetMask
            // 
            this.LabelSubnetMask.AutoSize = true;
            this.LabelSubnetMask.Location = new System.Drawing.Point(530, 268);
            this.LabelSubnetMask.Name = "LabelSubnetMask";
            this.LabelSubnetMask.Size = new System.Drawing.Size(75, 13);
            this.LabelSubnetMask.TabIndex = 74;
            this.LabelSubnetMask.Text = "Subnet mask :";
            // 
            // LabelDot
            // 
            this.LabelDot.AutoSize = true;
            this.LabelDot.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.LabelDot.Location = new System.Drawing.Point(732, 217);
            this.LabelDot.Name = "LabelDot";
            this.LabelDot.Size = new System.Drawing.Size(12, 16);
            this.LabelDot.TabIndex = 75;
            this.LabelDot.Text = ".";
            // 
            // LabelStatusMsg
            // 
            this.LabelStatusMsg.AutoSize = true;
            this.LabelStatusMsg.Location = new System.Drawing.Point(104, 584);
            this.LabelStatusMsg.Name = "LabelStatusMsg";
            this.LabelStatusMsg.Size = new System.Drawing.Size(0, 13);
            this.LabelStatusMsg.TabIndex = 76;
            // 
            // TextBoxIpRange1
            // 
            this.TextBoxIpRange1.Location = new System.Drawing.Point(744, 216);
            this.TextBoxIpRange1.MaxLength = 3;
            this.TextBoxIpRange1.Name = "TextBoxIpRange1";
            this.TextBoxIpRange1.Size = new System.Drawing.Size(33, 20);
            this.TextBoxIpRange1.TabIndex = 44;
            this.TextBoxIpRange1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipNetworkSettings.SetToolTip(this.TextBoxIpRange1, "Enter or modify the DAP IP range");
            this.TextBoxIpRange1.TextChanged += new System.EventHandler(this.TextBoxIpRange1_TextChanged);
            this.TextBoxIpRange1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
            // 
            // ComboBoxBootCfg
            // 
            this.ComboBoxBootCfg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxBootCfg.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxBootCfg.Location = new System.Drawing.Point(520, 61);
            this.ComboBoxBootCfg.Name = "ComboBoxBootCfg";
            this.ComboBoxBootCfg.Size = new System.Drawing.Size(216, 21);
            this.ComboBoxBootCfg.TabIndex = 59;
            this.ToolTipNetworkSettings.SetToolTip(this.ComboBoxBootCfg, "What to do with the static configuration parameters");
            this.ComboBoxBootCfg.SelectedIndexChanged += new System.EventHandler(this.ComboBoxBootCfg_SelectedIndexChanged);
            // 
            // CheckBoxBoot
            // 
            this.CheckBoxBoot.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxBoot.Location = new System.Drawing.Point(408, 37);
            this.CheckBoxBoot.Name = "CheckBoxBoot";
            this.CheckBoxBoot.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxBoot.TabIndex = 58;
            this.ToolTipNetworkSettings.SetToolTip(this.CheckBoxBoot, "Enable or disable the boot options");
            this.CheckBoxBoot.CheckedChanged += new System.EventHandler(this.CheckBoxBoot_CheckedChanged);
            this.CheckBoxBoot.Enter += new System.EventHandler(this.CheckBoxBoot_Enter);
            this.CheckBoxBoot.Leave += new System.EventHandler(this.CheckBoxBoot_Leave);
            // 
            // TextBoxVlanId
            // 
            this.TextBoxVlanId.Location = new System.Drawing.Point(112, 85);
            this.TextBoxVlanId.Name = "TextBoxVlanId";
            this.TextBoxVlanId.Size = new System.Drawing.Size(89, 20);
            this.TextBoxVlanId.TabIndex = 55;
            this.TextBoxVlanId.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipNetworkSettings.SetToolTip(this.TextBoxVlanId, "Enter or modify the Vlan ID");
            this.TextBoxVlanId.TextChanged += new System.EventHandler(this.TextBoxVlanId_TextChanged);
            this.TextBoxVlanId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
            // 
            // CheckBoxL3Qos
            // 
            this.CheckBoxL3Qos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxL3Qos.Location = new System.Drawing.Point(216, 37);
            this.CheckBoxL3Qos.Name = "CheckBoxL3Qos";
            this.CheckBoxL3Qos.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxL3Qos.TabIndex = 56;
            this.ToolTipNetworkSettings.SetToolTip(this.CheckBoxL3Qos, "Enable or disable Quality Of Service on layer 3");
            this.CheckBoxL3Qos.CheckedChanged += new System.EventHandler(this.CheckBoxL3Qos_CheckedChanged);
            this.CheckBoxL3Qos.Enter += new System.EventHandler(this.CheckBoxL3Qos_Enter);
            this.CheckBoxL3Qos.Leave += new System.EventHandler(this.CheckBoxL3Qos_Leave);
            // 
            // ComboBoxUp
            // 
            this.ComboBoxUp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxUp.Location = new System.Drawing.Point(112, 61);
            this.ComboBoxUp.Name = "ComboBoxUp";
            this.ComboBoxUp.Size = new System.Drawing.Size(89, 21);
            this.ComboBoxUp.TabIndex = 54;
            this.ToolTipNetworkSettings.SetToolTip(this.ComboBoxUp, "Select or change the User Priority");
            this.ComboBoxUp.SelectedIndexChanged += new System.EventHandler(this.ComboBoxUp_SelectedIndexChanged);
            // 
            // ComboBoxDscp
            // 
            this.ComboBoxDscp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxDscp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxDscp.Location = new System.Drawing.Point(280, 61);
            this.ComboBoxDscp.Name = "ComboBoxDscp";
            this.ComboBoxDscp.Size = new System.Drawing.Size(89, 21);
            this.ComboBoxDscp.TabIndex = 57;
            this.ToolTipNetworkSettings.SetToolTip(this.ComboBoxDscp, "Select or change the Differentiated Services Code Point");
            this.ComboBoxDscp.SelectedIndexChanged += new System.EventHandler(this.ComboBoxDscp_SelectedIndexChanged);
            // 
            // CheckBoxL2Qos
            // 
            this.CheckBoxL2Qos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxL2Qos.Location = new System.Drawing.Point(16, 37);
            this.CheckBoxL2Qos.Name = "CheckBoxL2Qos";
            this.CheckBoxL2Qos.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxL2Qos.TabIndex = 53;
            this.ToolTipNetworkSettings.SetToolTip(this.CheckBoxL2Qos, "Enable or disable Quality Of Service on layer 2");
            this.CheckBoxL2Qos.CheckedChanged += new System.EventHandler(this.CheckBoxL2Qos_CheckedChanged);
            this.CheckBoxL2Qos.Enter += new System.EventHandler(this.CheckBoxL2Qos_Enter);
            this.CheckBoxL2Qos.Leave += new System.EventHandler(this.CheckBoxL2Qos_Leave);
            // 
            // CheckBoxTftpMonitor
            // 
            this.CheckBoxTftpMonitor.AutoSize = true;
            this.CheckBoxTftpMonitor.Location = new System.Drawing.Point(120, 315);
            this.CheckBoxTftpMonitor.Name = "CheckBoxTftpMonitor";
            this.CheckBoxTftpMonitor.Size = new System.Drawing.Size(15, 14);
            this.CheckBoxTftpMonitor.TabIndex = 40;
            this.ToolTipNetworkSettings.SetToolTip(this.CheckBoxTftpMonitor, "Enable or disable the monitoring of the TFTP Server");
            this.CheckBoxTftpMonitor.UseVisualStyleBackColor = true;
            this.CheckBoxTftpMonitor.CheckedChanged += new System.EventHandler(this.CheckBoxTftpMonitor_CheckedChanged);
            this.CheckBoxTftpMonitor.Enter += new System.EventHandler(this.CheckBoxTftpMonitor_Enter);
            this.CheckBoxTftpMonitor.Leave += new System.EventHandler(this.CheckBoxTftpMonitor_Leave);
            this.CheckBoxTftpMonitor.EnabledChanged += new System.EventHandler(this.CheckBoxTftpMonitor_EnabledChanged);
            // 
            // CheckBoxDhcpMonitor
            // 
            this.CheckBoxDhcpMonitor.AutoSize = true;
            this.CheckBoxDhcpMonitor.Location = new System.Drawing.Point(530, 372);
            this.CheckBoxDhcpMonitor.Name = "CheckBoxDhcpMonitor";
            this.CheckBoxDhcpMonitor.Size = new System.Drawing.Size(15, 14);
            this.CheckBoxDhcpMonitor.TabIndex = 52;
            this.ToolTipNetworkSettings.SetToolTip(this.CheckBoxDhcpMonitor, "Enable or disable the monitoring of the DHCP Server");
            this.CheckBoxDhcpMonitor.UseVisualStyleBackColor = true;
            this.CheckBoxDhcpMonitor.CheckedChanged += new System.EventHandler(this.CheckBoxDhcpMonitor_CheckedChanged);
            this.CheckBoxDhcpMonitor.Enter += new System.EventHandler(this.CheckBoxDhcpMonitor_Enter);
            this.CheckBoxDhcpMonitor.Leave += new System.EventHandler(this.CheckBoxDhcpMonitor_Leave);
            this.CheckBoxDhcpMonitor.EnabledChanged += new System.EventHandler(this.CheckBoxDhcpMonitor_EnabledChanged);
            // 
            // TextBoxSubnetBits
            // 
            this.TextBoxSubnetBits.Location = new System.Drawing.Point(744, 264);
            this.TextBoxSubnetBits.Name = "TextBoxSubnetBits";
            this.TextBoxSubnetBits.ReadOnly = true;
            this.TextBoxSubnetBits.Size = new System.Drawing.Size(33, 20);
            this.TextBoxSubnetBits.TabIndex = 83;
            this.TextBoxSubnetBits.TabStop = false;
            this.TextBoxSubnetBits.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipNetworkSettings.SetToolTip(this.TextBoxSubnetBits, "Number of subnet bits");
            // 
            // PanelMore
            // 
            this.PanelMore.Controls.Add(this.ComboBoxBootCfg);
            this.PanelMore.Controls.Add(this.CheckBoxBoot);
            this.PanelMore.Controls.Add(this.TextBoxVlanId);
            this.PanelMore.Controls.Add(this.CheckBoxL3Qos);
            this.PanelMore.Controls.Add(this.ComboBoxUp);
            this.PanelMore.Controls.Add(this.ComboBoxDscp);
            this.PanelMore.Controls.Add(this.CheckBoxL2Qos);
            this.PanelMore.Controls.Add(this.LabelAdvanced);
            this.PanelMore.Controls.Add(this.LabelCfgFile);
            this.PanelMore.Controls.Add(this.LabelBoot);
            this.PanelMore.Controls.Add(this.LabelVlanId);
            this.PanelMore.Controls.Add(this.LabelL2Qos);
            this.PanelMore.Controls.Add(this.LabelL3Qos);
            this.PanelMore.Controls.Add(this.LabelUp);
            this.PanelMore.Controls.Add(this.LabelDscp);
            this.PanelMore.Location = new System.Drawing.Point(104, 412);
            this.PanelMore.Name = "PanelMore";
            this.PanelMore.Size = new System.Drawing.Size(781, 111);
            this.PanelMore.TabIndex = 78;
            this.PanelMore.Visible = false;
            this.PanelMore.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelMore_Paint);
            // 
            // LabelAdvanced
            // 
            this.LabelAdvanced.AutoSize = true;
            this.LabelAdvanced.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular);
            this.LabelAdvanced.Location = new System.Drawing.Point(4, 6);
            this.LabelAdvanced.Name = "LabelAdvanced";
            this.LabelAdvanced.Size = new System.Drawing.Size(179, 16);
            this.LabelAdvanced.TabIndex = 53;
            this.LabelAdvanced.Text = "Advanced Network Settings :";
            // 
            // LabelCfgFile
            // 
            this.LabelCfgFile.AutoSize = true;
            this.LabelCfgFile.Location = new System.Drawing.Point(426, 64);
            this.LabelCfgFile.Name = "LabelCfgFile";
            this.LabelCfgFile.Size = new System.Drawing.Size(75, 13);
            this.LabelCfgFile.TabIndex = 54;
            this.LabelCfgFile.Text = "Configuration :";
            this.LabelCfgFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelBoot
            // 
            this.LabelBoot.AutoSize = true;
            this.LabelBoot.Location = new System.Drawing.Point(426, 39);
            this.LabelBoot.Name = "LabelBoot";
            this.LabelBoot.Size = new System.Drawing.Size(91, 13);
            this.LabelBoot.TabIndex = 55;
            this.LabelBoot.Text = "DAP boot option :";
            this.LabelBoot.Click += new System.EventHandler(this.LabelBoot_Click);
            // 
            // LabelVlanId
            // 
            this.LabelVlanId.AutoSize = true;
            this.LabelVlanId.Location = new System.Drawing.Point(34, 88);
            this.LabelVlanId.Name = "LabelVlanId";
            this.LabelVlanId.Size = new System.Drawing.Size(48, 13);
            this.LabelVlanId.TabIndex = 56;
            this.LabelVlanId.Text = "Vlan ID :";
            // 
            // LabelL2Qos
            // 
            this.LabelL2Qos.AutoSize = true;
            this.LabelL2Qos.Location = new System.Drawing.Point(34, 39);
            this.LabelL2Qos.Name = "LabelL2Qos";
            this.LabelL2Qos.Size = new System.Drawing.Size(83, 13);
            this.LabelL2Qos.TabIndex = 57;
            this.LabelL2Qos.Text = "QoS on layer 2 :";
            this.LabelL2Qos.Click += new System.EventHandler(this.LabelL2Qos_Click);
            // 
            // LabelL3Qos
            // 
            this.LabelL3Qos.AutoSize = true;
            this.LabelL3Qos.Location = new System.Drawing.Point(234, 39);
            this.LabelL3Qos.Name = "LabelL3Qos";
            this.LabelL3Qos.Size = new System.Drawing.Size(83, 13);
            this.LabelL3Qos.TabIndex = 58;
            this.LabelL3Qos.Text = "QoS on layer 3 :";
            this.LabelL3Qos.Click += new System.EventHandler(this.LabelL3Qos_Click);
            // 
            // LabelUp
            // 
            this.LabelUp.AutoSize = true;
            this.LabelUp.Location = new System.Drawing.Point(34, 64);
            this.LabelUp.Name = "LabelUp";
            this.LabelUp.Size = new System.Drawing.Size(69, 13);
            this.LabelUp.TabIndex = 59;
            this.LabelUp.Text = "User Priority :";
            // 
            // LabelDscp
            // 
            this.LabelDscp.AutoSize = true;
            this.LabelDscp.Location = new System.Drawing.Point(234, 64);
            this.LabelDscp.Name = "LabelDscp";
            this.LabelDscp.Size = new System.Drawing.Size(42, 13);
            this.LabelDscp.TabIndex = 60;
            this.LabelDscp.Text = "DSCP :";
            this.LabelDscp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelTftpMonitor
            // 
            this.LabelTftpMonitor.AutoSize = true;
            this.LabelTftpMonitor.Location = new System.Drawing.Point(138, 315);
            this.LabelTftpMonitor.Name = "LabelTftpMonitor";
            this.LabelTftpMonitor.Size = new System.Drawing.Size(106, 13);
            this.LabelTftpMonitor.TabIndex = 80;
            this.LabelTftpMonitor.Text = "Monitor TFTP Server";
            this.LabelTftpMonitor.Click += new System.EventHandler(this.LabelTftpMonitor_Click);
            // 
            // LabelDhcpMonitor
            // 
            this.LabelDhcpMonitor.AutoSize = true;
            this.LabelDhcpMonitor.Location = new System.Drawing.Point(548, 372);
            this.LabelDhcpMonitor.Name = "LabelDhcpMonitor";
            this.LabelDhcpMonitor.Size = new System.Drawing.Size(109, 13);
            this.LabelDhcpMonitor.TabIndex = 82;
            this.LabelDhcpMonitor.Text = "Monitor DHCP Server";
            this.LabelDhcpMonitor.Click += new System.EventHandler(this.LabelDhcpMonitor_Click);
            // 
            // FrmNetworkSettings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(896, 606);
            this.Controls.Add(this.TextBoxSubnetBits);
            this.Controls.Add(this.LabelDhcpMonitor);
            this.Controls.Add(this.CheckBoxDhcpMonitor);
            this.Controls.Add(this.LabelTftpMonitor);
            this.Controls.Add(this.CheckBoxTftpMonitor);
            this.Controls.Add(this.PanelMore);
            this.Controls.Add(this.TextBoxIpRange1);
            this.Controls.Add(this.CheckBoxExclusive);
            this.Controls.Add(this.ButtonMoreDhcp);
            this.Controls.Add(this.CheckBoxAutoIp);
            this.Controls.Add(this.CheckBoxTftp);
            this.Controls.Add(this.CheckBoxConfirm);
            this.Controls.Add(this.TextBoxTftpIp);
            this.Controls.Add(this.ButtonRefresh);
            this.Controls.Add(this.TextBoxMyDhcp);
            this.Controls.Add(this.TextBoxMyMac);
            this.Controls.Add(this.TextBoxMyIp);
            this.Controls.Add(this.ComboBoxNwCards);
            this.Controls.Add(this.CheckBoxDhcp);
            this.Controls.Add(this.TextBoxIpRange2);
            this.Controls.Add(this.ComboBoxTftp);
            this.Controls.Add(this.TextBoxTftpFolder);
            this.Controls.Add(this.ButtonBrowse);
            this.Controls.Add(this.TextBoxDefGateway);
            this.Controls.Add(this.TextBoxSubnetMask);
            this.Controls.Add(this.TextBoxDapIpPrefix);
            this.Controls.Add(this.LabelExclusive);
            this.Controls.Add(this.LabelAutoIp);
            this.Controls.Add(this.LabelTftp);
            this.Controls.Add(this.LabelTftpIp);
            this.Controls.Add(this.LabelConfirm);
            this.Controls.Add(this.LabelMyDhcp);
            this.Controls.Add(this.LabelMac);
            this.Controls.Add(this.LabelIp);
            this.Controls.Add(this.LabelNwCards);
            this.Controls.Add(this.LabelDhcp);
            this.Controls.Add(this.LabelTftpServer);
            this.Controls.Add(this.LabelIpRange);
            this.Controls.Add(this.LabelDash);
            this.Controls.Add(this.LabelTftpFolder);
            this.Controls.Add(this.LabelDefGateway);
            this.Controls.Add(this.LabelSubnetMask);
            this.Controls.Add(this.LabelDot);
            this.Controls.Add(this.LabelStatusMsg);
            this.Name = "FrmNetworkSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "IP-DECT Configurator";
            this.Activated += new System.EventHandler(this.FrmNetworkSettings_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmNetworkSettings_FormClosing);
            this.Load += new System.EventHandler(this.FrmNetworkSettings_Load);
            this.Controls.SetChildIndex(this.LabelStatusMsg, 0);
            this.Controls.SetChildIndex(this.LabelDot, 0);
            this.Controls.SetChildIndex(this.LabelSubnetMask, 0);
            this.Controls.SetChildIndex(this.LabelDefGateway, 0);
            this.Controls.SetChildIndex(this.LabelTftpFolder, 0);
            this.Controls.SetChildIndex(this.LabelDash, 0);
            this.Controls.SetChildIndex(this.LabelIpRange, 0);
            this.Controls.SetChildIndex(this.LabelTftpServer, 0);
            this.Controls.SetChildIndex(this.LabelDhcp, 0);
            this.Controls.SetChildIndex(this.LabelNwCards, 0);
            this.Controls.SetChildIndex(this.LabelIp, 0);
            this.Controls.SetChildIndex(this.LabelMac, 0);
            this.Controls.SetChildIndex(this.LabelMyDhcp, 0);
            this.Controls.SetChildIndex(this.LabelConfirm, 0);
            this.Controls.SetChildIndex(this.LabelTftpIp, 0);
            this.Controls.SetChildIndex(this.LabelTftp, 0);
            this.Controls.SetChildIndex(this.LabelAutoIp, 0);
            this.Controls.SetChildIndex(this.LabelExclusive, 0);
            this.Controls.SetChildIndex(this.TextBoxDapIpPrefix, 0);
            this.Controls.SetChildIndex(this.TextBoxSubnetMask, 0);
            this.Controls.SetChildIndex(this.TextBoxDefGateway, 0);
            this.Controls.SetChildIndex(this.ButtonBrowse, 0);
            this.Controls.SetChildIndex(this.TextBoxTftpFolder, 0);
            this.Controls.SetChildIndex(this.ComboBoxTftp, 0);
            this.Controls.SetChildIndex(this.TextBoxIpRange2, 0);
            this.Controls.SetChildIndex(this.CheckBoxDhcp, 0);
            this.Controls.SetChildIndex(this.ComboBoxNwCards, 0);
            this.Controls.SetChildIndex(this.TextBoxMyIp, 0);
            this.Controls.SetChildIndex(this.TextBoxMyMac, 0);
            this.Controls.SetChildIndex(this.TextBoxMyDhcp, 0);
            this.Controls.SetChildIndex(this.ButtonRefresh, 0);
            this.Controls.SetChildIndex(this.TextBoxTftpIp, 0);
            this.Controls.SetChildIndex(this.CheckBoxConfirm, 0);
            this.Controls.SetChildIndex(this.CheckBoxTftp, 0);
            this.Controls.SetChildIndex(this.CheckBoxAutoIp, 0);
            this.Controls.SetChildIndex(this.ButtonMoreDhcp, 0);
            this.Controls.SetChildIndex(this.CheckBoxExclusive, 0);
            this.Controls.SetChildIndex(this.TextBoxIpRange1, 0);
            this.Controls.SetChildIndex(this.PanelMore, 0);
            this.Controls.SetChildIndex(this.CheckBoxTftpMonitor, 0);
            this.Controls.SetChildIndex(this.LabelTftpMonitor, 0);
            this.Controls.SetChildIndex(this.CheckBoxDhcpMonitor, 0);
            this.Controls.SetChildIndex(this.LabelDhcpMonitor, 0);
            this.Controls.SetChildIndex(this.TextBoxSubnetBits, 0);
            this.ContextMenuStripIPAddress.ResumeLayout(false);
            this.PanelMore.ResumeLayout(false);
            this.PanelMore.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion · Methods ·
    }
}
