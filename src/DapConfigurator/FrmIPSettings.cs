using IPDect.CommonLibrary;
using IPDect.DataLibrary;
using static IPDect.DataLibrary.Defaults;
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Dect = IPDect.CommonLibrary.Dect;

namespace DapConfigurator
{
    /// <summary>
    /// Summary description for FrmIPSettings.
    /// </summary>
    public partial class FrmIPSettings : FrmMain
    {
        // -----------------------------------------------------------------------------------------
        // Class constants
        // -----------------------------------------------------------------------------------------
        /// <summary>
        /// Add button text.
        /// </summary>
        private const string AddText = "Add";
        /// <summary>
        /// Update button text.
        /// </summary>
        private const string UpdateText = "Update";
        /// <summary>
        /// Second index.
        /// </summary>
        private const int SecondIndex = 1;
        // -----------------------------------------------------------------------------------------
        // Class variables
        // -----------------------------------------------------------------------------------------
        /// <summary>
        /// Configuration changes.
        /// </summary>
        private StringBuilder changes;
        /// <summary>
        /// Ignore configuration changes.
        /// </summary>
        private Boolean ignoreChanges;
        /// <summary>
        /// Ignore control events.
        /// </summary>
        private Boolean ignoreEvent;
        /// <summary>
        /// Multiple gatekeepers in use.
        /// </summary>
        private Boolean multiGk;
        /// <summary>
        /// Gatekeepers with another pbx type in use.
        /// </summary>
        private Boolean multiPbxGk;
        /// <summary>
        /// New strip prefix setting.
        /// </summary>
        private Boolean stripPrefixNew;
        /// <summary>
        /// Original strip prefix setting.
        /// </summary>
        private Boolean stripPrefixOrg;
        /// <summary>
        /// TLS transport protocol in use.
        /// </summary>
        private Boolean tlsProtocol;
        /// <summary>
        /// Cda configuration object.
        /// </summary>
        private CdaConfig cda = new CdaConfig();
        /// <summary>
        /// Dap configuration object.
        /// </summary>
        private DapConfig dap = new DapConfig(DefData);
        /// <summary>
        /// Dc configuration object.
        /// </summary>
        private DCConfig dc = new DCConfig(DefData);
        /// <summary>
        /// Gatekeeper configuration object.
        /// </summary>
        private GKConfig gk = new GKConfig();
        /// <summary>
        /// Gps configuration object.
        /// </summary>
        private GpsConfig gps = new GpsConfig();
        /// <summary>
        /// Used to track the ip settings first time.
        /// </summary>
        private Boolean firstTime = true;
        /// <summary>
        /// Used by the gatekeeper in LabelMultiGkIp_TextChanged().
        /// </summary>
        private string gkIpText = string.Empty;
        /// <summary>
        /// Used by the gatekeeper in LabelMultiGkPort_TextChanged().
        /// </summary>
        private string gkPortText = string.Empty;
        // -----------------------------------------------------------------------------------------
        // Constructor
        // -----------------------------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the <see cref="FrmIPSettings"/> class.
        /// </summary>
        public FrmIPSettings()
        {
            this.InitializeComponent();
            // The tag marks this form as the IP settings screen.
            this.Tag = FormIDs.IPSettings;
        }
        // -----------------------------------------------------------------------------------------
        // Class methods
        // -----------------------------------------------------------------------------------------
        /// <summary>
        /// Apply changes.
        /// </summary>
        /// <returns> apply changes. </returns>
        public Boolean ApplyChanges()
        {
            Boolean retVal = false;

            // Trace method
            Diag.TraceProgramFlow();

            // Check if all data is present
            if (CheckAllDataPresent())
            {
                retVal = true;
                // After a successful apply, the next activation reloads the screen from the
                // project data.
                firstTime = true;

                // Update CDA configuration
                PrjData.Dapcfg.Cda = (CdaConfig)cda.Clone();
                // Update DAP port range
                PrjData.Dapcfg.Dap.FirstPort = dap.FirstPort;
                PrjData.Dapcfg.Dap.LastPort = dap.LastPort;
                PrjData.Dapcfg.Dap.MulticastAddress = dap.MulticastAddress;
                // Update DAP Controller configuration
                PrjData.Dapcfg.DC = (DCConfig)dc.Clone();
                // Update gatekeeper configuration
                PrjData.Dapcfg.GK = (GKConfig)gk.Clone();
                // Update GPS configuration
                PrjData.Dapcfg.Gps = (GpsConfig)gps.Clone();

                // Check if SIP based PBX
                if (General.IsSipPbx(PrjData.PbxType))
                {
                    // Update proxy IP address
                    PrjData.Dapcfg.Sip.ProxyIPAddress = gk.GetIPAddress(0);
                    // Update proxy port
                    PrjData.Dapcfg.Sip.ProxyPort = gk.GetPort(0);
                    // Check if multiple proxy/registrars are in use
                    if (PrjData.Dapcfg.GK.NbrOfGks > 1 && PrjData.Dapcfg.Sip.RegistrarIPAddress.Length > 0)
                    {
                        // Remove single registrar
                        PrjData.Dapcfg.Sip.RegistrarIPAddress = string.Empty;
                    }

                    // Update stripprefix ?
                    if (stripPrefixNew != stripPrefixOrg)
                    {
                        // Update original setting
                        stripPrefixOrg = stripPrefixNew;

                        int idx = 0;
                        Int32 idx1 = Int32.MinValue;
                        string config;

                        if (stripPrefixNew)
                        {
                            // Update config items
                            PrjData.Dapcfg.Sip.ConfigItemsPresent = true;
                            // Find empty entry
                            for (idx = 0; idx < 100; idx++)
                            {
                                // Check if an item present
                                if (string.IsNullOrEmpty(PrjData.Dapcfg.Sip.GetConfigItem(idx)))
                                {
                                    PrjData.Dapcfg.Sip.SetConfigItem(idx, General.Format("{0}=yes", "strip_DNR_prefix"));
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Find strip ?
                            for (idx = 0; idx < 100; idx++)
                            {
                                config = PrjData.Dapcfg.Sip.GetConfigItem(idx);

                                // Check on no item
                                if (string.IsNullOrEmpty(config))
                                {
                                    break;
                                }

                                // Check strip_DNR_prefix present
                                if (config.IndexOf("strip_DNR_prefix", StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    PrjData.Dapcfg.Sip.SetConfigItem(idx, string.Empty);
                                    idx1 = idx;
                                    break;
                                }
                            }

                            // Check on found
                            if (idx1 != Int32.MinValue)
                            {
                                // Remove any items after strip_DNR_prefix
                                for (int idx2 = idx1 + 1; idx2 < 100; ++idx2)
                                {
                                    // Get config item
                                    config = PrjData.Dapcfg.Sip.GetConfigItem(idx2);

                                    // Check on no item
                                    if (string.IsNullOrEmpty(config))
                                    {
                                        break;
                                    }

                                    PrjData.Dapcfg.Sip.SetConfigItem(idx2 - 1, config);
                                    PrjData.Dapcfg.Sip.SetConfigItem(idx2, string.Empty);
                                }
                            }
                        }
                    }
                }

                // Update web server address for FW updates
                PrjData.Webcfg.FwuIPAddress = dc.IPAddress;

                RebootDap = true;
                // DDS is restarted only when not in PC-less mode.
                RestartDds = !PrjData.IsPCLessMode();
            }

            return retVal;
        }

        /// <summary>
        /// Check if configuration changed.
        /// </summary>
        /// <returns> configuration changed ? </returns>
        public Boolean ConfigurationChanged()
        {
            Boolean retVal = false;

            // Trace method
            Diag.TraceProgramFlow();

            // While changes are ignored, this returns false and leaves changes from the previous
            // call. GetChanges fails if it has never been built.
            if (!ignoreChanges)
            {
                // The log starts with the screen header, followed by one line per changed field as
                // new (N) and old (O) values.
                changes = new StringBuilder("ConfigurationChanged: ");
                changes.AppendLine(this.LabelHeader.Text);

                // Check cda ip address
                if (!cda.IPAddress.Equals(PrjData.Dapcfg.Cda.IPAddress, StringComparison.InvariantCultureIgnoreCase))
                {
                    retVal = true;
                    changes.AppendFormat("\nCDA IP       : N={0}", cda.IPAddress);
                    changes.AppendFormat(" O={0}", PrjData.Dapcfg.Cda.IPAddress);
                }

                // Check cda port
                if (cda.Port != PrjData.Dapcfg.Cda.Port)
                {
                    retVal = true;
                    changes.AppendFormat("\nCDA port     : N={0}", cda.Port);
                    changes.AppendFormat(" O={0}", PrjData.Dapcfg.Cda.Port);
                }

                // Check dap multicast address
                if (!dap.MulticastAddress.Equals(PrjData.Dapcfg.Dap.MulticastAddress, StringComparison.InvariantCultureIgnoreCase))
                {
                    retVal = true;
                    changes.AppendFormat("\nDAP mca      : N={0}", dap.MulticastAddress);
                    changes.AppendFormat(" O={0}", PrjData.Dapcfg.Dap.MulticastAddress);
                }

                // Check dap port
                if (dap.FirstPort != PrjData.Dapcfg.Dap.FirstPort)
                {
                    retVal = true;
                    changes.AppendFormat("\nDAP port     : N={0}", dap.FirstPort);
                    changes.AppendFormat(" O={0}", PrjData.Dapcfg.Dap.FirstPort);
                }

                // Check dap last port
                if (dap.LastPort != PrjData.Dapcfg.Dap.LastPort)
                {
                    retVal = true;
                    changes.AppendFormat("\nDAP last port: N={0}", dap.LastPort);
                    changes.AppendFormat(" O={0}", PrjData.Dapcfg.Dap.LastPort);
                }

                // Check dc ip address
                if (!dc.IPAddress.Equals(PrjData.Dapcfg.DC.IPAddress, StringComparison.InvariantCultureIgnoreCase))
                {
                    retVal = true;
                    changes.AppendFormat("\nDC IP        : N={0}", dc.IPAddress);
                    changes.AppendFormat(" O={0}", PrjData.Dapcfg.DC.IPAddress);
                }

                // Check dc port
                if (dc.FirstPort != PrjData.Dapcfg.DC.FirstPort)
                {
                    retVal = true;
                    changes.AppendFormat("\nDC port      : N={0}", dc.FirstPort);
                    changes.AppendFormat(" O={0}", PrjData.Dapcfg.DC.FirstPort);
                }

                // Check dc last port
                if (dc.LastPort != PrjData.Dapcfg.DC.LastPort)
                {
                    retVal = true;
                    changes.AppendFormat("\nDC last port : N={0}", dc.LastPort);
                    changes.AppendFormat(" O={0}", PrjData.Dapcfg.DC.LastPort);
                }

                // Check gks
                for (int idx = 0; idx <= 39; idx++)
                {
                    // Check dnr prefix
                    if (gk.GetDnrPrefix(idx) != PrjData.Dapcfg.GK.GetDnrPrefix(idx))
                    {
                        retVal = true;
                        changes.AppendFormat("\nGK-{0:D2} dnr   : N={1}", idx, gk.GetDnrPrefix(idx));
                        changes.AppendFormat(" O={0}", PrjData.Dapcfg.GK.GetDnrPrefix(idx));
                    }

                    // Check domain
                    if (gk.GetDomain(idx) != PrjData.Dapcfg.GK.GetDomain(idx))
                    {
                        retVal = true;
                        changes.AppendFormat("\nGK-{0:D2} domain: N={1}", idx, gk.GetDomain(idx));
                        changes.AppendFormat(" O={0}", PrjData.Dapcfg.GK.GetDomain(idx));
                    }

                    // Check ip address
                    if (!gk.GetIPAddress(idx).Equals(PrjData.Dapcfg.GK.GetIPAddress(idx), StringComparison.InvariantCultureIgnoreCase))
                    {
                        retVal = true;
                        changes.AppendFormat("\nGK-{0:D2} IP    : N={1}", idx, gk.GetIPAddress(idx));
                        changes.AppendFormat(" O={0}", PrjData.Dapcfg.GK.GetIPAddress(idx));
                    }

                    // Check pbx
                    if (gk.GetPbxType(idx) != PrjData.Dapcfg.GK.GetPbxType(idx))
                    {
                        retVal = true;
                        changes.AppendFormat("\nGK-{0:D2} pbx   : N={1}", idx, Dccfg.PbxNames(gk.GetPbxType(idx)));
                        changes.AppendFormat(" O={0}", Dccfg.PbxNames(PrjData.Dapcfg.GK.GetPbxType(idx)));
                    }

                    // Check port
                    if (gk.GetPort(idx) != PrjData.Dapcfg.GK.GetPort(idx))
                    {
                        retVal = true;
                        changes.AppendFormat("\nGK-{0:D2} port  : N={1}", idx, gk.GetPort(idx));
                        changes.AppendFormat(" O={0}", PrjData.Dapcfg.GK.GetPort(idx));
                    }
                }

                // Check strip prefix setting
                if (CheckBoxStripPrefix.Enabled && stripPrefixOrg != stripPrefixNew)
                {
                    retVal = true;
                    changes.AppendFormat("\nStrip prefix: N={0} O={1}", stripPrefixNew, stripPrefixOrg);
                }

                // Check gps
                for (int idx = 0; idx <= 2; idx++)
                {
                    // Check ip address
                    if (!gps.GetIPAddress(idx).Equals(PrjData.Dapcfg.Gps.GetIPAddress(idx), StringComparison.InvariantCultureIgnoreCase))
                    {
                        retVal = true;
                        changes.AppendFormat("\nGPS-{0} IP  : N={1}", idx, gps.GetIPAddress(idx));
                        changes.AppendFormat(" O={0}", PrjData.Dapcfg.Gps.GetIPAddress(idx));
                    }

                    // Check port
                    if (gps.GetPort(idx) != PrjData.Dapcfg.Gps.GetPort(idx))
                    {
                        retVal = true;
                        changes.AppendFormat("\nGPS-{0} port: N={1}", idx, gps.GetPort(idx));
                        changes.AppendFormat(" O={0}", PrjData.Dapcfg.Gps.GetPort(idx));
                    }
                }
            }

            // When nothing changed, the next activation reloads the form from the project. When
            // something changed, the edited values are kept on screen.
            firstTime = !retVal;

            return retVal;
        }

        /// <summary>
        /// Get configuration changes.
        /// </summary>
        /// <returns> the configuration changes </returns>
        public string GetChanges()
        {
            return changes.ToString();
        }

        /// <summary>
        /// Ignore any changes.
        /// </summary>
        /// <param name="ignore"> ignore flag </param>
        public void IgnoreChanges(Boolean ignore)
        {
            ignoreChanges = ignore;
            firstTime = true;
        }

        /// <summary>
        /// Restore configuration current settings.
        /// </summary>
        public void RestoreConfiguration()
        {
            // Trace method
            Diag.TraceProgramFlow();

            // Restore configuration
            CurrentConfiguration();
        }

        /// <summary>
        /// Restore configuration to default settings.
        /// </summary>
        /// <returns> config more active </returns>
        public Boolean RestoreDefaultConfiguration()
        {
            // Trace method
            Diag.TraceProgramFlow();

            // Restore configuration to default settings
            CheckBoxMultiGk.Checked = false;
            // Setting Checked or Text to its current value raises no event. The handlers are
            // called directly so the config objects always follow the controls.
            CheckBoxMultiGk_CheckedChanged(this, null);
            CheckBoxStripPrefix.Checked = false;
            CheckBoxStripPrefix_CheckedChanged(this, null);
            ListBoxGk.Items.Clear();
            TextBoxCdaIp.Text = string.Empty;
            TextBoxCdaIp_TextChanged(this, null);
            TextBoxCdaPort.Text = string.Empty;
            TextBoxCdaPort_TextChanged(this, null);
            TextBoxDapIp.Text = DefData.Dap.MulticastIP;
            TextBoxDapIp_TextChanged(this, null);
            TextBoxDapPort.Text = DefData.Dap.FirstPort.ToString(CultureInfo.InvariantCulture);
            TextBoxDapPort_TextChanged(this, null);
            TextBoxDcIp.Text = DefData.GetDefaultIPRange(PrjData.PbxType, IPRanges.DapController);
            TextBoxDcIp_TextChanged(this, null);
            TextBoxDcPort.Text = DefData.DC.FirstPort.ToString(CultureInfo.InvariantCulture);
            TextBoxDcPort_TextChanged(this, null);
            TextBoxDnrPrefix.Text = string.Empty;
            TextBoxDnrPrefix_TextChanged(this, null);
            TextBoxDomain.Text = string.Empty;
            TextBoxGkIp.Text = DefData.GetDefaultIPRange(PrjData.PbxType, IPRanges.GateKeeper);
            TextBoxGkIp_TextChanged(this, null);

            // Check pbx type
            switch (PrjData.PbxType)
            {
                case 2:
                    TextBoxGkPort.Text = General.Format("{0}", DefData.GK.IsgPort);
                    break;

                // For these pbx types, the default port comes from the SIP server setting.
                case 6:
                case 8:
                case 9:
                case 10:
                    // Default from server
                    TextBoxGkPort.Text = General.Format("{0}", FrmMain.GetServerPort(PrjData.Settings.SipServer));
                    break;

                default:
                    TextBoxGkPort.Text = General.Format("{0}", DefData.GK.PdsPort);
                    break;
            }

            TextBoxGkPort_TextChanged(this, null);
            TextBoxGps1Ip.Text = string.Empty;
            TextBoxGps1Ip_TextChanged(this, null);
            TextBoxGps1Port.Text = string.Empty;
            TextBoxGps1Port_TextChanged(this, null);
            TextBoxGps2Ip.Text = string.Empty;
            TextBoxGps2Ip_TextChanged(this, null);
            TextBoxGps2Port.Text = string.Empty;
            TextBoxGps2Port_TextChanged(this, null);
            TextBoxGps3Ip.Text = string.Empty;
            TextBoxGps3Ip_TextChanged(this, null);
            TextBoxGps3Port.Text = string.Empty;
            TextBoxGps3Port_TextChanged(this, null);
            TextBoxMultiGkIp.Text = string.Empty;
            TextBoxMultiGkPort.Text = string.Empty;

            // Check if panel more changed
            if (FrmMain.Dccfg.ShowButtonMore == PanelMore.Visible)
            {
                ShowOrHideAdvancedSettings();
            }

            ButtonAdd.Text = AddText;

            return PanelMore.Visible;
        }

        /// <summary>
        /// Show or hide advanced ip settings panel.
        /// </summary>
        /// <returns> panel more visible ? </returns>
        public Boolean ShowOrHideAdvancedSettings()
        {
            // Trace method
            Diag.TraceProgramFlow();

            PanelMore.Visible = !PanelMore.Visible;

            return PanelMore.Visible;
        }

        /// <summary>
        /// Format items for list box
        /// </summary>
        /// <param name="idx"> listbox index </param>
        /// <param name="ip"> ip address </param>
        /// <param name="port"> ip port </param>
        /// <param name="dnr"> dnr prefix </param>
        /// <param name="pbx"> pbx type </param>
        /// <param name="domain"> domain name </param>
        private static string FormatItems(int idx, string ip, string port, string dnr, string pbx, string domain)
        {
            StringBuilder retval = new StringBuilder(idx.ToString("00", CultureInfo.InvariantCulture));

            // Trace method
            Diag.TraceProgramFlow();

            retval.AppendFormat(", {0}, {1}", ip, port);

            if (dnr.Length > 0)
            {
                retval.AppendFormat(", {0}", dnr);

                if (pbx.Length > 0)
                {
                    retval.AppendFormat(", {0}", pbx);
                }
            }

            if (domain.Length > 0)
            {
                retval.AppendFormat(", {0}", domain);
            }

            return retval.ToString();
        }

        /// <summary>
        /// Check if Protims PBX
        /// </summary>
        /// <param name="pbx"> pbx </param>
        private static Boolean ProtimsPbx(int pbx)
        {
            Boolean isPbx = false;

            // Trace method
            Diag.TraceProgramFlow();

            // Check pbx
            switch (pbx)
            {
                // Pbx types 3, 5, 11 and 12 count as Protims. All others return false.
                case 3:
                case 5:
                case 11:
                case 12:
                    // Is protims pbx
                    isPbx = true;
                    break;
                case 4:
                    break;
            }

            return isPbx;
        }

        /// <summary>
        /// Button add click event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            Boolean retVal = true;
            // The button reads "Update" only after an entry was double-clicked. Then the selected
            // entry is replaced instead of a new one being added.
            Boolean update = ButtonAdd.Text.Equals(UpdateText, StringComparison.InvariantCultureIgnoreCase);

            // Trace method
            Diag.TraceProgramFlow();

            if (TextBoxMultiGkIp.Text.Length > 0)
            {
                if (Network.ValidIPAddress(TextBoxMultiGkIp.Text))
                {
                    if (TextBoxMultiGkPort.Text.Length > 0)
                    {
                        if (Network.ValidPortNumber(TextBoxMultiGkPort.Text))
                        {
                            // The second argument is true for SIP and Protims pbx types. It is
                            // passed to ValidDigits together with the prefix text.
                            if (General.ValidDigits(TextBoxDnrPrefix.Text, (General.IsSipPbx(PrjData.PbxType) || (ProtimsPbx(PrjData.PbxType)))))
                            {
                                // Check for dnr prefix conflict
                                for (int i = 0; i < gk.NbrOfGks; ++i)
                                {
                                    // Check if previous dnr prefix present
                                    if (gk.GetDnrPrefix(i).Length > 0 && TextBoxDnrPrefix.Text.Length > 0)
                                    {
                                        // Check dnr prefix's
                                        if ((gk.GetDnrPrefix(i).IndexOf(TextBoxDnrPrefix.Text, StringComparison.InvariantCultureIgnoreCase) == 0 ||
                                            TextBoxDnrPrefix.Text.IndexOf(gk.GetDnrPrefix(i), StringComparison.InvariantCultureIgnoreCase) == 0) && (!update || i != ListBoxGk.SelectedIndex))
                                        {
                                            retVal = false;
                                            string warning = General.Format("The entered dnr prefix ({0}) conflicts with the dnr prefix ({1}) from index = {2}!", TextBoxDnrPrefix.Text, gk.GetDnrPrefix(i), i);

                                            // Display warning to user
                                            IgnoreActivateEvent = true;
                                            MsgBox.Show(this, warning, General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            break;
                                        }
                                    }
                                }

                                // Check if domain name entered without dnr prefix
                                if (TextBoxDomain.Text.Length > 0 && TextBoxDnrPrefix.Text.Length == 0)
                                {
                                    retVal = false;
                                    IgnoreActivateEvent = true;
                                    MsgBox.Show(this, "Please enter the dnr prefix!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    TextBoxDnrPrefix.Focus();
                                }

                                if (retVal)
                                {
                                    int idx = -1;

                                    // Check if update flag
                                    if (update)
                                    {
                                        // Update listbox entry
                                        ignoreEvent = true;
                                        idx = ListBoxGk.SelectedIndex;
                                        ListBoxGk.Items[idx] = FormatItems(idx + 1, TextBoxMultiGkIp.Text, TextBoxMultiGkPort.Text, TextBoxDnrPrefix.Text, ComboBoxPbx.Text, TextBoxDomain.Text);
                                        ignoreEvent = false;
                                    }
                                    else
                                    {
                                        // Add entry
                                        idx = ListBoxGk.Items.Count;
                                        ListBoxGk.Items.Add(FormatItems(idx + 1, TextBoxMultiGkIp.Text, TextBoxMultiGkPort.Text, TextBoxDnrPrefix.Text, ComboBoxPbx.Text, TextBoxDomain.Text));
                                        gk.NbrOfGks++;
                                    }

                                    // Update gatekeeper data
                                    gk.SetDnrPrefix(idx, TextBoxDnrPrefix.Text);
                                    gk.SetDomain(idx, TextBoxDomain.Text);
                                    gk.SetIPAddress(idx, TextBoxMultiGkIp.Text);

                                    // No pbx selection is stored as Int32.MinValue, meaning the
                                    // project's own pbx type.
                                    if (ComboBoxPbx.SelectedIndex == -1)
                                    {
                                        gk.SetPbxType(idx, Int32.MinValue);
                                    }
                                    else
                                    {
                                        // Update pbx type
                                        string pbx = ComboBoxPbx.Tag.ToString().Substring(ComboBoxPbx.SelectedIndex, 1);
                                        gk.SetPbxType(idx, Int32.Parse(pbx, NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                                    }

                                    gk.SetPort(idx, Int32.Parse(TextBoxMultiGkPort.Text, CultureInfo.InvariantCulture));

                                    // Clear controls
                                    MyForm.SetComboBoxListIndex(ComboBoxPbx, -1);

                                    // Remove duplicates
                                    string duplicates = gk.RemoveDuplicates();

                                    if (duplicates.Length > 0)
                                    {
                                        IgnoreActivateEvent = true;
                                        MsgBox.Show(this, General.Format("Duplicate gatekeeper entries found:\n\n{0}\nConfiguration modified.", duplicates), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        gk.UpdateData();
                                    }

                                    // Display gatekeeper configuration
                                    DisplayGateKeepers();
                                    // Clearing the selection runs SelectedIndexChanged, which
                                    // empties the edit boxes for the next entry.
                                    ListBoxGk.SelectedIndex = -1;
                                    ButtonAdd.Text = AddText;
                                }
                            }
                            else
                            {
                                IgnoreActivateEvent = true;

                                if (TextBoxDnrPrefix.Text.Length > 0)
                                {
                                    IgnoreActivateEvent = true;
                                    MsgBox.Show(this, General.Format("Invalid digits entered ({0})!", TextBoxDnrPrefix.Text), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                else
                                {
                                    IgnoreActivateEvent = true;
                                    MsgBox.Show(this, "Please enter the dnr prefix!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }

                                TextBoxDnrPrefix.Focus();
                            }
                        }
                        else
                        {
                            IgnoreActivateEvent = true;
                            MsgBox.Show(this, General.Format("Invalid port number ({0})!", TextBoxMultiGkPort.Text), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            TextBoxMultiGkPort.Focus();
                        }
                    }
                    else
                    {
                        IgnoreActivateEvent = true;
                        MsgBox.Show(this, General.Format("Please enter {0}!", gkPortText), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        TextBoxMultiGkPort.Focus();
                    }
                }
                else
                {
                    IgnoreActivateEvent = true;
                    MsgBox.Show(this, General.Format("Invalid IP address ({0})!", TextBoxMultiGkIp.Text), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    TextBoxMultiGkIp.Focus();
                }
            }
            else
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, General.Format("Please enter {0}!", gkIpText), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxMultiGkIp.Focus();
            }
        }

        /// <summary>
        /// Button default mca click event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void ButtonDefaultMca_Click(object sender, EventArgs e)
        {
            Boolean retVal = true;

            // Trace method
            Diag.TraceProgramFlow();

            // Confirmation is asked only when the box is not empty and differs from the saved
            // project address.
            if (TextBoxDapIp.Text.Length > 0 && !TextBoxDapIp.Text.Equals(PrjData.Dapcfg.Dap.MulticastAddress, StringComparison.InvariantCultureIgnoreCase))
            {
                string message = General.Format("Are you sure you want to replace the current multicast address ({0}) with the default one ({1})?", TextBoxDapIp.Text, PrjData.Dapcfg.Dap.MulticastAddress);
                IgnoreActivateEvent = true;
                retVal = MsgBox.Show(this, message, General.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
            }

            if (retVal)
            {
                TextBoxDapIp.Text = DefData.Dap.MulticastIP;
            }
        }

        /// <summary>
        /// Button delete click event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            int index = ListBoxGk.SelectedIndex;

            // Trace method
            Diag.TraceProgramFlow();

            // Check if index selected
            if (index != -1)
            {
                IgnoreActivateEvent = true;
                if (MsgBox.Show(this, General.Format("Are you sure you want to delete index {0}?", ListBoxGk.Items[index]), General.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Delete entry
                    for (int i = index; i < 39; ++i)
                    {
                        gk.SetDnrPrefix(i, gk.GetDnrPrefix(i + 1));
                        gk.SetDomain(i, gk.GetDomain(i + 1));
                        gk.SetIPAddress(i, gk.GetIPAddress(i + 1));
                        gk.SetPbxType(i, gk.GetPbxType(i + 1));
                        gk.SetPort(i, gk.GetPort(i + 1));
                    }

                    // Clear last entry
                    gk.SetDnrPrefix(39, string.Empty);
                    gk.SetDomain(39, string.Empty);
                    gk.SetIPAddress(39, string.Empty);
                    gk.SetPbxType(39, Int32.MinValue);
                    gk.SetPort(39, 0);
                    // NbrOfGks must drop by one to match the slot that was freed.
                    gk.NbrOfGks--;

                    // Display gatekeepers
                    DisplayGateKeepers();
                }
            }
            else
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, GetString("nothingSelected"), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Button move down click event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void ButtonMoveDown_Click(object sender, EventArgs e)
        {
            int index = ListBoxGk.SelectedIndex;

            // Trace method
            Diag.TraceProgramFlow();

            // Check if index selected
            if (index != -1)
            {
                // The move buttons are enabled only when a neighbour exists in that direction (see
                // ListBoxGk_SelectedIndexChanged).
                gk.Swap(index, index + 1);

                // This rechecks the rule that the last entry has no DNR prefix, pbx type or
                // domain, since a swap can move such an entry to the end.
                if (!LastEntryValid())
                {
                    gk.UpdateData();
                }

                // Display gatekeepers
                DisplayGateKeepers();
            }
            else
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, GetString("nothingSelected"), General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Button move up click event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void ButtonMoveUp_Click(object sender, EventArgs e)
        {
            int index = ListBoxGk.SelectedIndex;

            // Trace method
            Diag.TraceProgramFlow();

            // Check if index selected
            if (index != -1)
            {
                gk.Swap(index, index - 1);

                if (!LastEntryValid())
                {
                    gk.UpdateData();
                }

                // Display gatekeepers
                DisplayGateKeepers();
            }
            else
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, GetString("nothingSelected"), General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Button remove gps click event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void ButtonRemoveGps_Click(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            TextBoxGps1Ip.Text = string.Empty;
            TextBoxGps1Ip_TextChanged(this, null);
            TextBoxGps1Port.Text = string.Empty;
            TextBoxGps1Port_TextChanged(this, null);
            TextBoxGps2Ip.Text = string.Empty;
            TextBoxGps2Ip_TextChanged(this, null);
            TextBoxGps2Port.Text = string.Empty;
            TextBoxGps2Port_TextChanged(this, null);
            TextBoxGps3Ip.Text = string.Empty;
            TextBoxGps3Ip_TextChanged(this, null);
            TextBoxGps3Port.Text = string.Empty;
            TextBoxGps3Port_TextChanged(this, null);
        }

        /// <summary>
        /// Button this ip1 click event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void ButtonThisIp1_Click(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            UseIPAddressThisPC(TextBoxDcIp);
        }

        /// <summary>
        /// Button this ip2 click event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void ButtonThisIp2_Click(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            UseIPAddressThisPC(TextBoxCdaIp);

            // Check IP address
            if (TextBoxCdaIp.Text.Length > 0)
            {
                // Check port
                if (TextBoxCdaPort.Text.Length == 0 || TextBoxCdaPort.Text.Equals("0", StringComparison.InvariantCultureIgnoreCase))
                {
                    TextBoxCdaPort.Text = DefData.DC.CdaPort.ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Check all data present.
        /// </summary>
        /// <returns> data present ? </returns>
        private Boolean CheckAllDataPresent()
        {
            Boolean dataPresent = false;

            // Trace method
            Diag.TraceProgramFlow();

            if (TextBoxDapIp.Text.Length == 0)
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, "Please enter the multicast IP address!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxDapIp.Focus();
            }
            else if (!Network.ValidIPAddress(TextBoxDapIp.Text))
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, General.Format("Invalid IP address ({0})!", TextBoxDapIp.Text), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxDapIp.Focus();
            }
            else if (!Network.ValidMulticastAddress(TextBoxDapIp.Text))
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, General.Format("Invalid multicast address ({0})!\n\nMulticast address must be in the range 224.x.y.z to 239.x.y.z.", TextBoxDapIp.Text), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxDapIp.Focus();
            }
            else if (TextBoxDapPort.Text.Length == 0)
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, "Please enter the first port of the DAP port range!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxDapPort.Focus();
            }
            else if (!Network.ValidPortNumber(TextBoxDapPort.Text))
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, General.Format("Invalid port number ({0})!", TextBoxDapPort.Text), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxDapPort.Focus();
            }
            else if (TextBoxDcIp.Text.Length == 0)
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, "Please enter DAP Controller IP address!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxDcIp.Focus();
            }
            else if (!Network.ValidIPAddress(TextBoxDcIp.Text))
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, General.Format("Invalid IP address ({0})!", TextBoxDcIp.Text), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxDcIp.Focus();
            }
            else if (TextBoxDcPort.Text.Length == 0)
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, "Please enter the first port of the DAP port range!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxDcPort.Focus();
            }
            else if (!Network.ValidPortNumber(TextBoxDcPort.Text))
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, General.Format("Invalid port number ({0})!", TextBoxDcPort.Text), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxDcPort.Focus();
            }
            else if (CheckAllGKDataPresent())
            {
                if (TextBoxCdaIp.Text.Length > 0)
                {
                    if (!Network.ValidIPAddress(TextBoxCdaIp.Text))
                    {
                        IgnoreActivateEvent = true;
                        MsgBox.Show(this, General.Format("Invalid IP address ({0})!", TextBoxCdaIp.Text), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        TextBoxCdaIp.Focus();
                    }
                    else if (TextBoxCdaPort.Text.Length == 0)
                    {
                        IgnoreActivateEvent = true;
                        MsgBox.Show(this, "Please enter CDA port!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        TextBoxCdaPort.Focus();
                    }
                    else if (!Network.ValidPortNumber(TextBoxCdaPort.Text))
                    {
                        IgnoreActivateEvent = true;
                        MsgBox.Show(this, General.Format("Invalid port number ({0})!", TextBoxCdaPort.Text), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        TextBoxCdaPort.Focus();
                    }
                    else
                    {
                        dataPresent = true;
                    }
                }
                else
                {
                    dataPresent = true;
                }
            }

            return dataPresent;
        }

        /// <summary>
        /// Check all gk data present.
        /// </summary>
        /// <returns> data present ? </returns>
        private Boolean CheckAllGKDataPresent()
        {
            Boolean dataPresent = false;

            // Trace method
            Diag.TraceProgramFlow();

            // In multiple mode, only the list count is checked, because the entries were validated
            // when added.
            if (CheckBoxMultiGk.Checked)
            {
                if (gk.NbrOfGks == 0)
                {
                    IgnoreActivateEvent = true;
                    MsgBox.Show(this, "No gatekeepers defined!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    TextBoxMultiGkIp.Focus();
                }
                else
                {
                    dataPresent = true;
                }
            }
            else
            {
                if (TextBoxGkIp.Text.Length == 0)
                {
                    IgnoreActivateEvent = true;
                    MsgBox.Show(this, "Please enter GK IP address!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    TextBoxGkIp.Focus();
                }
                else if (!Network.ValidIPAddress(TextBoxGkIp.Text))
                {
                    IgnoreActivateEvent = true;
                    MsgBox.Show(this, General.Format("Invalid IP address ({0})!", TextBoxGkIp.Text), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    TextBoxGkIp.Focus();
                }
                else if (TextBoxGkPort.Text.Length == 0)
                {
                    IgnoreActivateEvent = true;
                    MsgBox.Show(this, "Please enter GK port!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    TextBoxGkPort.Focus();
                }
                else if (!Network.ValidPortNumber(TextBoxGkPort.Text))
                {
                    IgnoreActivateEvent = true;
                    MsgBox.Show(this, General.Format("Invalid port number ({0})!", TextBoxGkPort.Text), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    TextBoxGkPort.Focus();
                }
                else
                {
                    dataPresent = true;
                }
            }

            return dataPresent;
        }

        /// <summary>
        /// Check box multi gk checked changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void CheckBoxMultiGk_CheckedChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            if (!ignoreEvent)
            {
                // Multiple mode can be switched off only when at most one gatekeeper is left.
                if (CheckBoxMultiGk.Checked == false)
                {
                    // Check on previous setting
                    if (gk.NbrOfGks == 1)
                    {
                        TextBoxGkIp.Text = gk.GetIPAddress(0);
                        TextBoxGkPort.Text = General.Format("{0}", gk.GetPort(0));
                        gk.SetDnrPrefix(0, string.Empty);
                        gk.SetDomain(0, string.Empty);
                        gk.SetPbxType(0, Int32.MinValue);

                        // Update controls
                        EnableOrDisableMultiGateKeeperControls(CheckBoxMultiGk.Checked, PrjData.PbxType);
                        ListBoxGk.Items.Clear();
                    }
                    else
                    {
                        // With more than one gatekeeper, the box is put back to checked. The flag
                        // stops this handler from running again.
                        ignoreEvent = true;
                        CheckBoxMultiGk.Checked = true;
                        ignoreEvent = false;
                    }
                }
                else
                {
                    // Update controls
                    ignoreEvent = true;
                    TextBoxGkIp.Text = TextBoxGkPort.Text = string.Empty;
                    ignoreEvent = false;
                    EnableOrDisableMultiGateKeeperControls(CheckBoxMultiGk.Checked, PrjData.PbxType);

                    // Display gk configuration
                    DisplayGateKeepers();
                }
            }
        }

        /// <summary>
        /// Check box multi gk enter event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void CheckBoxMultiGk_Enter(object sender, EventArgs e)
        {
            // The label is the visible caption of the checkbox, so its focus look follows the
            // checkbox.
            MyForm.CheckBoxEnter(LabelMultiGk);
        }

        /// <summary>
        /// Check box multi gk leave event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void CheckBoxMultiGk_Leave(object sender, EventArgs e)
        {
            MyForm.CheckBoxLeave(LabelMultiGk);
        }

        /// <summary>
        /// Check box stripPrefix checked changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void CheckBoxStripPrefix_CheckedChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            stripPrefixNew = CheckBoxStripPrefix.Checked;
        }

        /// <summary>
        /// Check box stripPrefix enter event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void CheckBoxStripPrefix_Enter(object sender, EventArgs e)
        {
            MyForm.CheckBoxEnter(LabelStripPrefix);
        }

        /// <summary>
        /// Check box stripPrefix leave event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void CheckBoxStripPrefix_Leave(object sender, EventArgs e)
        {
            MyForm.CheckBoxLeave(LabelStripPrefix);
        }

        /// <summary>
        /// Check gk config.
        /// </summary>
        /// <param name="pbx"> pbx type </param>
        private void CheckGkConfiguration(int pbx)
        {
            // Non-SIP types use their built-in default port. SIP types replace it below with the
            // server port.
            int port = DefData.GetDefaultGKPort(pbx);

            // Check if IP address present
            if (gk.GetIPAddress(0).Length == 0)
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, General.Format("Warning: no {0} present!", gkIpText), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxGkIp.Focus();
            }
            else if (gk.GetPort(0).ToString(CultureInfo.InvariantCulture).Length == 0)
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, General.Format("Warning: no {0} present!", gkPortText), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxGkPort.Focus();
            }
            else
            {
                // Check last entry
                if (!LastEntryValid())
                {
                    DisplayGateKeepers();
                    return;
                }

                // Remove duplicates
                string duplicates = gk.RemoveDuplicates();

                if (duplicates.Length > 0)
                {
                    IgnoreActivateEvent = true;
                    MsgBox.Show(this, General.Format("Duplicate gatekeeper entries found:\n\n{0}\nConfiguration modified.", duplicates), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    gk.UpdateData();
                    DisplayGateKeepers();
                }

                if (General.IsSipPbx(pbx))
                {
                    // Get default port number
                    port = FrmMain.GetServerPort(PrjData.Settings.SipServer);

                    if (tlsProtocol)
                    {
                        // With TLS transport, the expected port is one above the server's default
                        // port.
                        port++;
                    }
                }

                // Check port ranges
                if (gk.GetPort(gk.NbrOfGks - 1) != port)
                {
                    // For pbx type 6, the SIP server name is used without "the ". Other types use
                    // the pbx name.
                    string why = General.Format("The current {0} ({1}) does not match with the default {0} ({2}) for {3}{4}!\n\nChange {0} to default port number?", LabelGkPort.Text.Replace(" :", string.Empty), gk.GetPort(gk.NbrOfGks - 1), port, (pbx == 6) ? string.Empty : "the ", (pbx == 6) ? FrmMain.GetServerName(PrjData.Settings.SipServer) : FrmMain.Dccfg.PbxNames(pbx));
                    IgnoreActivateEvent = true;
                    DialogResult result = MsgBox.Show(this, why, General.AppWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    if (result == DialogResult.Yes)
                    {
                        TextBoxGkPort.Text = port.ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
        }

        /// <summary>
        /// Combo box pbx selected index changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void ComboBoxPbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            //
            // Update label ip addresses
            //
            if (ComboBoxPbx.Tag != null && ComboBoxPbx.SelectedIndex != -1)
            {
                // Same Tag lookup as in ButtonAdd_Click. A null Tag or no selection leaves the
                // labels as they are.
                int pbx = Int32.Parse(ComboBoxPbx.Tag.ToString().Substring(ComboBoxPbx.SelectedIndex, 1), NumberStyles.HexNumber, CultureInfo.InvariantCulture);

                switch (pbx)
                {
                    case 3:
                    case 5:
                    case 11:
                        this.LabelMultiGkIp.Text = "MP (DRS) IP address :";
                        this.LabelMultiGkPort.Text = "DRS Port :";
                        break;

                    case 8:
                    case 9:
                    case 10:
                        this.LabelMultiGkIp.Text = "CPU IP address :";
                        this.LabelMultiGkPort.Text = "Registration Port :";
                        break;

                    case 2:
                        this.LabelMultiGkIp.Text = "ISG IP address :";
                        this.LabelMultiGkPort.Text = "ISG Port :";
                        break;

                    default:
                        this.LabelMultiGkIp.Text = "Proxy IP address :";
                        this.LabelMultiGkPort.Text = "Proxy Port :";
                        break;
                }
            }
        }

        /// <summary>
        /// Display current configuration.
        /// </summary>
        private void CurrentConfiguration()
        {
            Boolean more = false;
            int pbx = PrjData.PbxType;

            // Trace method
            Diag.TraceProgramFlow();

            ignoreChanges = false;
            multiGk = false;
            multiPbxGk = false;

            // Display common parameters
            LabelName.Text = PrjData.SystemName;

            CurrentDapConfiguration();
            CurrentDcConfiguration(ref more);

            if (General.IsSipPbx(pbx))
            {
                CurrentSipConfiguration();
            }

            CurrentGkConfiguration(pbx, ref more);
            CurrentGpsConfiguration(ref more);

            ButtonAdd.Text = AddText;

            // Display more panel ?
            ButtonMore.Visible = FrmMain.ExpertMode || FrmMain.Dccfg.EnableCda || gk.GetIPAddress(1).Length > 0;
            more = more && ButtonMore.Visible;

            // When the More button is configured off, the advanced panel is always shown.
            if (FrmMain.Dccfg.ShowButtonMore == false)
            {
                more = true;
            }

            // Check if panel more changed
            if (more != PanelMore.Visible)
            {
                ShowOrHideAdvancedSettings();
            }

            SetButtonMoreText(PanelMore.Visible);

            // Check if not PCLess
            if (PrjData.IsPCLessMode() == false)
            {
                ButtonMore.Visible = FrmMain.Dccfg.ShowButtonMore;
            }

            ToolStripStatusLabelStatus.Text = FrmMain.GetString("ready");
        }

        /// <summary>
        /// Display current dap configuration.
        /// </summary>
        private void CurrentDapConfiguration()
        {
            // Trace methods
            Diag.TraceProgramFlow();

            // Display DAP data
            TextBoxDapIp.Text = PrjData.Dapcfg.Dap.MulticastAddress;
            TextBoxDapIp_TextChanged(this, null);
            TextBoxDapPort.Text = PrjData.Dapcfg.Dap.FirstPort.ToString(CultureInfo.InvariantCulture);
            TextBoxDapPort_TextChanged(this, null);
            TextBoxLastDapPort.Text = FrmMain.PrjData.CalculateDapPortRange(PrjData.Dapcfg.Dap.FirstPort, General.TestBitSet(FrmMain.PrjData.DS.ParamListEntry(Dect.ParamList.ExtendedFeatures), ExtendedFeatures.ExpandedPPSConfiguration)).ToString(CultureInfo.InvariantCulture);
            TextBoxLastDapPort_TextChanged(this, null);

            // Check on updated range
            if (PrjData.Dapcfg.Dap.LastPort != dap.LastPort)
            {
                // Check if this is not a new system
                if (PrjData.NewSystem == false)
                {
                    string message = General.Format("DAP port range updated!\n\nFrom {0}-{1} into {0}-{2}.", TextBoxDapPort.Text, PrjData.Dapcfg.Dap.LastPort, TextBoxLastDapPort.Text);
                    IgnoreActivateEvent = true;
                    MsgBox.Show(this, message, General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Update DAP configuration
                    PrjData.Dapcfg.Dap.LastPort = dap.LastPort;
                }
            }

            // Check DAP data available
            if (PrjData.Dapcfg.Dap.MulticastAddress.Length == 0)
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, "Warning: no DAP multicast IP address present!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxDapIp.Focus();
            }
            else if (PrjData.Dapcfg.Dap.FirstPort.ToString(CultureInfo.InvariantCulture).Length == 0)
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, "Warning: no DAP port range present!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxDapPort.Focus();
            }
        }

        /// <summary>
        /// Display current dc configuration.
        /// </summary>
        /// <param name="more"> more active ? </param>
        private void CurrentDcConfiguration(ref Boolean more)
        {
            // Trace methods
            Diag.TraceProgramFlow();

            // Display DC data
            TextBoxDcIp.Text = PrjData.Dapcfg.DC.IPAddress;
            TextBoxDcIp_TextChanged(this, null);
            TextBoxDcPort.Text = PrjData.Dapcfg.DC.FirstPort.ToString(CultureInfo.InvariantCulture);
            TextBoxDcPort_TextChanged(this, null);
            TextBoxLastDcPort.Text = PrjData.CalculateDCPortRange(PrjData.Dapcfg.DC.FirstPort).ToString(CultureInfo.InvariantCulture);
            TextBoxLastDcPort_TextChanged(this, null);

            // Check on updated range
            if (PrjData.Dapcfg.DC.LastPort != dc.LastPort)
            {
                // Check if this is not a new system
                if (PrjData.NewSystem == false)
                {
                    string message = General.Format("DAP Controller port range updated!\n\nFrom {0}-{1} into {0}-{2}.", TextBoxDcPort.Text, PrjData.Dapcfg.DC.LastPort, TextBoxLastDcPort.Text);
                    IgnoreActivateEvent = true;
                    MsgBox.Show(this, message, General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Update DC configuration
                    PrjData.Dapcfg.DC.LastPort = dc.LastPort;
                }
            }

            TextBoxCdaIp.Text = PrjData.Dapcfg.Cda.IPAddress;
            TextBoxCdaIp_TextChanged(this, null);
            TextBoxCdaPort.Text = PrjData.Dapcfg.Cda.Port.ToString(CultureInfo.InvariantCulture);
            TextBoxCdaPort_TextChanged(this, null);

            ButtonThisIp2.Visible = !PrjData.IsPCLessMode();

            // Display "more" settings
            more = more || (PrjData.Dapcfg.Cda.IPAddress.Length > 0);

            // Check DC data available
            if (PrjData.Dapcfg.DC.IPAddress.Length == 0)
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, "Warning: no DC IP address present!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxDcIp.Focus();
            }
            else if (PrjData.Dapcfg.DC.FirstPort.ToString(CultureInfo.InvariantCulture).Length == 0)
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, "Warning: no DC port range present!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxDcPort.Focus();
            }
        }

        /// <summary>
        /// Display current gk configuration.
        /// </summary>
        /// <param name="pbx"> pbx type </param>
        /// <param name="more"> more active ? </param>
        private void CurrentGkConfiguration(int pbx, ref Boolean more)
        {
            // Trace methods
            Diag.TraceProgramFlow();

            // The form edits a clone. The project changes only in ApplyChanges.
            gk = (GKConfig)PrjData.Dapcfg.GK.Clone();

            //
            // Update single gateway
            //
            if (gk.NbrOfGks == 1)
            {
                TextBoxGkIp.Text = gk.GetIPAddress(0);
                TextBoxGkIp_TextChanged(this, null);
                TextBoxGkPort.Text = gk.GetPort(0).ToString(CultureInfo.InvariantCulture);
                TextBoxGkPort_TextChanged(this, null);
            }
            else
            {
                //
                // Update multiple gateway's
                //
                for (int i = 0; i < gk.NbrOfGks; ++i)
                {
                    // Update multiple pbx's
                    if (gk.GetPbxType(i) != Int32.MinValue)
                    {
                        multiPbxGk = multiPbxGk || gk.GetPbxType(i) != pbx;
                    }
                }

                // Display gatekeepers
                DisplayGateKeepers();
            }

            // Update checkbox
            CheckBoxMultiGk.Checked = gk.GetIPAddress(1).Length > 0;
            CheckBoxMultiGk_CheckedChanged(this, null);
            more = more || CheckBoxMultiGk.Checked;

            // Check for multiple pbx's
            if (ComboBoxPbx.Visible == true && gk.GetPbxType(0) != Int32.MinValue)
            {
                pbx = gk.GetPbxType(0);
            }

            // Check pbx type
            switch (pbx)
            {
                case 2:
                    this.LabelPbx.Text = GetString("proxyIpConfig");
                    this.LabelGkIp.Text = "ISG IP address :";
                    this.LabelGkPort.Text = "ISG port :";
                    multiGk = true;
                    break;

                case 3:
                case 5:
                case 11:
                case 12:
                    this.LabelPbx.Text = GetString("proxyIpConfig");
                    this.LabelGkIp.Text = "MP (DRS) IP address :";
                    this.LabelGkPort.Text = "DRS port :";
                    // Of this group, only types 5 and 12 allow multiple gatekeepers.
                    multiGk = pbx == 5 || pbx == 12;
                    break;

                case 6:
                    this.LabelPbx.Text = GetString("proxyIpConfig");
                    this.LabelGkIp.Text = "Proxy IP address :";
                    this.LabelGkPort.Text = "Proxy port :";
                    multiGk = true;
                    break;

                case 8:
                case 9:
                case 10:
                    this.LabelPbx.Text = "PBX IP configuration";
                    this.LabelGkIp.Text = "CPU IP address :";
                    this.LabelGkPort.Text = "Registration port :";
                    break;

                default:
                    this.LabelPbx.Text = GetString("proxyIpConfig");
                    this.LabelGkIp.Text = "GK IP address :";
                    this.LabelGkPort.Text = "GK port :";
                    break;
            }

            // Copying the labels raises their TextChanged handlers, which refresh gkIpText and
            // gkPortText used in the messages.
            this.LabelMultiGkIp.Text = this.LabelGkIp.Text;
            this.LabelMultiGkPort.Text = this.LabelGkPort.Text;

            CheckGkConfiguration(pbx);
        }

        /// <summary>
        /// Display current gps configuration.
        /// </summary>
        /// <param name="more"> more active ? </param>
        private void CurrentGpsConfiguration(ref Boolean more)
        {
            // Check for advanced band setting
            Boolean advancedBand = FrmMain.Dccfg.MultiBand.Frequency == Dect.Frequencies.Advanced;

            // Trace methods
            Diag.TraceProgramFlow();

            LabelGps.Enabled = advancedBand;

            // Update gps data
            for (int i = 1; i <= 3; ++i)
            {
                // These controls are found by name inside PanelMore. Renaming or moving one makes
                // the indexer return null and this line throw.
                PanelMore.Controls[General.Format("LabelGps{0}Ip", i)].Enabled = advancedBand;
                PanelMore.Controls[General.Format("LabelGps{0}Port", i)].Enabled = advancedBand;
                PanelMore.Controls[General.Format("TextBoxGps{0}Ip", i)].Enabled = advancedBand;
                PanelMore.Controls[General.Format("TextBoxGps{0}Port", i)].Enabled = advancedBand;
                // Clearing first makes TextChanged run even when the stored value equals the
                // current text, because setting the same text raises no event.
                PanelMore.Controls[General.Format("TextBoxGps{0}Ip", i)].Text = string.Empty;
                PanelMore.Controls[General.Format("TextBoxGps{0}Ip", i)].Text = PrjData.Dapcfg.Gps.GetIPAddress(i - 1);
                PanelMore.Controls[General.Format("TextBoxGps{0}Port", i)].Text = string.Empty;
                PanelMore.Controls[General.Format("TextBoxGps{0}Port", i)].Text = PrjData.Dapcfg.Gps.GetPort(i - 1).ToString(CultureInfo.InvariantCulture);
            }

            // The GPS picture is shown only when the band is not advanced and no GPS-1 address is
            // stored.
            PictureBoxGps.Visible = advancedBand == false && PrjData.Dapcfg.Gps.GetIPAddress(0).Length == 0;
            more = more || advancedBand;
        }

        /// <summary>
        /// Display current sip configuration.
        /// </summary>
        private void CurrentSipConfiguration()
        {
            // Trace methods
            Diag.TraceProgramFlow();

            // Check config items
            stripPrefixOrg = false;

            if (PrjData.Dapcfg.Sip.ConfigItemsPresent)
            {
                string config;

                for (int idx = 0; idx < 100; ++idx)
                {
                    config = PrjData.Dapcfg.Sip.GetConfigItem(idx);

                    if (string.IsNullOrEmpty(config))
                    {
                        break;
                    }

                    // Strip prefix ?
                    if (config.StartsWith("strip_DNR_prefix", StringComparison.InvariantCultureIgnoreCase))
                    {
                        stripPrefixOrg = true;
                    }
                    // TLS present
                    else if (config.StartsWith("transport_protocol", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // TLS is detected from the transport_protocol item's text ending in "tls".
                        tlsProtocol = config.EndsWith("tls", StringComparison.InvariantCultureIgnoreCase);
                    }
                }
            }

            CheckBoxStripPrefix.Checked = stripPrefixOrg;
            CheckBoxStripPrefix_CheckedChanged(this, null);
        }

        /// <summary>
        /// Display gateKeepers.
        /// </summary>
        private void DisplayGateKeepers()
        {
            // Trace method
            Diag.TraceProgramFlow();

            // Display gk data
            ListBoxGk.Items.Clear();

            for (int i = 0; i < gk.NbrOfGks; ++i)
            {
                // Add gateway
                ListBoxGk.Items.Add(FormatItems(i + 1, gk.GetIPAddress(i), gk.GetPort(i).ToString(CultureInfo.InvariantCulture), gk.GetDnrPrefix(i), FrmMain.Dccfg.PbxNames((gk.GetPbxType(i) != Int32.MinValue) ? gk.GetPbxType(i) : PrjData.PbxType), gk.GetDomain(i)));
            }

            EnableOrDisableMultiGateKeeperControls(CheckBoxMultiGk.Checked, PrjData.PbxType);
        }

        /// <summary>
        /// Enable or disable gps controls.
        /// </summary>
        private void EnableOrDisableGpsControls()
        {
            // Check for advanced band setting
            Boolean advancedBand = PrjData.DS.ParamListEntry(Dect.ParamList.Frequencies) == (int)Dect.Frequencies.Advanced;

            // Trace methods
            Diag.TraceProgramFlow();

            LabelGps.Enabled = advancedBand;

            // Update gps data
            for (int i = 1; i <= 3; ++i)
            {
                PanelMore.Controls[General.Format("LabelGps{0}Ip", i)].Enabled = advancedBand;
                PanelMore.Controls[General.Format("LabelGps{0}Port", i)].Enabled = advancedBand;
                PanelMore.Controls[General.Format("TextBoxGps{0}Ip", i)].Enabled = advancedBand;
                PanelMore.Controls[General.Format("TextBoxGps{0}Port", i)].Enabled = advancedBand;
            }
        }

        /// <summary>
        /// Enable or disable multi gateway controls.
        /// </summary>
        /// <param name="enabled"> enabled flag </param>
        /// <param name="pbx"> pbx type </param>
        private void EnableOrDisableMultiGateKeeperControls(Boolean enabled, int pbx)
        {
            // Trace method
            Diag.TraceProgramFlow(enabled.ToString());

            ButtonAdd.Enabled = enabled;
            ButtonDelete.Enabled = enabled && ListBoxGk.Items.Count > 0;
            ButtonMoveDown.Enabled = ButtonMoveUp.Enabled = enabled && ListBoxGk.Items.Count > 1;

            ComboBoxPbx.Visible = multiPbxGk;
            CheckBoxStripPrefix.Enabled = enabled;
            CheckBoxStripPrefix.Visible = General.IsSipPbx(pbx);
            LabelDnrPrefix.Enabled = enabled;
            LabelDomain.Enabled = enabled;
            LabelDomain.Visible = General.IsSipPbx(pbx);
            LabelMultiGkIp.Enabled = enabled;
            LabelMultiGkPort.Enabled = enabled;
            LabelStripPrefix.Enabled = enabled;
            LabelStripPrefix.Visible = General.IsSipPbx(pbx);
            LabelSystemType.Visible = multiPbxGk;
            ListBoxGk.Enabled = enabled;
            TextBoxDnrPrefix.Enabled = enabled;
            TextBoxDomain.Enabled = enabled;
            TextBoxDomain.Visible = General.IsSipPbx(pbx);
            TextBoxMultiGkIp.Enabled = enabled;
            TextBoxMultiGkPort.Enabled = enabled;

            // Update controls
            LabelPbx.Enabled = LabelGkIp.Enabled = TextBoxGkIp.Enabled = LabelGkPort.Enabled = TextBoxGkPort.Enabled = !enabled;

            // multiGk is only ever raised here, never cleared. CurrentConfiguration resets it.
            multiGk = multiGk || enabled;
        }

        /// <summary>
        /// Form activated event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void FrmIpSettings_Activated(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            // Check ignore changes
            if (FrmMain.IgnoreActivateEvent == false && ignoreChanges == false)
            {
                UpdateStatusBar();

                // Check if first time
                if (firstTime)
                {
                    firstTime = false;
                    CurrentConfiguration();
                }

                // In PC-less mode, the DAP address and the DC address and port cannot be edited.
                TextBoxDapIp.Enabled = !PrjData.IsPCLessMode();
                TextBoxDcIp.Enabled = !PrjData.IsPCLessMode();
                TextBoxDcPort.Enabled = !PrjData.IsPCLessMode();

                // Allways show gps ip address
                LabelGps3Ip.Visible = TextBoxGps3Ip.Text.Length > 0 || FrmMain.ExpertMode;
                LabelGps3Port.Visible = LabelGps3Ip.Visible;
                TextBoxGps3Ip.Visible = LabelGps3Ip.Visible;
                TextBoxGps3Port.Visible = LabelGps3Ip.Visible;

                EnableOrDisableGpsControls();
                EnableOrDisableTopMenuButtons(PrjData.PbxType, true, PrjData.IsPCLessMode());
                EnableOrDisableSomeLeftMenuButtons(false, false);

                TextBoxDapIp.Focus();
            }

            // Both flags are one-shot and are cleared on every activation.
            FrmMain.IgnoreActivateEvent = false;
            ignoreChanges = false;
        }

        /// <summary>
        /// Form closing event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void FrmIpSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            switch (e.CloseReason)
            {
                case CloseReason.WindowsShutDown:
                case CloseReason.TaskManagerClosing:
                // For shutdown and application exit, unsaved changes are dropped without asking.
                case CloseReason.ApplicationExitCall:
                    // Ignore
                    break;

                default:
                    if (ConfigurationChanged())
                    {
                        IgnoreActivateEvent = true;
                        DialogResult retVal = MsgBox.Show(this, General.Format("{0}\n\n{1}", GetString("configChanged"), GetString("keepChanges")), General.AppWarning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                        switch (retVal)
                        {
                            case DialogResult.Yes:
                                // Check on apply changes
                                if (!ApplyChanges())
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

        /// <summary>
        /// Form load event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void FrmIpSettings_Load(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            // Initialize form labels
            this.LabelHeader.Text = "IP Settings";
            this.LabelHeader.Visible = true;
            this.LabelName.Visible = true;
            this.ButtonApply.Visible = true;
            this.ButtonCancel.Visible = true;
            this.ButtonDefault.Visible = true;
            this.ButtonMore.Visible = true;
            this.ComboBoxPbx.Items.Clear();
            this.ComboBoxPbx.Tag = string.Empty;

            string[] s = FrmMain.Dccfg.PbxTypes.Split(',');

            // Update pbx items
            for (Int32 i = 0; i <= s.GetUpperBound(0); i++)
            {
                // Empty parts of the comma list, such as a trailing comma, add no item, so items
                // and Tag digits stay aligned.
                if (s[i].Length > 0)
                {
                    this.ComboBoxPbx.Items.Add(FrmMain.Dccfg.PbxNames(Int32.Parse(s[i], CultureInfo.InvariantCulture)));
                    // Tag gets one hex digit per combo item, at the same position as the item. For
                    // example, PbxTypes "2,6,11" gives Tag "26B". Other code maps a selected index
                    // back to a pbx type by reading this string, so each type must fit in one hex
                    // digit (0 to 15).
                    this.ComboBoxPbx.Tag += Int32.Parse(s[i], CultureInfo.InvariantCulture).ToString("X1", CultureInfo.InvariantCulture);
                }
            }

            PictureBoxCda.Visible = FrmMain.Dccfg.EnableCda == false;
            PictureBoxGps.Visible = FrmMain.Dccfg.MultiBand.Frequency != Dect.Frequencies.Advanced;
            PictureBoxMultiGk.Visible = FrmMain.PrjData.IsPCLessMode();

            // Update controls
            CustomizeForm(Controls);
            EnableOrDisableLeftMenuButtons(FrmMain.FormIDs.IPSettings);
        }

        /// <summary>
        /// Text box right mouse down event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void IPTextBoxAddress_MouseDown(object sender, MouseEventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            // Check on right button
            if (e.Button == MouseButtons.Right)
            {
                TextBox textBox = (TextBox)sender;

                // Check if IP address present and available
                if (Network.ValidIPAddress(textBox.Text))
                {
                    ToolStripMenuItemPing.Enabled = true;
                    ToolStripMenuItemPing.Text = General.Format("Ping {0}", textBox.Text);
                }
                else
                {
                    ToolStripMenuItemPing.Enabled = false;
                    ToolStripMenuItemPing.Text = "Ping IP address";
                }
            }
        }

        /// <summary>
        /// Label multi gk ip text changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void LabelMultiGkIp_TextChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            // Update ip text
            gkIpText = this.LabelMultiGkIp.Text.Replace(" :", string.Empty);
        }

        /// <summary>
        /// Label multi gk port text changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void LabelMultiGkPort_TextChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            // Update port text
            gkPortText = this.LabelMultiGkPort.Text.Replace(" :", string.Empty);
        }

        /// <summary>
        /// Label multi gk click event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void LabelMultiGk_Click(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            // Clicking the label toggles the box, which runs its CheckedChanged handler.
            CheckBoxMultiGk.Checked = !CheckBoxMultiGk.Checked;
        }

        /// <summary>
        /// Label strip prefix click event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void LabelStripPrefix_Click(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            CheckBoxStripPrefix.Checked = !CheckBoxStripPrefix.Checked;
        }

        /// <summary>
        /// Last entry is valid.
        /// </summary>
        /// <returns> last entry valid ? </returns>
        private Boolean LastEntryValid()
        {
            Boolean retVal = true;

            // Trace method
            Diag.TraceProgramFlow();

            // Check last dnr prefix
            if (gk.GetDnrPrefix(gk.NbrOfGks - 1).Length > 0)
            {
                retVal = false;
                IgnoreActivateEvent = true;
                MsgBox.Show(this, "Last gatekeeper entry cannot have a DNR prefix!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (gk.GetPbxType(gk.NbrOfGks - 1) != Int32.MinValue)
            {
                // Check last pbx type
                retVal = false;
                IgnoreActivateEvent = true;
                MsgBox.Show(this, "Last gatekeeper entry cannot have a PBX type!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (gk.GetDomain(gk.NbrOfGks - 1).Length > 0)
            {
                // Check last domain
                retVal = false;
                IgnoreActivateEvent = true;
                MsgBox.Show(this, "Last gatekeeper entry cannot have a domain!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return retVal;
        }

        /// <summary>
        /// Listbox gk double click event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void ListBoxGk_DoubleClick(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            // Check if item selected
            if (ListBoxGk.SelectedIndex != -1)
            {
                // This finds the combo index of the entry's pbx type by its hex digit. An entry
                // with no pbx type (Int32.MinValue) formats as "80000000", which is never in Tag,
                // so idx is -1 and the combo is left alone.
                int idx = ComboBoxPbx.Tag.ToString().IndexOf(gk.GetPbxType(ListBoxGk.SelectedIndex).ToString("X1", CultureInfo.InvariantCulture), StringComparison.InvariantCultureIgnoreCase);

                // Update edit boxes
                TextBoxMultiGkIp.Text = gk.GetIPAddress(ListBoxGk.SelectedIndex);
                TextBoxMultiGkPort.Text = gk.GetPort(ListBoxGk.SelectedIndex).ToString(CultureInfo.InvariantCulture);
                TextBoxDnrPrefix.Text = gk.GetDnrPrefix(ListBoxGk.SelectedIndex);
                TextBoxDomain.Text = gk.GetDomain(ListBoxGk.SelectedIndex);

                if (idx != -1)
                {
                    MyForm.SetComboBoxListIndex(ComboBoxPbx, idx);
                }

                ButtonAdd.Text = UpdateText;
            }
        }

        /// <summary>
        /// Listbox gk selected index changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void ListBoxGk_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ignoreEvent)
            {
                // Trace method
                Diag.TraceProgramFlow();

                ButtonAdd.Text = AddText;
                TextBoxMultiGkIp.Text = string.Empty;
                TextBoxMultiGkPort.Text = string.Empty;
                TextBoxDnrPrefix.Text = string.Empty;
                TextBoxDomain.Text = string.Empty;
                MyForm.SetComboBoxListIndex(ComboBoxPbx, -1);

                // Update controls
                ButtonDelete.Enabled = ListBoxGk.Items.Count > 0;

                // Move buttons are enabled only toward an existing neighbour. For example, index 0
                // of 3 allows down only.
                if (ListBoxGk.Items.Count > 1)
                {
                    ButtonMoveDown.Enabled = ListBoxGk.SelectedIndex < ListBoxGk.Items.Count - 1;
                    ButtonMoveUp.Enabled = ListBoxGk.SelectedIndex > 0;
                }
                else
                {
                    ButtonMoveDown.Enabled = ButtonMoveUp.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Panel more paint event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void PanelMore_Paint(object sender, PaintEventArgs e)
        {
            // Create new pen
            Pen pen = new Pen(LineColor, 1);

            // Draw line
            e.Graphics.DrawRectangle(pen, -4, 0, PanelMore.Width + 8, 27);

            pen.Dispose();
        }

        /// <summary>
        /// Text box cda ip leave event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void TextBoxCdaIp_Leave(object sender, EventArgs e)
        {
            if (Network.ValidIPAddress(TextBoxCdaIp.Text))
            {
                // Update port ?
                if (TextBoxCdaPort.Text.Length == 0 || TextBoxCdaPort.Text.Equals("0", StringComparison.InvariantCultureIgnoreCase))
                {
                    // A valid CDA address with no port, or port 0, gets the default CDA port.
                    TextBoxCdaPort.Text = General.Format("{0}", DefData.DC.CdaPort);
                }
            }
        }

        /// <summary>
        /// Text box cda ip text changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void TextBoxCdaIp_TextChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            cda.IPAddress = TextBoxCdaIp.Text;
        }

        /// <summary>
        /// Text box cda port text changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void TextBoxCdaPort_TextChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            // An empty box stores port 0, which is the same as no CDA port.
            if (TextBoxCdaPort.Text.Length == 0)
            {
                cda.Port = 0;
            }
            else
            {
                cda.Port = Int32.Parse(TextBoxCdaPort.Text, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Text box dap ip text changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void TextBoxDapIp_TextChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            dap.MulticastAddress = TextBoxDapIp.Text;
        }

        /// <summary>
        /// Text box dap port text changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void TextBoxDapPort_TextChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            if (TextBoxDapPort.Text.Length == 0)
            {
                dap.FirstPort = 0;
            }
            else
            {
                // Port boxes accept digits only (TextBoxKeyPress) and hold at most 5 characters,
                // so the value fits in an Int32.
                dap.FirstPort = Int32.Parse(TextBoxDapPort.Text, CultureInfo.InvariantCulture);
                // Changing the first port updates the last-port box, whose handler stores
                // dap.LastPort.
                TextBoxLastDapPort.Text = FrmMain.PrjData.CalculateDapPortRange(dap.FirstPort, General.TestBitSet(FrmMain.PrjData.DS.ParamListEntry(Dect.ParamList.ExtendedFeatures), ExtendedFeatures.ExpandedPPSConfiguration)).ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Text box dc ip text changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void TextBoxDcIp_TextChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            // The DC address is also written as the IPPrfAddress.
            dc.IPAddress = dc.IPPrfAddress = TextBoxDcIp.Text;
        }

        /// <summary>
        /// Text box dc port text changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void TextBoxDcPort_TextChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            if (TextBoxDcPort.Text.Length == 0)
            {
                dc.FirstPort = 0;
            }
            else
            {
                dc.FirstPort = Int32.Parse(TextBoxDcPort.Text, CultureInfo.InvariantCulture);
                TextBoxLastDcPort.Text = FrmMain.PrjData.CalculateDCPortRange(dc.FirstPort).ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Text box dnr prefix text changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void TextBoxDnrPrefix_TextChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            // Update enabled
            TextBoxDomain.Enabled = TextBoxDnrPrefix.Text.Length > 0;
        }

        /// <summary>
        /// Text box gk ip text changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void TextBoxGkIp_TextChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            // The single-gatekeeper boxes write slot 0 only while multiple mode is not switching
            // over.
            if (!ignoreEvent)
            {
                gk.SetIPAddress(0, TextBoxGkIp.Text);
            }
        }

        /// <summary>
        /// Text box gk port text changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void TextBoxGkPort_TextChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            if (!ignoreEvent)
            {
                if (TextBoxGkPort.Text.Length > 0)
                {
                    gk.SetPort(0, Int32.Parse(TextBoxGkPort.Text, CultureInfo.InvariantCulture));
                }
                else
                {
                    gk.SetPort(0, 0);
                }
            }
        }

        /// <summary>
        /// Text box gps1 ip text changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void TextBoxGps1Ip_TextChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            // GPS-2 can be edited only when GPS-1 has an address, and GPS-3 only when GPS-2 has
            // one.
            TextBoxGps2Ip.Enabled = TextBoxGps1Ip.Text.Length > 0;
            TextBoxGps2Port.Enabled = TextBoxGps2Ip.Enabled;
            gps.SetIPAddress(0, TextBoxGps1Ip.Text);
        }

        /// <summary>
        /// Text box gps1 port text changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void TextBoxGps1Port_TextChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            if (TextBoxGps1Port.Text.Length == 0)
            {
                gps.SetPort(0, 0);
            }
            else
            {
                gps.SetPort(0, Int32.Parse(TextBoxGps1Port.Text, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Text box gps2 ip text changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void TextBoxGps2Ip_TextChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            TextBoxGps3Ip.Enabled = TextBoxGps2Ip.Text.Length > 0;
            TextBoxGps3Port.Enabled = TextBoxGps3Ip.Enabled;
            gps.SetIPAddress(1, TextBoxGps2Ip.Text);
        }

        /// <summary>
        /// Text box gps2 port text changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void TextBoxGps2Port_TextChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            if (TextBoxGps2Port.Text.Length == 0)
            {
                gps.SetPort(1, 0);
            }
            else
            {
                gps.SetPort(1, Int32.Parse(TextBoxGps2Port.Text, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Text box gps3 ip text changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void TextBoxGps3Ip_TextChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            gps.SetIPAddress(2, TextBoxGps3Ip.Text);
        }

        /// <summary>
        /// Text box gps3 port text changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void TextBoxGps3Port_TextChanged(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            if (TextBoxGps3Port.Text.Length == 0)
            {
                gps.SetPort(2, 0);
            }
            else
            {
                gps.SetPort(2, Int32.Parse(TextBoxGps3Port.Text, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Text box key press event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void TextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            NumericTextBox(sender, e);
        }

        /// <summary>
        /// Text box last dap port text changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void TextBoxLastDapPort_TextChanged(object sender, EventArgs e)
        {
            // The last-port boxes are read-only and are filled only from calculated values, so the
            // text is expected to be numeric.
            dap.LastPort = Int32.Parse(TextBoxLastDapPort.Text, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Text box last dc port text changed event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void TextBoxLastDcPort_TextChanged(object sender, EventArgs e)
        {
            dc.LastPort = Int32.Parse(TextBoxLastDcPort.Text, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Toolstrip menu item ping click event.
        /// </summary>
        /// <param name="sender"> sender object </param>
        /// <param name="e"> generated event </param>
        private void ToolStripMenuItemPing_Click(object sender, EventArgs e)
        {
            // Trace method
            Diag.TraceProgramFlow();

            try
            {
                // The menu text is "Ping <address>", so the second word is the address. It is set
                // only for a valid address in IPTextBoxAddress_MouseDown.
                string ipAddress = ((ToolStripMenuItem)sender).Text.Split(' ')[1];
                FrmMain.SendPing(ipAddress);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Diag.Trace(Diag.TraceLevels.Error, ex);
            }
        }
    }
}
