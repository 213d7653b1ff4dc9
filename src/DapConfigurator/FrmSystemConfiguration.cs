/*
 * Edits the system configuration: one of four layouts chosen in ComboBoxSystemConfig, a TTL and
 * aggregated subnet mask for the routed layouts, and for the branch layouts a list of subnets,
 * each with IP, mask, hex RPN range, name and time offset. Edits go to a BOAdm clone held in bo
 * and to the ttl, aggSubnetMask and dapcfgForSubnets fields, which the control event handlers keep
 * in step with the controls. ApplyChanges copies these into FrmMain.PrjData only after
 * CheckAllDataIsPresent passes. rpnInUse maps each RPN to the row that owns it; CheckRpnRange
 * rebuilds it and ValidRpnRange extends it. The first activation loads the project data, and on
 * close ConfigurationChanged compares working and project values and builds the log that
 * GetChanges returns.
 */
namespace DapConfigurator
{
    #region Used namespaces

    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Text;
    using System.Windows.Forms;
    using IPDect.CommonLibrary;
    using IPDect.DataLibrary;

    #endregion

    /// <summary>This class implements system configuration</summary>
    public class FrmSystemConfiguration : FrmMain
    {
        #region Constants

        private const string AddText = "Add";
        /// <summary>
        /// Simple, Branch, Routed and RoutedBranch are indexes into ComboBoxSystemConfig, whose
        /// items Load adds in that order. Routed plus Branch gives RoutedBranch (2 + 1 = 3), which
        /// CurrentConfiguration relies on when it picks the layout.
        /// </summary>
        private const int Branch = 1;
        /// <summary>
        /// ValidRpnRange rejects a range if either end is above this value; the warning prints it
        /// with X3, giving 2FF.
        /// </summary>
        private const int HighestRpnNbrInBranch = 767;
        /// <summary>
        /// ValidRpnRange compares last minus first against this, so one range can cover up to 256
        /// RPNs, for example 100 to 1FF.
        /// </summary>
        private const int MaxNbrOfDapsInSubnet = 255;
        private const int Routed = 2;
        private const int RoutedBranch = 3;
        private const int Simple = 0;
        /// <summary>
        /// Load fills ComboBoxTzHr with -12 through +13, so index 12 is "+0". ButtonEdit_Click adds
        /// whole hours to this index.
        /// </summary>
        private const int TzHrDefaultIndex = 12;
        private const string UpdateText = "Update";

        #endregion

        #region variables

        /// <summary>
        /// Working copy of the subnet rows, held as parallel lists that share one index per row.
        /// CurrentConfiguration replaces it with a clone of the project data.
        /// </summary>
        private BOAdm bo;
        /// <summary>
        /// Copy of TextBoxAggSubnetMask.Text, kept current by its TextChanged handler and compared
        /// or applied in place of the control.
        /// </summary>
        private string aggSubnetMask = string.Empty;
        /// <summary>
        /// Layout index last loaded or applied. int.MinValue means unset, so the next
        /// SelectedIndexChanged records the current selection as the baseline.
        /// </summary>
        private int configuration = int.MinValue;
        /// <summary>
        /// Rebuilt on each ConfigurationChanged call that is not ignored. GetChanges reads it, so
        /// that call must have run at least once first.
        /// </summary>
        private StringBuilder changes;
        private bool dapcfgForSubnets = false;
        /// <summary>
        /// When true, the next Activated event reloads everything from the project data.
        /// ApplyChanges and IgnoreChanges set it, and ConfigurationChanged sets it to the opposite
        /// of its result.
        /// </summary>
        private bool firstTime = true;
        /// <summary>
        /// While true, ConfigurationChanged reports no change and Activated skips the reload. Every
        /// Activated event sets it back to false.
        /// </summary>
        private bool ignoreChanges = false;
        /// <summary>
        /// Indexed by RPN 0 to 1022, the same range the RPN text boxes accept. Each entry holds the
        /// zero-based row that owns the RPN, or int.MinValue when the RPN is free. Every stored RPN
        /// must lie inside these bounds.
        /// </summary>
        private int[] rpnInUse = new int[1023];
        /// <summary>
        /// One tooltip per ListBoxBo row, same order. ListBoxBo_MouseMove looks it up by row index.
        /// </summary>
        private System.Collections.Generic.List<string> subnetToolTip = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Parsed TTL from TextBoxTtl, or int.MinValue while the box is empty.
        /// </summary>
        private int ttl = int.MinValue;
        #endregion

        #region Constructor

        /// <summary>Initializes a new instance of this class</summary>
        public FrmSystemConfiguration()
            : base()
        {
            this.InitializeComponent();
            // Identifies the form to the base class, which uses the same FormIDs value when it
            // enables the left menu buttons.
            Tag = FormIDs.SystemConfiguration;
        }

        #endregion

        #region Public methods

        /// <summary>Apply changes</summary>
        /// <returns>Return changes applied or not</returns>
        public bool ApplyChanges()
        {
            // Stays false, leaving the project data untouched, when CheckAllDataIsPresent fails.
            // That check may already have shown warnings or added the pending subnet.
            bool ret = false;

            Diag.TraceProgramFlow();

            if (CheckAllDataIsPresent())
            {
                ret = true;
                // Makes the next activation reload from the project data written below, so the
                // working copy is rebuilt from what was applied.
                this.firstTime = true;
                // Makes the applied layout the new baseline, so ConfigurationChanged no longer
                // reports it.
                this.configuration = ComboBoxSystemConfig.SelectedIndex;

                // Only the routed layouts keep the TTL and aggregated mask. The others store an
                // empty mask and the default TTL, which CurrentConfiguration then reads back as a
                // non-routed layout.
                if (ComboBoxSystemConfig.SelectedIndex == RoutedBranch ||
                        ComboBoxSystemConfig.SelectedIndex == Routed)
                {
                    FrmMain.PrjData.Dapcfg.Dap.AggSubnetMask = this.aggSubnetMask;
                    FrmMain.PrjData.Dapcfg.Dap.Ttl = this.ttl;
                }
                else
                {
                    FrmMain.PrjData.Dapcfg.Dap.AggSubnetMask = string.Empty;
                    FrmMain.PrjData.Dapcfg.Dap.Ttl = FrmMain.DefData.Dap.Ttl;
                }

                // Initialize runs for every layout, but rows are copied back only for Branch and
                // RoutedBranch. With Simple or Routed the working rows are not carried into the
                // project data.
                FrmMain.PrjData.BOAdm.Initialize();
                FrmMain.PrjData.Settings.DagcfgForSubnets = this.dapcfgForSubnets;

                if (ComboBoxSystemConfig.SelectedIndex == Branch ||
                        ComboBoxSystemConfig.SelectedIndex == RoutedBranch)
                {
                    FrmMain.PrjData.BOAdm.NbrOfSubnets = this.bo.NbrOfSubnets;

                    // Each of the six lists is appended at the same index, so row idx of the
                    // working copy becomes row idx of the project data.
                    for (int idx = 0; idx < this.bo.NbrOfSubnets; idx++)
                    {
                        FrmMain.PrjData.BOAdm.FirstRpn.Add(this.bo.FirstRpn[idx]);
                        FrmMain.PrjData.BOAdm.LastRpn.Add(this.bo.LastRpn[idx]);
                        FrmMain.PrjData.BOAdm.SubnetIP.Add(this.bo.SubnetIP[idx]);
                        FrmMain.PrjData.BOAdm.SubnetMask.Add(this.bo.SubnetMask[idx]);
                        FrmMain.PrjData.BOAdm.SubnetName.Add(this.bo.SubnetName[idx]);
                        FrmMain.PrjData.BOAdm.TimeOffset.Add(this.bo.TimeOffset[idx]);
                    }
                }

                // Any successful apply requests a DAP reboot; the DDS restart is requested unless
                // the project is in PC-less mode.
                FrmMain.RebootDap = true;
                FrmMain.RestartDds = !FrmMain.PrjData.IsPCLessMode();
            }

            return ret;
        }

        /// <summary>Check if configuration changed or not</summary>
        /// <returns>Return a confirmation value</returns>
        public bool ConfigurationChanged()
        {
            // With ignoreChanges set, this returns false and leaves the previous log in place.
            bool ret = false;

            Diag.TraceProgramFlow();

            if (!this.ignoreChanges)
            {
                this.changes = new StringBuilder("ConfigurationChanged: ");
                // Each log starts with the form header text; every difference found below adds a
                // line with N= for the working value and O= for the project value.
                this.changes.AppendLine(LabelHeader.Text);

                if (this.configuration != ComboBoxSystemConfig.SelectedIndex)
                {
                    ret = true;
                    this.changes.AppendFormat("\nConfiguration   : N={0} O={1}",
                            ComboBoxSystemConfig.Items[ComboBoxSystemConfig.SelectedIndex],
                            ComboBoxSystemConfig.Items[this.configuration]);
                }

                if (this.ttl != FrmMain.PrjData.Dapcfg.Dap.Ttl)
                {
                    ret = true;
                    this.changes.AppendFormat("\nTTL             : N={0} O={1}",
                            this.ttl, FrmMain.PrjData.Dapcfg.Dap.Ttl);
                }

                // The aggregated mask comparison ignores case.
                if (!FrmMain.PrjData.Dapcfg.Dap.AggSubnetMask.Equals(
                        this.aggSubnetMask, StringComparison.InvariantCultureIgnoreCase))
                {
                    ret = true;
                    this.changes.AppendFormat("\nAggSubnetMask   : N={0} O={1}",
                            this.aggSubnetMask, FrmMain.PrjData.Dapcfg.Dap.AggSubnetMask);
                }

                // A different row count marks a change without adding a log line; the loops below
                // log which IPs differ.
                ret |= (this.bo.SubnetIP.Count != FrmMain.PrjData.BOAdm.SubnetIP.Count);

                // Rows are paired by subnet IP, not by position. IPs only in the working copy are
                // logged as added, rows with the same IP are compared field by field, and the
                // second loop logs project IPs missing from the working copy as deleted.
                if (this.bo.SubnetIP.Count > 0)
                {
                    for (int idx1 = 0; idx1 < this.bo.SubnetIP.Count; idx1++)
                    {
                        int idx2 = FrmMain.PrjData.BOAdm.SubnetIP.IndexOf(
                                this.bo.SubnetIP[idx1]);

                        if (idx2 == -1)
                        {
                            this.changes.AppendFormat("\nSubnet IP       : N={1} added",
                                    idx1 + 1, this.bo.SubnetIP[idx1]);
                        }
                        else
                        {
                            ret |= ConfigurationChangedSubnet(idx1, idx2);
                        }
                    }

                    for (int idx1 = 0;
                            idx1 < FrmMain.PrjData.BOAdm.SubnetIP.Count;
                            idx1++)
                    {
                        int idx2 = this.bo.SubnetIP.IndexOf(
                                FrmMain.PrjData.BOAdm.SubnetIP[idx1]);

                        if (idx2 == -1)
                        {
                            this.changes.AppendFormat("\nSubnet IP       : O={1} deleted",
                                    idx1 + 1, FrmMain.PrjData.BOAdm.SubnetIP[idx1]);
                        }
                    }
                }

                if (this.dapcfgForSubnets != FrmMain.PrjData.Settings.DagcfgForSubnets)
                {
                    ret = true;
                    this.changes.AppendFormat("\nDapcfgForSubnets: N={0} O={1}",
                            this.dapcfgForSubnets,
                            FrmMain.PrjData.Settings.DagcfgForSubnets);
                }
            }

            // No change lets the next activation reload from the project data; pending changes
            // keep the working state so the user's edits survive.
            this.firstTime = !ret;

            return ret;
        }

