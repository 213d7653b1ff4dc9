using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using IPDect.CommonLibrary;
using IPDect.DataLibrary;

namespace DapConfigurator
{
    /// <summary>
    /// The network settings page of a PC-less system: the DHCP values this PC serves to the DAPs
    /// (address pool, subnet mask, default gateway, TFTP server). The rest of a PC-less network
    /// (remote boot, exclusive range, local DHCP and TFTP servers) is mandatory and set on Apply.
    /// </summary>
    public class FrmNwkPCLessSettings : FrmMain
    {
        private StringBuilder changes = new StringBuilder();
        private bool firstTime = true;
        private bool ignoreChanges;
        private Label LabelIpPool;
        private Label LabelSubnetMask;
        private Label LabelDefGateway;
        private Label LabelTftpIp;
        private Label LabelInfo;
        private TextBox TextBoxIpPool;
        private TextBox TextBoxSubnetMask;
        private TextBox TextBoxDefGateway;
        private TextBox TextBoxTftpIp;

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public FrmNwkPCLessSettings()
        {
            InitializeComponent();
            Tag = FormIDs.NetworkPCLessSettings;
        }

        /// <summary>
        /// Copies the page's values into the project when they are valid.
        /// </summary>
        /// <returns>True if the changes were applied.</returns>
        public bool ApplyChanges()
        {
            Diag.TraceProgramFlow();

            if (!CheckAllDataIsPresent())
            {
                return false;
            }

            firstTime = true;
            PrjData.Dhcp.IPAddressPool = TextBoxIpPool.Text;
            PrjData.Dhcp.SubnetMask = TextBoxSubnetMask.Text;
            PrjData.Dhcp.DefaultGateway = TextBoxDefGateway.Text;
            PrjData.Dhcp.TftpServerIPAddress = TextBoxTftpIp.Text;
            PrjData.SetMandatoryPCLessSettings();
            RebootDap = true;

            return true;
        }

        /// <summary>
        /// Checks whether the page holds values that differ from the project.
        /// </summary>
        /// <returns>True if something changed.</returns>
        public bool ConfigurationChanged()
        {
            bool changed = false;

            Diag.TraceProgramFlow();

            if (!ignoreChanges)
            {
                changes = new StringBuilder("ConfigurationChanged: ");
                changes.AppendLine(LabelHeader.Text);
                changed |= Changed("IP address pool", TextBoxIpPool.Text, PrjData.Dhcp.IPAddressPool);
                changed |= Changed("Subnet mask    ", TextBoxSubnetMask.Text, PrjData.Dhcp.SubnetMask);
                changed |= Changed("Default gateway", TextBoxDefGateway.Text, PrjData.Dhcp.DefaultGateway);
                changed |= Changed("TFTP IP address", TextBoxTftpIp.Text, PrjData.Dhcp.TftpServerIPAddress);
            }

            firstTime = !changed;

            return changed;
        }

        /// <summary>
        /// Gets the changes found by the last ConfigurationChanged.
        /// </summary>
        /// <returns>The changes as text.</returns>
        public string GetChanges()
        {
            return changes.ToString();
        }

        /// <summary>
        /// Sets whether changes are ignored; the next activation reloads the page.
        /// </summary>
        /// <param name="ignore">True to ignore changes.</param>
        public void IgnoreChanges(bool ignore)
        {
            ignoreChanges = ignore;
            firstTime = true;
        }

        /// <summary>
        /// Reloads the page from the project.
        /// </summary>
        public void RestoreConfiguration()
        {
            CurrentConfiguration();
        }

        /// <summary>
        /// Fills the page with the default values of the system's PBX type.
        /// </summary>
        /// <returns>False: the page has no advanced settings to show.</returns>
        public bool RestoreDefaultConfiguration()
        {
            TextBoxIpPool.Text = DefData.GetDefaultIPRange(PrjData.PbxType, Defaults.IPRanges.DhcpPool);
            TextBoxSubnetMask.Text = DefData.GetDefaultSubnetMask(PrjData.PbxType);
            TextBoxDefGateway.Text = DefData.GetDefaultIPRange(PrjData.PbxType, Defaults.IPRanges.Router);
            TextBoxTftpIp.Text = PrjData.Dapcfg.DC.IPAddress;

            return false;
        }