        /// <summary>Retrieve changes</summary>
        /// <returns>Return changes in a string</returns>
        public string GetChanges()
        {
            return this.changes.ToString();
        }

        /// <summary>Ignore changes</summary>
        /// <param name="ignore">Value indicating to ignore or not</param>
        public void IgnoreChanges(bool ignore)
        {
            // Setting firstTime as well makes the next activation that is not ignored reload from
            // the project data.
            this.ignoreChanges = ignore;
            this.firstTime = true;
        }

        /// <summary>Restore previous configuration</summary>
        public void RestoreConfiguration()
        {
            Diag.TraceProgramFlow();
            // Reloads the project data and discards every working edit, including rows and the
            // layout choice.
            this.CurrentConfiguration();
        }

        /// <summary>Retore default configuration</summary>
        /// <returns>Return a value indicationg to cancel or not</returns>
        public bool RestoreDefaultConfiguration()
        {
            Diag.TraceProgramFlow();

            TextBoxAggSubnetMask.Text = string.Empty;
            // The TextChanged handlers are called directly because assigning Text raises them only
            // when the text changes, and the mirror fields must follow in every case. The TTL
            // handler also resets the read-only state of the mask box.
            TextBoxAggSubnetMask_TextChanged(this, null);
            TextBoxRpnRange1.Text = string.Empty;
            TextBoxRpnRange2.Text = string.Empty;
            TextBoxSubnet.Text = string.Empty;
            TextBoxSubnetMask.Text = string.Empty;
            TextBoxSubnetName.Text = string.Empty;
            TextBoxTtl.Text = FrmMain.DefData.Dap.Ttl.ToString(CultureInfo.InvariantCulture);
            TextBoxTtl_TextChanged(this, null);
            ListBoxBo.Items.Clear();
            // Working rows, tooltips and the RPN map are all emptied together, so no owner entries
            // survive for rows that no longer exist.
            this.bo.Initialize();
            this.subnetToolTip.Clear();

            for (int idx = 0; idx <= this.rpnInUse.GetUpperBound(0); idx++)
            {
                this.rpnInUse[idx] = int.MinValue;
            }

            // The hours box goes to index 0 here, which Load fills with -12, not TzHrDefaultIndex.
            MyForm.SetComboBoxListIndex(ComboBoxTzHr, 0);
            MyForm.SetComboBoxListIndex(ComboBoxTzMin, 0);
            MyForm.SetComboBoxListIndex(ComboBoxSystemConfig, 0);
            // Selecting Simple hides PanelMore; the handler is called directly because the index
            // may already be 0.
            ComboBoxSystemConfig_SelectedIndexChanged(this, null);
            CheckBoxDapcfgSubnets.Checked = false;
            CheckBoxDapcfgSubnets_CheckedChanged(this, null);

            ToolStripStatusLabelStatus.Text = GetString("defaultValuesRestored");
            ButtonAdd.Text = AddText;

            // Always returns false.
            return false;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds the ListBoxBo column header, padding each label to a fixed width for the Courier
        /// New header label.
        /// </summary>
        private static string FormatHeader(string index, string subnetIp,
                string subnetMask, string rpnRange, string subnetName, string timeOffset)
        {
            StringBuilder ret = new StringBuilder(index);

            Diag.TraceProgramFlow();

            ret.Append(" ");
            ret.Append(subnetIp.PadRight(17, ' '));
            ret.Append(subnetMask.PadRight(17, ' '));
            ret.Append(rpnRange);
            ret.Append(" ");
            ret.Append(subnetName.PadRight(51, ' '));
            ret.Append(timeOffset);

            return ret.ToString();
        }

        /// <summary>
        /// Builds one fixed-width row: a three-digit index, padded IP and mask, the RPN range as
        /// two three-digit hex numbers, padded name, then the offset. The offset is in quarter
        /// hours and shown as hours and minutes. For example, -6 gives -6 / 4 = -1 and |-6 % 4| *
        /// 15 = 30, so " -01:30"; +6 gives "+01:30".
        /// </summary>
        private static string FormatItems(int index, string subnetIp, string subnetMask,
                int firstRpn, int lastRpn, string subnetName, int timeOffset)
        {
            StringBuilder ret = new StringBuilder(
                    index.ToString("D3", CultureInfo.InvariantCulture));

            Diag.TraceProgramFlow();

            ret.Append(" ");
            ret.Append(subnetIp.PadRight(16, ' '));
            ret.Append(subnetMask.PadRight(17, ' '));
            ret.AppendFormat("{0:X3}-{1:X3}  ", firstRpn, lastRpn);
            ret.Append(subnetName.PadRight(51, ' '));
            ret.Append((timeOffset > 0) ? "+" : " ");
            ret.AppendFormat("{0:D2}:{1:D2}", (timeOffset / 4),
                    (Math.Abs(timeOffset % 4) * 15));
            return ret.ToString();
        }

        /// <summary>
        /// Sorts the six parallel lists of boAdm in place by FirstRpn with a recursive Hoare
        /// partition around the middle element, moving every list together so rows stay whole. It
        /// returns true only when no two distinct positions were swapped at any level, and
        /// CheckRpnRange uses false to redraw the list. For FirstRpn [20, 10] the pivot is 20,
        /// positions 0 and 1 swap, and the result is false. A single row returns true. first and
        /// last must be valid row indexes.
        /// </summary>
        private static bool QuickSort(BOAdm boAdm, int first, int last)
        {
            int i = first;
            int j = last;
            bool ret = true;
            int x = boAdm.FirstRpn[(first + last) / 2];
            Diag.TraceProgramFlow();

            do
            {
                while (boAdm.FirstRpn[i] < x)
                {
                    i++;
                }

                while (boAdm.FirstRpn[j] > x)
                {
                    j--;
                }

                if (i <= j)
                {
                    // Equal indexes are skipped, so a pivot meeting itself does not count as a
                    // swap.
                    if (i != j)
                    {
                        int firstRpn = boAdm.FirstRpn[i];
                        int lastRpn = boAdm.LastRpn[i];
                        string subnetIP = boAdm.SubnetIP[i];
                        string subnetMask = boAdm.SubnetMask[i];
                        string subnetName = boAdm.SubnetName[i];
                        int timeOffset = boAdm.TimeOffset[i];

                        ret = false;

                        boAdm.FirstRpn[i] = boAdm.FirstRpn[j];
                        boAdm.LastRpn[i] = boAdm.LastRpn[j];
                        boAdm.SubnetIP[i] = boAdm.SubnetIP[j];
                        boAdm.SubnetMask[i] = boAdm.SubnetMask[j];
                        boAdm.SubnetName[i] = boAdm.SubnetName[j];
                        boAdm.TimeOffset[i] = boAdm.TimeOffset[j];

                        boAdm.FirstRpn[j] = firstRpn;
                        boAdm.LastRpn[j] = lastRpn;
                        boAdm.SubnetIP[j] = subnetIP;
                        boAdm.SubnetMask[j] = subnetMask;
                        boAdm.SubnetName[j] = subnetName;
                        boAdm.TimeOffset[j] = timeOffset;
                    }

                    i++;
                    j--;
                }
            } while (i <= j);

            // Recurses into the left part while it holds more than one row, and combines its
            // result so that one swap anywhere makes the whole call false.
            if (first < j)
            {
                ret &= FrmSystemConfiguration.QuickSort(boAdm, first, j);
            }

            if (i < last)
            {
                ret &= FrmSystemConfiguration.QuickSort(boAdm, i, last);
            }

            return ret;
        }

        /// <summary>
        /// Adds a subnet row, or overwrites one in update mode, which ButtonEdit_Click turns on by
        /// relabelling the button. idx starts at the list count, the append position.
        /// </summary>
        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            int idx = ListBoxBo.Items.Count;
            bool update = ButtonAdd.Text.Equals(
                    UpdateText, StringComparison.InvariantCultureIgnoreCase);

            Diag.TraceProgramFlow();

            // The checks run in order and stop at the first failure, focusing the field concerned.
            // IgnoreActivateEvent is set before each message box so that the Activated event
            // raised when focus returns is skipped.
            if (TextBoxSubnet.Text.Length == 0)
            {
                FrmMain.IgnoreActivateEvent = true;
                MsgBox.Show(this, "No subnet entered!", General.AppWarning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxSubnet.Focus();
            }
            else if (TextBoxSubnetMask.Text.Length == 0)
            {
                FrmMain.IgnoreActivateEvent = true;
                MsgBox.Show(this, "No subnet mask entered!", General.AppWarning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxSubnetMask.Focus();
            }
            else if (TextBoxRpnRange1.Text.Length == 0)
            {
                FrmMain.IgnoreActivateEvent = true;
                MsgBox.Show(this, "No first RPN entered!", General.AppWarning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxRpnRange1.Focus();
            }
            else if (TextBoxRpnRange2.Text.Length == 0)
            {
                FrmMain.IgnoreActivateEvent = true;
                MsgBox.Show(this, "No last RPN entered!", General.AppWarning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxRpnRange2.Focus();
            }
            else if (TextBoxSubnetName.Text.Length == 0)
            {
                FrmMain.IgnoreActivateEvent = true;
                MsgBox.Show(this, "No subnet name entered!", General.AppWarning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxSubnetName.Focus();
            }
            else if (ComboBoxTzHr.SelectedIndex == -1)
            {
                FrmMain.IgnoreActivateEvent = true;
                MsgBox.Show(this, "No time offset hours selected!", General.AppWarning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ComboBoxTzHr.Focus();
            }
            else if (ComboBoxTzMin.SelectedIndex == -1)
            {
                FrmMain.IgnoreActivateEvent = true;
                MsgBox.Show(this, "No time offset minutes selected!", General.AppWarning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ComboBoxTzMin.Focus();
            }
            else if (!Network.ValidSubnet(TextBoxSubnet.Text))
            {
                FrmMain.IgnoreActivateEvent = true;
                MsgBox.Show(this, General.Format(
                        "Invalid subnet ({0}) entered!", TextBoxSubnet.Text),
                        General.AppWarning, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                TextBoxSubnet.Focus();
            }
            else if (idx >= 750)
            {
                FrmMain.IgnoreActivateEvent = true;
                MsgBox.Show(this, General.Format(
                        "Maximum number of subnets is {0}!", 750),
                    General.AppWarning, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
            else
            {
                if (update)
                {
                    idx = ListBoxBo.SelectedIndex;
                }
                else
                {
                    // When the IP is already listed, idx points at that row, so adding the same
                    // subnet again overwrites it instead of creating a duplicate.
                    if (idx > 0)
                    {
                        if (this.bo.SubnetIP.Contains(TextBoxSubnet.Text))
                        {
                            idx = this.bo.SubnetIP.IndexOf(TextBoxSubnet.Text);
                        }
                    }
                }

                if (Network.ValidSubnetMask(TextBoxSubnetMask.Text))
                {
                    // Both RPN boxes are read as hex. ValidRpnRange fails with the highest-RPN
                    // warning whenever its first argument is false, so rows can only be stored in
                    // the Branch and RoutedBranch layouts. On success it also claims the range in
                    // rpnInUse for idx.
                    if (ValidRpnRange((ComboBoxSystemConfig.SelectedIndex == Branch ||
                        ComboBoxSystemConfig.SelectedIndex == RoutedBranch),
                        idx, int.Parse(TextBoxRpnRange1.Text,
                        NumberStyles.HexNumber, CultureInfo.InvariantCulture),
                        int.Parse(TextBoxRpnRange2.Text,
                        NumberStyles.HexNumber, CultureInfo.InvariantCulture)))
                    {
                        // The RPNs are parsed again from the text boxes here, so if ValidRpnRange
                        // swapped a reversed range, the ordered values are what get stored.
                        if (idx != ListBoxBo.Items.Count)
                        {
                            this.bo.FirstRpn[idx] = int.Parse(TextBoxRpnRange1.Text,
                            NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                            this.bo.LastRpn[idx] = int.Parse(TextBoxRpnRange2.Text,
                            NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                            this.bo.SubnetIP[idx] = TextBoxSubnet.Text;
                            this.bo.SubnetMask[idx] = TextBoxSubnetMask.Text;
                            this.bo.SubnetName[idx] = TextBoxSubnetName.Text;
                            this.bo.TimeOffset[idx] = CalculateTimeOffset();
                            ListBoxBo.Items[idx] = FormatItems(idx + 1,
                            this.bo.SubnetIP[idx], this.bo.SubnetMask[idx],
                            this.bo.FirstRpn[idx], this.bo.LastRpn[idx],
                                this.bo.SubnetName[idx], this.bo.TimeOffset[idx]);
                            this.subnetToolTip[idx] = CreateToolTip(idx);
                        }
                        else
                        {
                            // New rows are appended to all six lists, the list box and the tooltip
                            // list, so index idx names the same row in each.
                            this.bo.FirstRpn.Add(
                                    int.Parse(
                                    TextBoxRpnRange1.Text,
                                    NumberStyles.HexNumber,
                                    CultureInfo.InvariantCulture)
                                    );

                            this.bo.LastRpn.Add(
                                    int.Parse(
                                    TextBoxRpnRange2.Text,
                                    NumberStyles.HexNumber,
                                    CultureInfo.InvariantCulture
                                    )
                                    );
                            this.bo.SubnetIP.Add(TextBoxSubnet.Text);
                            this.bo.SubnetMask.Add(TextBoxSubnetMask.Text);
                            this.bo.SubnetName.Add(TextBoxSubnetName.Text);
                            this.bo.TimeOffset.Add(this.CalculateTimeOffset());
                            ListBoxBo.Items.Add(FormatItems(idx + 1,
                                    this.bo.SubnetIP[idx], this.bo.SubnetMask[idx],
                                    this.bo.FirstRpn[idx], this.bo.LastRpn[idx],
                                    this.bo.SubnetName[idx], this.bo.TimeOffset[idx]));
                            this.subnetToolTip.Add(CreateToolTip(idx));
                        }

                        MyForm.SetComboBoxListIndex(ComboBoxTzHr, TzHrDefaultIndex);
                        MyForm.SetComboBoxListIndex(ComboBoxTzMin, 0);

                        // NbrOfSubnets follows the list box count; QuickSort and CheckRpnRange
                        // loop up to it.
                        this.bo.NbrOfSubnets = ListBoxBo.Items.Count;

                        TextBoxRpnRange1.Text = string.Empty;
                        TextBoxRpnRange2.Text = string.Empty;
                        TextBoxSubnet.Text = string.Empty;
                        TextBoxSubnetMask.Text = string.Empty;
                        TextBoxSubnetName.Text = string.Empty;

                        // Rebuilds the RPN map from every row, which drops RPNs an updated row no
                        // longer covers, and sorts the rows by first RPN. With false, the unsorted
                        // note is suppressed but overlap warnings still appear.
                        CheckRpnRange(false);
                        ListBoxBo.SelectedIndex = -1;
                        ButtonAdd.Text = AddText;
                    }
                }
                else
                {
                    FrmMain.IgnoreActivateEvent = true;
                    MsgBox.Show(this, General.Format(
                            "Invalid subnet mask ({0}) entered!",
                            TextBoxSubnetMask.Text),
                            General.AppWarning, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    TextBoxSubnetMask.Focus();
                }
            }
        }

        /// <summary>
        /// Clears only the input fields and update mode. The list, working rows and RPN map stay as
        /// they are.
        /// </summary>
        private void ButtonClear_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            MyForm.SetComboBoxListIndex(ComboBoxTzHr, TzHrDefaultIndex);
            MyForm.SetComboBoxListIndex(ComboBoxTzMin, 0);
            TextBoxRpnRange1.Text = string.Empty;
            TextBoxRpnRange2.Text = string.Empty;
            TextBoxSubnet.Text = string.Empty;
            TextBoxSubnetMask.Text = string.Empty;
            TextBoxSubnetName.Text = string.Empty;
            ButtonAdd.Text = AddText;
        }

        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            int idx = ListBoxBo.SelectedIndex;

            Diag.TraceProgramFlow();

            if (idx != -1)
            {
                // Removes the row at the same index from the list box and all six lists so they
                // stay aligned.
                ListBoxBo.Items.RemoveAt(idx);
                this.bo.FirstRpn.RemoveAt(idx);
                this.bo.LastRpn.RemoveAt(idx);
                this.bo.SubnetIP.RemoveAt(idx);
                this.bo.SubnetMask.RemoveAt(idx);
                this.bo.SubnetName.RemoveAt(idx);
                this.bo.TimeOffset.RemoveAt(idx);
                this.bo.NbrOfSubnets--;

                // The RPN map is rebuilt only while rows remain.
                if (this.bo.NbrOfSubnets > 0)
                {
                    CheckRpnRange(true);
                }

                ListBoxBo.SelectedIndex = -1;
                // Redraws every row so the index column renumbers and the tooltip list matches the
                // shorter list.
                DisplaySubnetData();
            }
            else
            {
                FrmMain.IgnoreActivateEvent = true;
                MsgBox.Show(this, GetString("nothingSelected"), General.AppWarning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Loads the selected row into the inputs and switches ButtonAdd to update mode, so the
        /// next add overwrites this row.
        /// </summary>
        private void ButtonEdit_Click(object sender, EventArgs e)
        {
            int idx = ListBoxBo.SelectedIndex;

            Diag.TraceProgramFlow();

            if (idx != -1)
            {
                int tz = this.bo.TimeOffset[idx];

                TextBoxRpnRange1.Text = this.bo.FirstRpn[idx].ToString(
                        "X3", CultureInfo.InvariantCulture);
                TextBoxRpnRange2.Text = this.bo.LastRpn[idx].ToString(
                        "X3", CultureInfo.InvariantCulture);
                TextBoxSubnet.Text = this.bo.SubnetIP[idx];
                TextBoxSubnetMask.Text = this.bo.SubnetMask[idx];
                TextBoxSubnetName.Text = this.bo.SubnetName[idx];

                // Turns quarter hours back into combo indexes. Hours are TzHrDefaultIndex plus tz
                // / 4, truncated toward zero; the remainder picks a minutes index, with remainder
                // 2 giving 1 ("30") and 3 giving 2 ("45"). For example, -6 gives hour index 11
                // ("-1") and minutes index -(-2) - 1 = 1, so "30". For 7, the hour index is 13
                // ("+1") and the minutes index is 3 - 1 = 2 ("45").
                if (tz < 0)
                {
                    MyForm.SetComboBoxListIndex(ComboBoxTzHr, TzHrDefaultIndex + (tz / 4));
                    MyForm.SetComboBoxListIndex(ComboBoxTzMin,
                            (-(tz % 4)) - (((tz % 4) != 0) ? 1 : 0));
                }
                else
                {
                    MyForm.SetComboBoxListIndex(ComboBoxTzHr, TzHrDefaultIndex + (tz / 4));
                    tz = tz % 4;
                    MyForm.SetComboBoxListIndex(ComboBoxTzMin, tz - ((tz > 0) ? 1 : 0));
                }

                ButtonAdd.Text = UpdateText;
            }
            else
            {
                FrmMain.IgnoreActivateEvent = true;
                MsgBox.Show(this, GetString("nothingSelected"), General.AppWarning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Returns the offset in quarter hours: hours * 4, then minutes / 15 moved in the same
        /// direction as the sign. "-1" with "30" gives -4 - 2 = -6, and "+5" with "45" gives 20 + 3
        /// = 23. For "+0" the product is 0, so the minutes count as positive.
        /// </summary>
        private int CalculateTimeOffset()
        {
            int tz = int.Parse(ComboBoxTzHr.Text, CultureInfo.InvariantCulture) * 4;

            Diag.TraceProgramFlow();

            if (tz < 0)
            {
                tz -= int.Parse(ComboBoxTzMin.Text, CultureInfo.InvariantCulture) / 15;
            }
            else
            {
                tz += int.Parse(ComboBoxTzMin.Text, CultureInfo.InvariantCulture) / 15;
            }

            return tz;
        }

        private bool CheckAllDataIsPresent()
        {
            bool ret = true;
            bool askForSubnet = true;
            string text;

            Diag.TraceProgramFlow();

            // Set at the start because any of the checks below may show a message box. It is
            // cleared only when every check passes.
            FrmMain.IgnoreActivateEvent = true;

            if ((this.ComboBoxSystemConfig.SelectedIndex == RoutedBranch) ||
                (this.ComboBoxSystemConfig.SelectedIndex == Routed))
            {
                // For the routed layouts, TTL is checked against the default TTL and MaxTtl
                // values. The aggregated mask is checked only while its box is editable, because
                // TTL 1 makes it read-only and empty.
                if (!General.ValidateValue("TTL", TextBoxTtl, FrmMain.DefData.Dap.Ttl,
                        FrmMain.DefData.Dap.MaxTtl))
                {
                    ret = false;
                }
                else if ((!this.TextBoxAggSubnetMask.ReadOnly) &&
                        (!Network.ValidSubnetMask(TextBoxAggSubnetMask.Text)))
                {
                    ret = false;
                    MsgBox.Show(this, General.Format(
                        "Invalid subnet mask ({0}) entered!",
                        TextBoxAggSubnetMask.Text),
                        General.AppWarning, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    TextBoxAggSubnetMask.Focus();
                }
            }

            if (ret)
            {
                if ((this.ComboBoxSystemConfig.SelectedIndex == Branch) ||
                        (this.ComboBoxSystemConfig.SelectedIndex == RoutedBranch))
                {
                    // A branch layout needs at least one row. The pending-subnet prompt is then
                    // skipped, because the focus has just gone to the subnet box.
                    if (this.ListBoxBo.Items.Count == 0)
                    {
                        ret = false;
                        MsgBox.Show(this, "No branch office(s) defined!",
                                General.AppWarning, MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        TextBoxSubnet.Focus();
                        askForSubnet = false;
                    }
                }
            }

            // Unsaved text in the subnet box prompts the user. Yes runs the add handler, which
            // clears the box only on success, so text still present means the add failed. No
            // ignores the input, and Cancel returns false at once, leaving IgnoreActivateEvent
            // set.
            if (askForSubnet && (TextBoxSubnet.Text.Length > 0))
            {
                text = General.Format(
                        "You are still working on a subnet.\n\nDo you want to add subnet {0} to the list?",
                        ((ButtonAdd.Text.Equals(AddText,
                        StringComparison.InvariantCultureIgnoreCase)) ?
                                "add it to" : "update"));

                switch (MsgBox.Show(this, text, General.AppTitle,
                        MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        ButtonAdd_Click(this, null);
                        ret = ret && (TextBoxSubnet.Text.Length == 0);
                        break;
                    case DialogResult.No:
                        break;
                    default:
                        return false;
                }
            }

            if (ret)
            {
                FrmMain.IgnoreActivateEvent = false;

                // The final RPN check rebuilds the map and sorts the rows. Only overlaps make it
                // fail; the unsorted note is shown but does not block the apply.
                if (this.ListBoxBo.Items.Count > 0)
                {
                    ret = CheckRpnRange(true);
                }
            }

            return ret;
        }

        private void CheckBoxDapcfgSubnets_CheckedChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // Keeps dapcfgForSubnets in step with the check box, for both user clicks and the
            // direct calls made when a configuration is loaded.
            this.dapcfgForSubnets = CheckBoxDapcfgSubnets.Checked;
        }

        private void CheckBoxDapcfgSubnets_Enter(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // Passes the label to the MyForm helper when the check box gets focus; the Leave
            // handler below does the same when it loses focus.
            MyForm.CheckBoxEnter(LabelDapcfgSubnets);
        }

        private void CheckBoxDapcfgSubnets_Leave(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            MyForm.CheckBoxLeave(LabelDapcfgSubnets);
        }

        /// <summary>
        /// Rebuilds rpnInUse from scratch, with each row claiming its RPNs in row order. When an
        /// RPN already belongs to another row, the pair "current-owner" in one-based row numbers is
        /// recorded once. For example, row 1 at 010-01F and row 2 at 018-020 record "2-1", and row
        /// 2 then takes over the shared RPNs.
        /// </summary>
        private bool CheckRpnRange(bool showAllErrors)
        {
            StringBuilder rangeError = new StringBuilder();
            bool ret = true;
            bool firstRpnLessLastRpn = true;

            Diag.TraceProgramFlow();

            for (int idx1 = 0; idx1 <= this.rpnInUse.GetUpperBound(0); idx1++)
            {
                this.rpnInUse[idx1] = int.MinValue;
            }

            for (int idx1 = 0; idx1 < this.bo.NbrOfSubnets; idx1++)
            {
                for (int idx2 = this.bo.FirstRpn[idx1]; idx2 <= this.bo.LastRpn[idx1];
                        idx2++)
                {
                    if ((this.rpnInUse[idx2] != int.MinValue) &&
                            (this.rpnInUse[idx2] != idx1))
                    {
                        if (rangeError.ToString().IndexOf(General.Format(
                                "{0}-{1}", idx1 + 1,
                                this.rpnInUse[idx2] + 1)) == -1)
                        {
                            if (rangeError.Length > 0)
                            {
                                rangeError.Append(",");
                            }

                            rangeError.AppendFormat("{0}-{1}",
                                    idx1 + 1, this.rpnInUse[idx2] + 1);
                        }
                    }

                    this.rpnInUse[idx2] = idx1;
                }
            }

            // The numbers in rangeError refer to row positions before this sort, while the redrawn
            // list shows the sorted order.
            if (!QuickSort(this.bo, 0, this.bo.NbrOfSubnets - 1))
            {
                firstRpnLessLastRpn = false;
                this.DisplaySubnetData();

                // The map owners follow the new row order after sorting.
                for (int idx1 = 0; idx1 < this.bo.NbrOfSubnets; idx1++)
                {
                    for (int idx2 = this.bo.FirstRpn[idx1]; idx2 <= this.bo.LastRpn[idx1];
                            idx2++)
                    {
                        this.rpnInUse[idx2] = idx1;
                    }
                }
            }

            // Each recorded pair such as "2-1" becomes the sentence "RPN range subnet 2 has an
            // overlap with the RPN range of subnet 1!". Only overlaps set the result to false.
            if (rangeError.Length > 0)
            {
                string[] ranges = rangeError.ToString().Split(new char[] {','});
                int idx = int.MinValue;

                ret = false;
                rangeError = new StringBuilder();

                for (int idx1 = 0; idx1 <= ranges.GetUpperBound(0); idx1++)
                {
                    idx = ranges[idx1].IndexOf('-');

                    if (rangeError.Length > 0)
                    {
                        rangeError.Append("\n");
                    }

                    rangeError.Append(General.Format(
                            "RPN range subnet {0} has an overlap with the RPN range of subnet {1}!",
                            ranges[idx1].Substring(0, idx),
                            ranges[idx1].Substring(idx + 1)));
                }
            }

            // A sort that moved rows adds its note only when showAllErrors is set; it never
            // changes the result.
            if (!firstRpnLessLastRpn)
            {
                if (showAllErrors)
                {
                    if (rangeError.Length > 0)
                    {
                        rangeError.Append("\n");
                    }

                    rangeError.Append("Subnets not sorted correctly!");
                }
            }

            // All overlap and sort messages go into one warning box.
            if (rangeError.Length > 0)
            {
                FrmMain.IgnoreActivateEvent = true;
                MsgBox.Show(this, rangeError.ToString(), General.AppWarning,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return ret;
        }

        private void ComboBoxSystemConfig_SelectedIndexChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            // PanelMore shows for every layout except Simple, and its title repeats the selected
            // item text.
            PanelMore.Visible = (ComboBoxSystemConfig.SelectedIndex != Simple);

            if (PanelMore.Visible)
            {
                LabelAdvanced.Text = General.Format("{0} :",
                        this.ComboBoxSystemConfig.Items[ComboBoxSystemConfig.SelectedIndex]);
            }

            // After CurrentConfiguration or the first load resets configuration, the first
            // selection becomes the baseline that ConfigurationChanged compares against.
            if (this.configuration == int.MinValue)
            {
                this.configuration = ComboBoxSystemConfig.SelectedIndex;
            }

            // TTL and aggregated mask controls are enabled only for Routed and RoutedBranch.
            LabelTtl.Enabled = ((ComboBoxSystemConfig.SelectedIndex == Routed) ||
                    (ComboBoxSystemConfig.SelectedIndex == RoutedBranch));
            TextBoxTtl.Enabled = LabelTtl.Enabled;
            LabelAggSubnetMask.Enabled = LabelTtl.Enabled;
            TextBoxAggSubnetMask.Enabled = LabelTtl.Enabled;
            // PictureBoxBo is the first control added to PanelMore, which puts it in front of the
            // subnet list and inputs it overlaps. It is hidden only for the two branch layouts, so
            // those controls are usable only there.
            PictureBoxBo.Visible = ((ComboBoxSystemConfig.SelectedIndex != Branch) &&
                    (ComboBoxSystemConfig.SelectedIndex != RoutedBranch));
        }

        /// <summary>
        /// Compares working row idx1 with project row idx2, which ConfigurationChanged paired by
        /// IP. Each differing field adds a log line prefixed with the one-based working row number,
        /// RPNs in three-digit hex and time offsets as raw quarter hours. Returns true if any field
        /// differs.
        /// </summary>
        private bool ConfigurationChangedSubnet(int idx1, int idx2)
        {
            bool ret = false;

            if (this.bo.FirstRpn[idx1] != FrmMain.PrjData.BOAdm.FirstRpn[idx2])
            {
                ret = true;
                this.changes.AppendFormat("\n{2:D02} First RPN    : N={0:X3} O={1:X3}",
                        this.bo.FirstRpn[idx1],
                        FrmMain.PrjData.BOAdm.FirstRpn[idx2], idx1 + 1);
            }

            if (this.bo.LastRpn[idx1] != FrmMain.PrjData.BOAdm.LastRpn[idx2])
            {
                ret = true;
                this.changes.AppendFormat("\n{2:D02} Last RPN     : N={0:X3} O={1:X3}",
                        this.bo.LastRpn[idx1],
                        FrmMain.PrjData.BOAdm.LastRpn[idx2], idx1 + 1);
            }

            if (this.bo.SubnetIP[idx1] != FrmMain.PrjData.BOAdm.SubnetIP[idx2])
            {
                ret = true;
                this.changes.AppendFormat("\n{2:D02} Subnet IP    : N={0} O={1}",
                        this.bo.SubnetIP[idx1],
                        FrmMain.PrjData.BOAdm.SubnetIP[idx2], idx1 + 1);
            }

            if (this.bo.SubnetMask[idx1] != FrmMain.PrjData.BOAdm.SubnetMask[idx2])
            {
                ret = true;
                this.changes.AppendFormat("\n{2:D02} Subnet mask  : N={0} O={1}",
                        this.bo.SubnetMask[idx1],
                        FrmMain.PrjData.BOAdm.SubnetMask[idx2], idx1 + 1);
            }

            if (this.bo.SubnetName[idx1] != FrmMain.PrjData.BOAdm.SubnetName[idx2])
            {
                ret = true;
                this.changes.AppendFormat("\n{2:D02} Subnet name  : N={0} O={1}",
                        this.bo.SubnetName[idx1],
                        FrmMain.PrjData.BOAdm.SubnetName[idx2], idx1 + 1);
            }

            if (this.bo.TimeOffset[idx1] != FrmMain.PrjData.BOAdm.TimeOffset[idx2])
            {
                ret = true;
                this.changes.AppendFormat("\n{2:D02} Time offset  : N={0} O={1}",
                        this.bo.TimeOffset[idx1],
                        FrmMain.PrjData.BOAdm.TimeOffset[idx2], idx1 + 1);
            }

            return ret;
        }

        /// <summary>
        /// Tooltip text shows the subnet IP, the prefix length counted from the mask, and the RPN
        /// count last - first + 1; for example, 010 to 01F gives 16.
        /// </summary>
        private string CreateToolTip(int idx)
        {
            return General.Format("Subnet = {0} /{1}\nMax. DAPs in RPN range = {2}",
                            this.bo.SubnetIP[idx],
                Network.CountSubnetBits(this.bo.SubnetMask[idx]),
                        this.bo.LastRpn[idx] - this.bo.FirstRpn[idx] + 1);
        }

        /// <summary>
        /// Reloads all controls and working state from the project data, discarding any edits.
        /// </summary>
        private void CurrentConfiguration()
        {
            bool boConfiguration = false;

            Diag.TraceProgramFlow();

            // Reset so the SelectedIndexChanged call below records the loaded layout as the
            // baseline.
            this.configuration = int.MinValue;
            this.ignoreChanges = false;

            // From here the form edits the clone held in bo, and ApplyChanges copies its rows back
            // into the project data.
            this.bo = (BOAdm)FrmMain.PrjData.BOAdm.Clone();

            LabelName.Text = FrmMain.PrjData.SystemName;

            // A TTL above 1 or a non-empty aggregated mask marks a routed layout.
            boConfiguration = ((FrmMain.PrjData.Dapcfg.Dap.Ttl > 1) ||
                (FrmMain.PrjData.Dapcfg.Dap.AggSubnetMask.Length > 0));

            // The TTL is set first because its handler can clear the mask box. The mask text is
            // loaded after it, and the read-only state is then recomputed from the project values,
            // replacing the one the handler set.
            TextBoxTtl.Text = FrmMain.PrjData.Dapcfg.Dap.Ttl.ToString(CultureInfo.InvariantCulture);
            TextBoxTtl_TextChanged(this, null);
            TextBoxAggSubnetMask.Text = FrmMain.PrjData.Dapcfg.Dap.AggSubnetMask;
            TextBoxAggSubnetMask.ReadOnly = ((FrmMain.PrjData.Dapcfg.Dap.AggSubnetMask.Length == 0) &&
                (FrmMain.PrjData.Dapcfg.Dap.Ttl == 1));
            TextBoxAggSubnetMask_TextChanged(this, null);
            LabelAggSubnetMask.Enabled = (!TextBoxAggSubnetMask.ReadOnly);

            ListBoxBo.Items.Clear();
            LabelBoHeader.Text = FormatHeader("IDX", "Subnet",
                "Subnet mask", "RPN range", "Subnet name", "Time offset");

            // The list is drawn, and the RPN map rebuilt and checked, only when the project has
            // rows.
            if (FrmMain.PrjData.BOAdm.NbrOfSubnets > 0)
            {
                this.DisplaySubnetData();
                this.CheckRpnRange(true);
            }

            // Layout index is Routed (2) or 0, plus Branch (1) or 0. TTL 3 with rows gives 3,
            // RoutedBranch; TTL 1, an empty mask and rows gives 1, Branch.
            MyForm.SetComboBoxListIndex(ComboBoxSystemConfig,
                    (boConfiguration ? Routed : Simple) +
                    ((FrmMain.PrjData.BOAdm.NbrOfSubnets > 0) ? Branch : Simple));
            // Called directly because SelectedIndexChanged fires only when the index actually
            // changes, and the panel state and baseline must be set in every case.
            ComboBoxSystemConfig_SelectedIndexChanged(this, null);

            CheckBoxDapcfgSubnets.Checked = FrmMain.PrjData.Settings.DagcfgForSubnets;
            CheckBoxDapcfgSubnets_CheckedChanged(this, null);

            ButtonAdd.Text = AddText;

            ToolStripStatusLabelStatus.Text = GetString("ready");
        }

        /// <summary>
        /// Redraws every row and rebuilds the tooltip list from bo in its current order, numbering
        /// rows from 1, so list, tooltips and rows share indexes.
        /// </summary>
        private void DisplaySubnetData()
        {
            Diag.TraceProgramFlow();

            ListBoxBo.Items.Clear();
            this.subnetToolTip.Clear();

            if (this.bo.NbrOfSubnets > 0)
            {
                for (int idx = 0; idx < this.bo.NbrOfSubnets; idx++)
                {
                    ListBoxBo.Items.Add(FormatItems(idx + 1, this.bo.SubnetIP[idx],
                            this.bo.SubnetMask[idx], this.bo.FirstRpn[idx],
                            this.bo.LastRpn[idx], this.bo.SubnetName[idx],
                            this.bo.TimeOffset[idx]));
                    this.subnetToolTip.Add(this.CreateToolTip(idx));
                }
            }
        }

        private void FrmSystemConfiguration_Activated(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            // An activation caused by a closing message box is skipped. Either way, both
            // suppression flags are cleared at the end, so each one suppresses only a single
            // activation.
            if (!FrmMain.IgnoreActivateEvent)
            {
                if (!this.ignoreChanges)
                {
                    this.UpdateStatusBar();

                    // On the first activation, or after an apply or an ignore, everything is
                    // reloaded; CurrentConfiguration then replaces the fresh BOAdm with a clone of
                    // the project data.
                    if (this.firstTime)
                    {
                        this.firstTime = false;
                        this.bo = new BOAdm();
                        this.CurrentConfiguration();
                    }

                    EnableOrDisableTopMenuButtons(FrmMain.PrjData.PbxType,
                            true, FrmMain.PrjData.IsPCLessMode());
                    EnableOrDisableSomeLeftMenuButtons(false, false);

                    ComboBoxSystemConfig.Focus();
                }
            }

            FrmMain.IgnoreActivateEvent = false;
            this.ignoreChanges = false;
        }

        private void FrmSystemConfiguration_FormClosing(object sender,
                FormClosingEventArgs e)
        {
            Diag.TraceProgramFlow();

            // System shutdown, Task Manager and application exit close without asking. Any other
            // close checks for changes: Yes applies them and cancels the close if the apply fails,
            // No closes and drops them, and Cancel keeps the form open.
            switch (e.CloseReason)
            {
                case CloseReason.WindowsShutDown:
                case CloseReason.TaskManagerClosing:
                case CloseReason.ApplicationExitCall:
                    break;
                default:
                    if (this.ConfigurationChanged())
                    {
                        FrmMain.IgnoreActivateEvent = true;

                        switch (MsgBox.Show(this, General.Format("{0}\n\n{1}",
                                FrmMain.GetString("configChanged"),
                                FrmMain.GetString("keepChanges")),
                                General.AppWarning, MessageBoxButtons.YesNoCancel,
                                MessageBoxIcon.Warning))
                        {
                            case DialogResult.Yes:
                                if (!this.ApplyChanges())
                                {
                                    e.Cancel = true;
                                }

                                break;
                            case DialogResult.No:
                                break;
                            case DialogResult.Cancel:
                                e.Cancel = true;
                                break;
                        }
                    }
                    break;
            }
        }

        private void FrmSystemConfiguration_Load(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            LabelHeader.Text = "System Configuration";
            LabelHeader.Visible = true;
            LabelName.Visible = true;
            ButtonApply.Visible = true;
            ButtonCancel.Visible = true;
            ButtonDefault.Visible = true;
            ButtonMore.Visible = false;

            // Starts with every RPN free until a configuration is loaded.
            for (int idx = 0; idx <= this.rpnInUse.GetUpperBound(0); idx++)
            {
                this.rpnInUse[idx] = int.MinValue;
            }

            // The item order must match the Simple, Branch, Routed and RoutedBranch constants.
            ComboBoxSystemConfig.Items.Add("Simple configuration");
            ComboBoxSystemConfig.Items.Add("Main site with Branch Office(s)");
            ComboBoxSystemConfig.Items.Add("Routed Headquarter");
            ComboBoxSystemConfig.Items.Add("Routed Headquarter with Branch Office(s)");

            MyForm.SetComboBoxListIndex(ComboBoxSystemConfig, Simple);

            // 26 hour entries from -12 to +13, with "+" on zero and positive values; "+0" lands at
            // index 12.
            for (int idx = -12; idx <= 13; idx++)
            {
                ComboBoxTzHr.Items.Add(((idx >= 0) ? "+" : string.Empty) +
                        idx.ToString(CultureInfo.InvariantCulture));
            }

            MyForm.SetComboBoxListIndex(ComboBoxTzHr, TzHrDefaultIndex);

            // Only 00, 30 and 45 are offered, and ButtonEdit_Click maps quarter-hour remainders 2
            // and 3 onto indexes 1 and 2.
            ComboBoxTzMin.Items.Add("00");
            ComboBoxTzMin.Items.Add("30");
            ComboBoxTzMin.Items.Add("45");
            MyForm.SetComboBoxListIndex(ComboBoxTzMin, 0);

            this.CustomizeForm(this.Controls);
            this.EnableOrDisableLeftMenuButtons(FormIDs.SystemConfiguration);
        }

        private void LabelDapcfgSubnets_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            CheckBoxDapcfgSubnets.Checked = !CheckBoxDapcfgSubnets.Checked;
        }

        /// <summary>
        /// A double-click on a row does the same as Edit and loads it for update.
        /// </summary>
        private void ListBoxBo_DoubleClick(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            ButtonEdit_Click(sender, e);
        }

        /// <summary>
        /// Picks the row under the pointer as Y / ItemHeight + TopIndex and shows its tooltip. With
        /// ItemHeight 14, Y 30 and TopIndex 5, that is 2 + 5 = 7, the eighth row. Positions past
        /// the last row hide the tooltip. Any exception is passed to Diag.Except instead of
        /// propagating.
        /// </summary>
        private void ListBoxBo_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                int sel = -1;
                ListBox lb = (ListBox)sender;

                if (this.subnetToolTip != null)
                {
                    if (lb.ItemHeight != 0)
                    {
                        sel = (e.Y / lb.ItemHeight);
                        sel += lb.TopIndex;
                    }

                    if ((sel >= 0) && (sel < this.subnetToolTip.Count))
                    {
                        ToolTipSubnet.SetToolTip(lb, this.subnetToolTip[sel]);
                    }
                    else
                    {
                        ToolTipSubnet.Hide(lb);
                    }
                }
            }
            catch (Exception ex)
            {
                Diag.Except(ex);
            }
        }

        /// <summary>
        /// The rectangle runs 4 pixels past both sides of the panel, so its side edges fall outside
        /// the panel and only the lines at y 0 and y 27 appear above and below the title row. The
        /// pen is disposed after drawing.
        /// </summary>
        private void PanelMore_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = new Pen(LineColor, 1);

            e.Graphics.DrawRectangle(pen, -4, 0, PanelMore.Width + 8, 27);
            pen.Dispose();
        }

        private void TextBoxAggSubnetMask_TextChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            this.aggSubnetMask = TextBoxAggSubnetMask.Text;
        }

        /// <summary>
        /// Wired only to TextBoxTtl; the base class's NumericTextBox handles the key.
        /// </summary>
        private void TextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            Diag.TraceProgramFlow();
            NumericTextBox(sender, e);
        }

        private void TextBoxRpnRange1_Leave(object sender, EventArgs e)
        {
            // Keeps focus in the box until it holds a valid RPN from 0 to 1022, unless focus is
            // moving to a control named ButtonExit.
            if (!this.ActiveControl.Name.Equals(
                    "ButtonExit", StringComparison.InvariantCultureIgnoreCase) &&
                    (!RpnAdm.ValidRpnNumber(TextBoxRpnRange1.Text,
                        0,
                        1022,
                        true)))
            {
                TextBoxRpnRange1.Focus();
            }
        }

        private void TextBoxRpnRange2_Leave(object sender, EventArgs e)
        {
            if (!this.ActiveControl.Name.Equals(
                    "ButtonExit", StringComparison.InvariantCultureIgnoreCase) &&
                    (!RpnAdm.ValidRpnNumber(TextBoxRpnRange2.Text,
                    0,
                    1022,
                    true)))
            {
                TextBoxRpnRange2.Focus();
            }
        }

        private void TextBoxTtl_TextChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            // An empty box stores int.MinValue. A TTL of exactly 1 makes the aggregated mask box
            // read-only and empties it, which in turn resets aggSubnetMask through its TextChanged
            // handler.
            if (TextBoxTtl.Text.Length == 0)
            {
                this.ttl = int.MinValue;
            }
            else
            {
                this.ttl = int.Parse(TextBoxTtl.Text, CultureInfo.InvariantCulture);
            }

            TextBoxAggSubnetMask.ReadOnly = (this.ttl == 1);

            if (TextBoxAggSubnetMask.ReadOnly)
            {
                TextBoxAggSubnetMask.Text = string.Empty;
            }
        }

        /// <summary>
        /// Returns false without a message when either bound is int.MinValue. Both bounds must be
        /// at most 767 and branchOffice must be true. A reversed range is swapped only in the text
        /// boxes; the local values keep their order.
        /// </summary>
        private bool ValidRpnRange(bool branchOffice, int index, int firstRpn, int lastRpn)
        {
            bool ret = true;

            Diag.TraceProgramFlow();

            if (firstRpn != int.MinValue)
            {
                if (lastRpn != int.MinValue)
                {
                    if ((branchOffice) && (firstRpn <= HighestRpnNbrInBranch) &&
                            (lastRpn <= HighestRpnNbrInBranch))
                    {
                        if (firstRpn > lastRpn)
                        {
                            TextBoxRpnRange1.Text = lastRpn.ToString("X3",
                                    CultureInfo.InvariantCulture);
                            TextBoxRpnRange2.Text = firstRpn.ToString("X3",
                                    CultureInfo.InvariantCulture);
                        }

                        // The width check uses the absolute difference, so a reversed range passes
                        // it too. 100 to 1FF gives 255 and passes; 100 to 200 gives 256 and fails.
                        if (Math.Abs(lastRpn - firstRpn) <= MaxNbrOfDapsInSubnet)
                        {
                            // Any RPN in the range owned by another row stops the check and names
                            // that owner with a one-based row number. RPNs already owned by index
                            // itself, as in update mode or when the same IP is re-added, do not
                            // count.
                            for (int idx = 0;
                                    idx <= this.rpnInUse.GetUpperBound(0); idx++)
                            {
                                if ((idx >= firstRpn) && (idx <= lastRpn))
                                {
                                    if (this.rpnInUse[idx] != int.MinValue)
                                    {
                                        if (this.rpnInUse[idx] != index)
                                        {
                                            ret = false;
                                            FrmMain.IgnoreActivateEvent = true;
                                            MsgBox.Show(this,
                                            General.Format(
                                            "RPN range has an overlap with the RPN range of subnet {0}!",
                                            this.rpnInUse[idx] + 1), General.AppWarning,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            break;
                                        }
                                    }
                                }
                            }

                            // On success the range is marked as owned by index. RPNs the row owned
                            // before stay marked until the next CheckRpnRange rebuild.
                            if (ret)
                            {
                                for (int idx = 0;
                                        idx <= this.rpnInUse.GetUpperBound(0); idx++)
                                {
                                    if ((idx >= firstRpn) && (idx <= lastRpn))
                                    {
                                        this.rpnInUse[idx] = index;
                                    }
                                }
                            }
                        }
                        else
                        {
                            ret = false;
                            FrmMain.IgnoreActivateEvent = true;
                            MsgBox.Show(this,
                            General.Format(
                            "Max number of DAPs in a subnet is {0}!", MaxNbrOfDapsInSubnet),
                            General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        ret = false;
                        FrmMain.IgnoreActivateEvent = true;
                        MsgBox.Show(this,
                        General.Format(
                        "Highest RPN number allowed in a subnet is {0:X3}!", HighestRpnNbrInBranch),
                        General.AppWarning,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which holds both tooltips, before the
            // base class disposes the form.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows® Form Designer generated code

        /// <summary>
        /// Creates the controls and wires their handlers. ListBoxBo uses Courier New with
        /// ItemHeight 14, which the fixed-width row text and the MouseMove row arithmetic depend
        /// on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PictureBoxBo = new System.Windows.Forms.PictureBox();
            this.ComboBoxSystemConfig = new System.Windows.Forms.ComboBox();
            this.LabelSystemConfig = new System.Windows.Forms.Label();
            this.ToolTipSystemConfiguration = new System.Windows.Forms.ToolTip(this.components);
            this.ButtonClear = new System.Windows.Forms.Button();
            this.TextBoxSubnet = new System.Windows.Forms.TextBox();
            this.TextBoxSubnetMask = new System.Windows.Forms.TextBox();
            this.TextBoxRpnRange2 = new System.Windows.Forms.TextBox();
            this.ButtonAdd = new System.Windows.Forms.Button();
            this.ButtonEdit = new System.Windows.Forms.Button();
            this.TextBoxAggSubnetMask = new System.Windows.Forms.TextBox();
            this.TextBoxTtl = new System.Windows.Forms.TextBox();
            this.TextBoxRpnRange1 = new System.Windows.Forms.TextBox();
            this.TextBoxSubnetName = new System.Windows.Forms.TextBox();
            this.ComboBoxTzHr = new System.Windows.Forms.ComboBox();
            this.ComboBoxTzMin = new System.Windows.Forms.ComboBox();
            this.ListBoxBo = new System.Windows.Forms.ListBox();
            this.ButtonDelete = new System.Windows.Forms.Button();
            this.PanelMore = new System.Windows.Forms.Panel();
            this.LabelDapcfgSubnets = new System.Windows.Forms.Label();
            this.CheckBoxDapcfgSubnets = new System.Windows.Forms.CheckBox();
            this.LabelNote2Text = new System.Windows.Forms.Label();
            this.LabelNote2 = new System.Windows.Forms.Label();
            this.LabelSub = new System.Windows.Forms.Label();
            this.LabelBoHeader = new System.Windows.Forms.Label();
            this.LabelNote1Text = new System.Windows.Forms.Label();
            this.LabelAggSubnetMask = new System.Windows.Forms.Label();
            this.LabelTtl = new System.Windows.Forms.Label();
            this.LabelNote1 = new System.Windows.Forms.Label();
            this.LabelAdvanced = new System.Windows.Forms.Label();
            this.LabelFirstRpn = new System.Windows.Forms.Label();
            this.LabelSubnetMask = new System.Windows.Forms.Label();
            this.LabelSubnetName = new System.Windows.Forms.Label();
            this.LabelTimeZone = new System.Windows.Forms.Label();
            this.LabelDash = new System.Windows.Forms.Label();
            this.ToolTipSubnet = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxBo)).BeginInit();
            this.PanelMore.SuspendLayout();
            this.SuspendLayout();
            // 
            // PictureBoxBo
            // 
            this.PictureBoxBo.Location = new System.Drawing.Point(3, 62);
            this.PictureBoxBo.Name = "PictureBoxBo";
            this.PictureBoxBo.Size = new System.Drawing.Size(775, 325);
            this.PictureBoxBo.TabIndex = 47;
            this.PictureBoxBo.TabStop = false;
            // 
            // ComboBoxSystemConfig
            // 
            this.ComboBoxSystemConfig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxSystemConfig.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxSystemConfig.Location = new System.Drawing.Point(276, 97);
            this.ComboBoxSystemConfig.Name = "ComboBoxSystemConfig";
            this.ComboBoxSystemConfig.Size = new System.Drawing.Size(249, 21);
            this.ComboBoxSystemConfig.TabIndex = 30;
            this.ToolTipSystemConfiguration.SetToolTip(this.ComboBoxSystemConfig, "Select or change the system configuration type");
            this.ComboBoxSystemConfig.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSystemConfig_SelectedIndexChanged);
            // 
            // LabelSystemConfig
            // 
            this.LabelSystemConfig.AutoSize = true;
            this.LabelSystemConfig.Location = new System.Drawing.Point(115, 100);
            this.LabelSystemConfig.Name = "LabelSystemConfig";
            this.LabelSystemConfig.Size = new System.Drawing.Size(111, 13);
            this.LabelSystemConfig.TabIndex = 67;
            this.LabelSystemConfig.Text = "System configuration :";
            // 
            // ButtonClear
            // 
            this.ButtonClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonClear.Location = new System.Drawing.Point(689, 357);
            this.ButtonClear.Name = "ButtonClear";
            this.ButtonClear.Size = new System.Drawing.Size(73, 25);
            this.ButtonClear.TabIndex = 45;
            this.ButtonClear.Text = "Clear";
            this.ToolTipSystemConfiguration.SetToolTip(this.ButtonClear, "Clear all input fields");
            this.ButtonClear.UseVisualStyleBackColor = true;
            this.ButtonClear.Click += new System.EventHandler(this.ButtonClear_Click);
            // 
            // TextBoxSubnet
            // 
            this.TextBoxSubnet.Location = new System.Drawing.Point(10, 325);
            this.TextBoxSubnet.MaxLength = 15;
            this.TextBoxSubnet.Name = "TextBoxSubnet";
            this.TextBoxSubnet.Size = new System.Drawing.Size(96, 20);
            this.TextBoxSubnet.TabIndex = 34;
            this.TextBoxSubnet.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipSystemConfiguration.SetToolTip(this.TextBoxSubnet, "Enter or modify the subnet");
            // 
            // TextBoxSubnetMask
            // 
            this.TextBoxSubnetMask.Location = new System.Drawing.Point(112, 325);
            this.TextBoxSubnetMask.MaxLength = 15;
            this.TextBoxSubnetMask.Name = "TextBoxSubnetMask";
            this.TextBoxSubnetMask.Size = new System.Drawing.Size(96, 20);
            this.TextBoxSubnetMask.TabIndex = 35;
            this.TextBoxSubnetMask.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipSystemConfiguration.SetToolTip(this.TextBoxSubnetMask, "Enter or modify the subnetmask");
            // 
            // TextBoxRpnRange2
            // 
            this.TextBoxRpnRange2.Location = new System.Drawing.Point(284, 325);
            this.TextBoxRpnRange2.MaxLength = 3;
            this.TextBoxRpnRange2.Name = "TextBoxRpnRange2";
            this.TextBoxRpnRange2.Size = new System.Drawing.Size(44, 20);
            this.TextBoxRpnRange2.TabIndex = 37;
            this.TextBoxRpnRange2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipSystemConfiguration.SetToolTip(this.TextBoxRpnRange2, "Enter or modify the last RPN in the range in hex");
            this.TextBoxRpnRange2.Leave += new System.EventHandler(this.TextBoxRpnRange2_Leave);
            // 
            // ButtonAdd
            // 
            this.ButtonAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonAdd.Location = new System.Drawing.Point(449, 357);
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.Size = new System.Drawing.Size(73, 25);
            this.ButtonAdd.TabIndex = 42;
            this.ButtonAdd.Text = "Add";
            this.ToolTipSystemConfiguration.SetToolTip(this.ButtonAdd, "Add or update the subnet parameters to the overview");
            this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            // 
            // ButtonEdit
            // 
            this.ButtonEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonEdit.Location = new System.Drawing.Point(529, 357);
            this.ButtonEdit.Name = "ButtonEdit";
            this.ButtonEdit.Size = new System.Drawing.Size(73, 25);
            this.ButtonEdit.TabIndex = 43;
            this.ButtonEdit.Text = "Edit";
            this.ToolTipSystemConfiguration.SetToolTip(this.ButtonEdit, "Edit the selected subnet parameters");
            this.ButtonEdit.Click += new System.EventHandler(this.ButtonEdit_Click);
            // 
            // TextBoxAggSubnetMask
            // 
            this.TextBoxAggSubnetMask.Enabled = false;
            this.TextBoxAggSubnetMask.Location = new System.Drawing.Point(370, 36);
            this.TextBoxAggSubnetMask.MaxLength = 15;
            this.TextBoxAggSubnetMask.Name = "TextBoxAggSubnetMask";
            this.TextBoxAggSubnetMask.Size = new System.Drawing.Size(113, 20);
            this.TextBoxAggSubnetMask.TabIndex = 32;
            this.TextBoxAggSubnetMask.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipSystemConfiguration.SetToolTip(this.TextBoxAggSubnetMask, "Enter or modify the aggregated subnet mask (TTL must be > 1 to enable this textbo" +
                    "x)");
            this.TextBoxAggSubnetMask.TextChanged += new System.EventHandler(this.TextBoxAggSubnetMask_TextChanged);
            // 
            // TextBoxTtl
            // 
            this.TextBoxTtl.Location = new System.Drawing.Point(142, 36);
            this.TextBoxTtl.MaxLength = 2;
            this.TextBoxTtl.Name = "TextBoxTtl";
            this.TextBoxTtl.Size = new System.Drawing.Size(33, 20);
            this.TextBoxTtl.TabIndex = 31;
            this.TextBoxTtl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipSystemConfiguration.SetToolTip(this.TextBoxTtl, "Enter or modify the TTL value");
            this.TextBoxTtl.TextChanged += new System.EventHandler(this.TextBoxTtl_TextChanged);
            this.TextBoxTtl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
            // 
            // TextBoxRpnRange1
            // 
            this.TextBoxRpnRange1.Location = new System.Drawing.Point(214, 325);
            this.TextBoxRpnRange1.MaxLength = 3;
            this.TextBoxRpnRange1.Name = "TextBoxRpnRange1";
            this.TextBoxRpnRange1.Size = new System.Drawing.Size(44, 20);
            this.TextBoxRpnRange1.TabIndex = 36;
            this.TextBoxRpnRange1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipSystemConfiguration.SetToolTip(this.TextBoxRpnRange1, "Enter or modify the first RPN in the range in hex");
            this.TextBoxRpnRange1.Leave += new System.EventHandler(this.TextBoxRpnRange1_Leave);
            // 
            // TextBoxSubnetName
            // 
            this.TextBoxSubnetName.Location = new System.Drawing.Point(334, 325);
            this.TextBoxSubnetName.MaxLength = 50;
            this.TextBoxSubnetName.Name = "TextBoxSubnetName";
            this.TextBoxSubnetName.Size = new System.Drawing.Size(320, 20);
            this.TextBoxSubnetName.TabIndex = 38;
            this.ToolTipSystemConfiguration.SetToolTip(this.TextBoxSubnetName, "Enter or modify the subnet name");
            // 
            // ComboBoxTzHr
            // 
            this.ComboBoxTzHr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxTzHr.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxTzHr.FormattingEnabled = true;
            this.ComboBoxTzHr.Location = new System.Drawing.Point(660, 325);
            this.ComboBoxTzHr.Name = "ComboBoxTzHr";
            this.ComboBoxTzHr.Size = new System.Drawing.Size(48, 21);
            this.ComboBoxTzHr.TabIndex = 39;
            this.ToolTipSystemConfiguration.SetToolTip(this.ComboBoxTzHr, "Select time offset hours");
            // 
            // ComboBoxTzMin
            // 
            this.ComboBoxTzMin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxTzMin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxTzMin.FormattingEnabled = true;
            this.ComboBoxTzMin.Location = new System.Drawing.Point(714, 325);
            this.ComboBoxTzMin.Name = "ComboBoxTzMin";
            this.ComboBoxTzMin.Size = new System.Drawing.Size(48, 21);
            this.ComboBoxTzMin.TabIndex = 40;
            this.ToolTipSystemConfiguration.SetToolTip(this.ComboBoxTzMin, "Select time offset minutes");
            // 
            // ListBoxBo
            // 
            this.ListBoxBo.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ListBoxBo.ItemHeight = 14;
            this.ListBoxBo.Location = new System.Drawing.Point(10, 144);
            this.ListBoxBo.Name = "ListBoxBo";
            this.ListBoxBo.Size = new System.Drawing.Size(752, 158);
            this.ListBoxBo.TabIndex = 33;
            this.ListBoxBo.DoubleClick += new System.EventHandler(this.ListBoxBo_DoubleClick);
            this.ListBoxBo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListBoxBo_MouseMove);
            // 
            // ButtonDelete
            // 
            this.ButtonDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonDelete.Location = new System.Drawing.Point(609, 357);
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.Size = new System.Drawing.Size(73, 25);
            this.ButtonDelete.TabIndex = 44;
            this.ButtonDelete.Text = "Delete";
            this.ButtonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
            // 
            // PanelMore
            // 
            this.PanelMore.Controls.Add(this.PictureBoxBo);
            this.PanelMore.Controls.Add(this.ButtonDelete);
            this.PanelMore.Controls.Add(this.LabelDapcfgSubnets);
            this.PanelMore.Controls.Add(this.CheckBoxDapcfgSubnets);
            this.PanelMore.Controls.Add(this.LabelNote2Text);
            this.PanelMore.Controls.Add(this.LabelNote2);
            this.PanelMore.Controls.Add(this.ButtonClear);
            this.PanelMore.Controls.Add(this.LabelSub);
            this.PanelMore.Controls.Add(this.LabelBoHeader);
            this.PanelMore.Controls.Add(this.LabelNote1Text);
            this.PanelMore.Controls.Add(this.TextBoxSubnet);
            this.PanelMore.Controls.Add(this.TextBoxSubnetMask);
            this.PanelMore.Controls.Add(this.TextBoxRpnRange2);
            this.PanelMore.Controls.Add(this.ButtonAdd);
            this.PanelMore.Controls.Add(this.ButtonEdit);
            this.PanelMore.Controls.Add(this.TextBoxAggSubnetMask);
            this.PanelMore.Controls.Add(this.LabelAggSubnetMask);
            this.PanelMore.Controls.Add(this.LabelTtl);
            this.PanelMore.Controls.Add(this.TextBoxTtl);
            this.PanelMore.Controls.Add(this.LabelNote1);
            this.PanelMore.Controls.Add(this.LabelAdvanced);
            this.PanelMore.Controls.Add(this.LabelFirstRpn);
            this.PanelMore.Controls.Add(this.LabelSubnetMask);
            this.PanelMore.Controls.Add(this.TextBoxRpnRange1);
            this.PanelMore.Controls.Add(this.TextBoxSubnetName);
            this.PanelMore.Controls.Add(this.ComboBoxTzHr);
            this.PanelMore.Controls.Add(this.LabelSubnetName);
            this.PanelMore.Controls.Add(this.ComboBoxTzMin);
            this.PanelMore.Controls.Add(this.LabelTimeZone);
            this.PanelMore.Controls.Add(this.ListBoxBo);
            this.PanelMore.Controls.Add(this.LabelDash);
            this.PanelMore.Location = new System.Drawing.Point(104, 140);
            this.PanelMore.Name = "PanelMore";
            this.PanelMore.Size = new System.Drawing.Size(781, 390);
            this.PanelMore.TabIndex = 72;
            this.PanelMore.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelMore_Paint);
            // 
            // LabelDapcfgSubnets
            // 
            this.LabelDapcfgSubnets.AutoSize = true;
            this.LabelDapcfgSubnets.Location = new System.Drawing.Point(28, 362);
            this.LabelDapcfgSubnets.Name = "LabelDapcfgSubnets";
            this.LabelDapcfgSubnets.Size = new System.Drawing.Size(165, 13);
            this.LabelDapcfgSubnets.TabIndex = 100;
            this.LabelDapcfgSubnets.Text = "Create dapcfg.txt file for subnet(s)";
            this.LabelDapcfgSubnets.Click += new System.EventHandler(this.LabelDapcfgSubnets_Click);
            // 
            // CheckBoxDapcfgSubnets
            // 
            this.CheckBoxDapcfgSubnets.AutoSize = true;
            this.CheckBoxDapcfgSubnets.Location = new System.Drawing.Point(10, 362);
            this.CheckBoxDapcfgSubnets.Name = "CheckBoxDapcfgSubnets";
            this.CheckBoxDapcfgSubnets.Size = new System.Drawing.Size(15, 14);
            this.CheckBoxDapcfgSubnets.TabIndex = 41;
            this.CheckBoxDapcfgSubnets.UseVisualStyleBackColor = true;
            this.CheckBoxDapcfgSubnets.CheckedChanged += new System.EventHandler(this.CheckBoxDapcfgSubnets_CheckedChanged);
            this.CheckBoxDapcfgSubnets.Enter += new System.EventHandler(this.CheckBoxDapcfgSubnets_Enter);
            this.CheckBoxDapcfgSubnets.Leave += new System.EventHandler(this.CheckBoxDapcfgSubnets_Leave);
            // 
            // LabelNote2Text
            // 
            this.LabelNote2Text.AutoSize = true;
            this.LabelNote2Text.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.LabelNote2Text.Location = new System.Drawing.Point(66, 104);
            this.LabelNote2Text.Name = "LabelNote2Text";
            this.LabelNote2Text.Size = new System.Drawing.Size(273, 13);
            this.LabelNote2Text.TabIndex = 98;
            this.LabelNote2Text.Text = "Time offset is the offset with regard to the Main Site time.";
            // 
            // LabelNote2
            // 
            this.LabelNote2.AutoSize = true;
            this.LabelNote2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(213)))), ((int)(((byte)(222)))));
            this.LabelNote2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.LabelNote2.Location = new System.Drawing.Point(11, 104);
            this.LabelNote2.Name = "LabelNote2";
            this.LabelNote2.Size = new System.Drawing.Size(49, 13);
            this.LabelNote2.TabIndex = 97;
            this.LabelNote2.Text = "NOTE 2:";
            // 
            // LabelSub
            // 
            this.LabelSub.AutoSize = true;
            this.LabelSub.Location = new System.Drawing.Point(9, 308);
            this.LabelSub.Name = "LabelSub";
            this.LabelSub.Size = new System.Drawing.Size(47, 13);
            this.LabelSub.TabIndex = 91;
            this.LabelSub.Text = "Subnet :";
            // 
            // LabelBoHeader
            // 
            this.LabelBoHeader.AutoSize = true;
            this.LabelBoHeader.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelBoHeader.Location = new System.Drawing.Point(11, 126);
            this.LabelBoHeader.Name = "LabelBoHeader";
            this.LabelBoHeader.Size = new System.Drawing.Size(98, 14);
            this.LabelBoHeader.TabIndex = 87;
            this.LabelBoHeader.Text = "LabelBoHeader";
            this.LabelBoHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelNote1Text
            // 
            this.LabelNote1Text.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.LabelNote1Text.Location = new System.Drawing.Point(66, 68);
            this.LabelNote1Text.Name = "LabelNote1Text";
            this.LabelNote1Text.Size = new System.Drawing.Size(700, 26);
            this.LabelNote1Text.TabIndex = 86;
            this.LabelNote1Text.Text = "Ensure that all subnets, including the main site, are entered into the list below" +
                ". DAPs in subnets not included in this list will fail to complete the boot proce" +
                "ss.";
            // 
            // LabelAggSubnetMask
            // 
            this.LabelAggSubnetMask.AutoSize = true;
            this.LabelAggSubnetMask.Enabled = false;
            this.LabelAggSubnetMask.Location = new System.Drawing.Point(189, 39);
            this.LabelAggSubnetMask.Name = "LabelAggSubnetMask";
            this.LabelAggSubnetMask.Size = new System.Drawing.Size(178, 13);
            this.LabelAggSubnetMask.TabIndex = 75;
            this.LabelAggSubnetMask.Text = "Aggregated subnet mask (TTL > 1) :";
            // 
            // LabelTtl
            // 
            this.LabelTtl.AutoSize = true;
            this.LabelTtl.Location = new System.Drawing.Point(11, 39);
            this.LabelTtl.Name = "LabelTtl";
            this.LabelTtl.Size = new System.Drawing.Size(125, 13);
            this.LabelTtl.TabIndex = 74;
            this.LabelTtl.Text = "Time to live (TTL) value :";
            // 
            // LabelNote1
            // 
            this.LabelNote1.AutoSize = true;
            this.LabelNote1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(213)))), ((int)(((byte)(222)))));
            this.LabelNote1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.LabelNote1.Location = new System.Drawing.Point(11, 68);
            this.LabelNote1.Name = "LabelNote1";
            this.LabelNote1.Size = new System.Drawing.Size(49, 13);
            this.LabelNote1.TabIndex = 85;
            this.LabelNote1.Text = "NOTE 1:";
            // 
            // LabelAdvanced
            // 
            this.LabelAdvanced.AutoSize = true;
            this.LabelAdvanced.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAdvanced.Location = new System.Drawing.Point(4, 6);
            this.LabelAdvanced.Name = "LabelAdvanced";
            this.LabelAdvanced.Size = new System.Drawing.Size(175, 16);
            this.LabelAdvanced.TabIndex = 92;
            this.LabelAdvanced.Text = "Advanced System Settings :";
            // 
            // LabelFirstRpn
            // 
            this.LabelFirstRpn.AutoSize = true;
            this.LabelFirstRpn.Location = new System.Drawing.Point(213, 308);
            this.LabelFirstRpn.Name = "LabelFirstRpn";
            this.LabelFirstRpn.Size = new System.Drawing.Size(66, 13);
            this.LabelFirstRpn.TabIndex = 89;
            this.LabelFirstRpn.Text = "RPN range :";
            // 
            // LabelSubnetMask
            // 
            this.LabelSubnetMask.AutoSize = true;
            this.LabelSubnetMask.Location = new System.Drawing.Point(111, 308);
            this.LabelSubnetMask.Name = "LabelSubnetMask";
            this.LabelSubnetMask.Size = new System.Drawing.Size(75, 13);
            this.LabelSubnetMask.TabIndex = 90;
            this.LabelSubnetMask.Text = "Subnet mask :";
            // 
            // LabelSubnetName
            // 
            this.LabelSubnetName.AutoSize = true;
            this.LabelSubnetName.Location = new System.Drawing.Point(333, 308);
            this.LabelSubnetName.Name = "LabelSubnetName";
            this.LabelSubnetName.Size = new System.Drawing.Size(76, 13);
            this.LabelSubnetName.TabIndex = 88;
            this.LabelSubnetName.Text = "Subnet name :";
            // 
            // LabelTimeZone
            // 
            this.LabelTimeZone.AutoSize = true;
            this.LabelTimeZone.Location = new System.Drawing.Point(659, 308);
            this.LabelTimeZone.Name = "LabelTimeZone";
            this.LabelTimeZone.Size = new System.Drawing.Size(65, 13);
            this.LabelTimeZone.TabIndex = 95;
            this.LabelTimeZone.Text = "Time offset :";
            // 
            // LabelDash
            // 
            this.LabelDash.AutoSize = true;
            this.LabelDash.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelDash.Location = new System.Drawing.Point(265, 326);
            this.LabelDash.Name = "LabelDash";
            this.LabelDash.Size = new System.Drawing.Size(13, 16);
            this.LabelDash.TabIndex = 96;
            this.LabelDash.Text = "-";
            this.LabelDash.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FrmSystemConfiguration
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(896, 606);
            this.Controls.Add(this.PanelMore);
            this.Controls.Add(this.ComboBoxSystemConfig);
            this.Controls.Add(this.LabelSystemConfig);
            this.Name = "FrmSystemConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "IP-DECT Configurator";
            this.Load += new System.EventHandler(this.FrmSystemConfiguration_Load);
            this.Activated += new System.EventHandler(this.FrmSystemConfiguration_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSystemConfiguration_FormClosing);
            this.Controls.SetChildIndex(this.LabelSystemConfig, 0);
            this.Controls.SetChildIndex(this.ComboBoxSystemConfig, 0);
            this.Controls.SetChildIndex(this.PanelMore, 0);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxBo)).EndInit();
            this.PanelMore.ResumeLayout(false);
            this.PanelMore.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>Forms designer variables</summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds every control except the layout combo and its label; it is shown for every layout
        /// except Simple.
        /// </summary>
        internal System.Windows.Forms.Panel PanelMore;
        private System.Windows.Forms.Button ButtonAdd;
        private System.Windows.Forms.Button ButtonClear;
        private System.Windows.Forms.Button ButtonDelete;
        private System.Windows.Forms.Button ButtonEdit;
        private System.Windows.Forms.ComboBox ComboBoxSystemConfig;
        private System.Windows.Forms.ComboBox ComboBoxTzHr;
        private System.Windows.Forms.ComboBox ComboBoxTzMin;
        private System.Windows.Forms.Label LabelAdvanced;
        private System.Windows.Forms.Label LabelAggSubnetMask;
        private System.Windows.Forms.Label LabelBoHeader;
        private System.Windows.Forms.Label LabelDash;
        private System.Windows.Forms.Label LabelFirstRpn;
        private System.Windows.Forms.Label LabelNote1;
        private System.Windows.Forms.Label LabelNote1Text;
        private System.Windows.Forms.Label LabelSub;
        private System.Windows.Forms.Label LabelSubnetMask;
        private System.Windows.Forms.Label LabelSubnetName;
        private System.Windows.Forms.Label LabelSystemConfig;
        private System.Windows.Forms.Label LabelTimeZone;
        private System.Windows.Forms.Label LabelTtl;
        /// <summary>
        /// Rows here share their index with the lists in bo and with subnetToolTip.
        /// </summary>
        private System.Windows.Forms.ListBox ListBoxBo;
        private System.Windows.Forms.PictureBox PictureBoxBo;
        private System.Windows.Forms.ToolTip ToolTipSystemConfiguration;
        private System.Windows.Forms.TextBox TextBoxAggSubnetMask;
        private System.Windows.Forms.TextBox TextBoxRpnRange1;
        private System.Windows.Forms.TextBox TextBoxRpnRange2;
        private System.Windows.Forms.TextBox TextBoxSubnet;
        private System.Windows.Forms.TextBox TextBoxSubnetMask;
        private System.Windows.Forms.TextBox TextBoxSubnetName;
        private System.Windows.Forms.TextBox TextBoxTtl;
        private System.Windows.Forms.Label LabelNote2;
        private System.Windows.Forms.Label LabelNote2Text;
        /// <summary>
        /// Shows the per-row text from subnetToolTip as the pointer moves over ListBoxBo.
        /// </summary>
        private System.Windows.Forms.ToolTip ToolTipSubnet;
        private System.Windows.Forms.Label LabelDapcfgSubnets;
        private System.Windows.Forms.CheckBox CheckBoxDapcfgSubnets;
        #endregion
    }
}