        /// <summary>
        /// Adds a line to the changes when the new value differs from the old one.
        /// </summary>
        private bool Changed(string name, string newValue, string oldValue)
        {
            if (newValue.Equals(oldValue, StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }

            changes.AppendFormat("\n{0}: N={1} O={2}", name, newValue, oldValue);

            return true;
        }

        /// <summary>
        /// Checks the values; the first wrong one is reported and gets the focus.
        /// </summary>
        /// <returns>True if all values are valid.</returns>
        private bool CheckAllDataIsPresent()
        {
            string message = null;
            TextBox wrong = null;
            string[] pool = TextBoxIpPool.Text.Split('.');
            string[] range = pool.Length == 4 ? pool[3].Split('-') : new string[0];
            int first, last;

            if (range.Length != 2 || !Network.ValidIPAddress(General.Format("{0}.{1}.{2}.1", pool[0], pool[1], pool[2])) ||
                !int.TryParse(range[0], NumberStyles.None, CultureInfo.InvariantCulture, out first) ||
                !int.TryParse(range[1], NumberStyles.None, CultureInfo.InvariantCulture, out last) ||
                first < 1 || last > 254 || first > last)
            {
                message = "DAP IP address pool";
                wrong = TextBoxIpPool;
            }
            else if (!Network.ValidSubnetMask(TextBoxSubnetMask.Text))
            {
                message = "subnet mask";
                wrong = TextBoxSubnetMask;
            }
            else if (!Network.ValidIPAddress(TextBoxDefGateway.Text))
            {
                message = "default gateway";
                wrong = TextBoxDefGateway;
            }
            else if (!Network.ValidIPAddress(TextBoxTftpIp.Text))
            {
                message = "TFTP server IP address";
                wrong = TextBoxTftpIp;
            }

            if (wrong != null)
            {
                IgnoreActivateEvent = true;
                MsgBox.Show(this, General.Format("Invalid {0} ({1})!", message, wrong.Text), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                wrong.Focus();
            }

            return wrong == null;
        }

        /// <summary>
        /// Loads the page from the project; empty values take the defaults.
        /// </summary>
        private void CurrentConfiguration()
        {
            Diag.TraceProgramFlow();

            ignoreChanges = false;
            LabelName.Text = PrjData.SystemName;
            RestoreDefaultConfiguration();
            if (PrjData.Dhcp.IPAddressPool.Length > 0)
            {
                TextBoxIpPool.Text = PrjData.Dhcp.IPAddressPool;
            }
            if (PrjData.Dhcp.SubnetMask.Length > 0)
            {
                TextBoxSubnetMask.Text = PrjData.Dhcp.SubnetMask;
            }
            if (PrjData.Dhcp.DefaultGateway.Length > 0)
            {
                TextBoxDefGateway.Text = PrjData.Dhcp.DefaultGateway;
            }
            if (PrjData.Dhcp.TftpServerIPAddress.Length > 0)
            {
                TextBoxTftpIp.Text = PrjData.Dhcp.TftpServerIPAddress;
            }
        }

        private void FrmNwkPCLessSettings_Activated(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            if (!IgnoreActivateEvent && !ignoreChanges)
            {
                UpdateStatusBar();
                if (firstTime)
                {
                    firstTime = false;
                    CurrentConfiguration();
                }

                EnableOrDisableTopMenuButtons(PrjData.PbxType, true, PrjData.IsPCLessMode());
                EnableOrDisableSomeLeftMenuButtons(false, false);
                TextBoxIpPool.Focus();
            }

            IgnoreActivateEvent = false;
            ignoreChanges = false;
        }

        private void FrmNwkPCLessSettings_Load(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            LabelHeader.Text = "Network Settings";
            LabelHeader.Visible = true;
            LabelName.Visible = true;
            ButtonApply.Visible = true;
            ButtonCancel.Visible = true;
            ButtonDefault.Visible = true;
            ButtonMore.Visible = false;

            CustomizeForm(Controls);
            EnableOrDisableLeftMenuButtons(FormIDs.NetworkPCLessSettings);
        }

        private void InitializeComponent()
        {
            LabelInfo = new Label();
            LabelIpPool = new Label();
            LabelSubnetMask = new Label();
            LabelDefGateway = new Label();
            LabelTftpIp = new Label();
            TextBoxIpPool = new TextBox();
            TextBoxSubnetMask = new TextBox();
            TextBoxDefGateway = new TextBox();
            TextBoxTftpIp = new TextBox();
            SuspendLayout();
            LabelInfo.Location = new Point(120, 100);
            LabelInfo.Size = new Size(740, 32);
            LabelInfo.Text = "This PC serves the DAPs of the PC-less system with these DHCP values. " +
                             "The DAPs boot remotely from this PC's DHCP and TFTP servers.";
            Label[] labels = { LabelIpPool, LabelSubnetMask, LabelDefGateway, LabelTftpIp };
            TextBox[] boxes = { TextBoxIpPool, TextBoxSubnetMask, TextBoxDefGateway, TextBoxTftpIp };
            string[] texts = { "DAP IP address pool (a.b.c.x-y) :", "Subnet mask :", "Default gateway :", "TFTP server IP address :" };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Location = new Point(120, 150 + (i * 32));
                labels[i].Size = new Size(220, 20);
                labels[i].Text = texts[i];
                boxes[i].Location = new Point(350, 148 + (i * 32));
                boxes[i].Size = new Size(160, 20);
                boxes[i].TabIndex = 30 + i;
                Controls.Add(labels[i]);
                Controls.Add(boxes[i]);
            }
            Controls.Add(LabelInfo);
            Name = "FrmNwkPCLessSettings";
            Text = "IP-DECT Configurator";
            Activated += new EventHandler(FrmNwkPCLessSettings_Activated);
            Load += new EventHandler(FrmNwkPCLessSettings_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
