/*
 * A Windows Forms page that edits the PBX-related part of a project's DAP configuration. It covers
 * handset sharing and the three party conference. A hidden advanced panel adds call actions,
 * multiline mode, ring pattern, soft key digits, tone duration, MWI mode and two check box
 * options. The Load handler fills the option lists and creates a working XdsConfig from the
 * default data; the first handled activation then runs CurrentConfiguration, which copies the
 * project values into the controls, and every change handler writes its control back into that
 * working copy. ConfigurationChanged compares the working copy with the project's Xds and logs the
 * differences, and ApplyChanges validates the entries, copies them into the project and sets
 * FrmMain.RebootDap. The firstTime, ignoreChanges and ignoreEvent flags, together with the shared
 * FrmMain.IgnoreActivateEvent, decide when an activation reloads the controls and when handlers
 * skip their dialogs.
 */
namespace DapConfigurator
{
    using IPDect.CommonLibrary;
    using IPDect.DataLibrary;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public class FrmPbxSettings : FrmMain
    {
        private IContainer components;
        internal Panel PanelMore;
        /// <summary>
        /// Holds the four digit combo boxes in order so loops can reach them by index. The index of
        /// each box is also the soft key number it maps to, both when CreateSoftKeysString builds
        /// the string and when the stored string is parsed back.
        /// </summary>
        private ComboBox[] comboBoxDigit = new ComboBox[4];
        private ComboBox ComboBoxDigit1;
        private ComboBox ComboBoxDigit2;
        private ComboBox ComboBoxDigit3;
        private ComboBox ComboBoxDigit4;
        private ComboBox ComboBoxHsCloseDigit;
        private ComboBox ComboBoxMultiLine;
        private ComboBox ComboBoxNr;
        private ComboBox ComboBoxReject;
        private ComboBox ComboBoxRing;
        private ComboBox ComboBoxTpcd;
        private CheckBox CheckBoxHsEnabled;
        private CheckBox CheckBoxMtd;
        private Label LabelAdvanced;
        private Label LabelCd;
        private Label LabelConferenceId;
        private Label LabelConferenceIp;
        private Label LabelHsEnabled;
        private Label LabelMsec;
        private Label LabelMtd;
        private Label LabelMultiLine;
        private Label LabelNoCli;
        private Label LabelNote;
        private Label LabelNr;
        private Label LabelPrefix;
        private Label LabelReject;
        private Label LabelRing;
        private Label LabelSk1;
        private Label LabelSk2;
        private Label LabelSk3;
        private Label LabelSk4;
        private Label LabelSoftkeys;
        private Label LabelTpc;
        private Label LabelTpcDigit;
        private PictureBox PictureBoxRing;
        private ToolTip ToolTipPbxSettings;
        /// <summary>
        /// Labels beside the four digit boxes, in the same order, so CurrentConfiguration can
        /// enable each label together with its box.
        /// </summary>
        private Label[] labelSk = new Label[4];
        private TextBox TextBoxConferenceId;
        private TextBox TextBoxConferenceIp;
        private TextBox TextBoxHsPrefix;
        private TextBox TextBoxMtd;
        private TextBox TextBoxNoCli;
        private Label LabelMwiMode;
        private ComboBox ComboBoxMwiMode;
        private CheckBox CheckBoxH245;
        private Label LabelH245;
        private ContextMenuStrip ContextMenuStripIPAddress;
        private ToolStripMenuItem ToolStripMenuItemPing;
        private CheckBox CheckBoxOwnNumber;
        private Label LabelOwnNumber;
        /// <summary>
        /// Log text built by ConfigurationChanged and returned by GetChanges; it is rebuilt only
        /// when changes are not being ignored.
        /// </summary>
        private StringBuilder changes;
        /// <summary>
        /// When set, ConfigurationChanged reports no change and the Activated handler skips its
        /// work; Activated clears it again, so it lasts for one activation.
        /// </summary>
        private bool ignoreChanges;
        /// <summary>
        /// Set while CurrentConfiguration loads the controls, so the multiline handler stores the
        /// value without showing its warning or confirmation dialogs.
        /// </summary>
        private bool ignoreEvent;
        /// <summary>
        /// Working copy edited by the control handlers: created from the default data on load,
        /// filled from the project by CurrentConfiguration, compared with the project by
        /// ConfigurationChanged and copied into it by ApplyChanges.
        /// </summary>
        private XdsConfig xds;
        /// <summary>
        /// True when the next handled activation must reload the controls from the project.
        /// ApplyChanges sets it, as do IgnoreChanges and a check that finds nothing changed;
        /// Activated clears it when it reloads.
        /// </summary>
        private bool firstTime = true;
        /// <summary>
        /// List positions of "*" and "#" in the closing digit and conference digit lists, which the
        /// Load handler fills with the ten digits first.
        /// </summary>
        private const int StarIndex = 10;
        private const int HashIndex = 11;
        private const int MaxSoftKeys = 4;

        /// <summary>
        /// The designer setup must run first, because the arrays below are filled with the controls
        /// it creates.
        /// </summary>
        public FrmPbxSettings()
        {
            this.InitializeComponent();
            base.Tag = FrmMain.FormIDs.PbxSettings;
            this.comboBoxDigit[0] = this.ComboBoxDigit1;
            this.comboBoxDigit[1] = this.ComboBoxDigit2;
            this.comboBoxDigit[2] = this.ComboBoxDigit3;
            this.comboBoxDigit[3] = this.ComboBoxDigit4;
            this.labelSk[0] = this.LabelSk1;
            this.labelSk[1] = this.LabelSk2;
            this.labelSk[2] = this.LabelSk3;
            this.labelSk[3] = this.LabelSk4;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out all controls and wires their events. The advanced controls live in
        /// PanelMore, which starts hidden, while the handset sharing and conference controls sit on
        /// the form itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.ToolTipPbxSettings = new ToolTip(this.components);
            this.TextBoxConferenceIp = new TextBox();
            this.ContextMenuStripIPAddress = new ContextMenuStrip(this.components);
            this.ToolStripMenuItemPing = new ToolStripMenuItem();
            this.TextBoxConferenceId = new TextBox();
            this.CheckBoxHsEnabled = new CheckBox();
            this.TextBoxHsPrefix = new TextBox();
            this.ComboBoxTpcd = new ComboBox();
            this.ComboBoxHsCloseDigit = new ComboBox();
            this.ComboBoxReject = new ComboBox();
            this.ComboBoxNr = new ComboBox();
            this.ComboBoxMultiLine = new ComboBox();
            this.ComboBoxRing = new ComboBox();
            this.TextBoxNoCli = new TextBox();
            this.CheckBoxMtd = new CheckBox();
            this.TextBoxMtd = new TextBox();
            this.ComboBoxDigit4 = new ComboBox();
            this.ComboBoxDigit3 = new ComboBox();
            this.ComboBoxDigit2 = new ComboBox();
            this.ComboBoxDigit1 = new ComboBox();
            this.LabelOwnNumber = new Label();
            this.CheckBoxH245 = new CheckBox();
            this.LabelConferenceIp = new Label();
            this.LabelConferenceId = new Label();
            this.LabelTpc = new Label();
            this.LabelHsEnabled = new Label();
            this.LabelPrefix = new Label();
            this.LabelTpcDigit = new Label();
            this.LabelCd = new Label();
            this.PanelMore = new Panel();
            this.CheckBoxOwnNumber = new CheckBox();
            this.LabelH245 = new Label();
            this.LabelMwiMode = new Label();
            this.ComboBoxMwiMode = new ComboBox();
            this.LabelMsec = new Label();
            this.PictureBoxRing = new PictureBox();
            this.LabelNoCli = new Label();
            this.LabelReject = new Label();
            this.LabelMtd = new Label();
            this.LabelNote = new Label();
            this.LabelSoftkeys = new Label();
            this.LabelSk1 = new Label();
            this.LabelSk2 = new Label();
            this.LabelSk3 = new Label();
            this.LabelSk4 = new Label();
            this.LabelAdvanced = new Label();
            this.LabelNr = new Label();
            this.LabelRing = new Label();
            this.LabelMultiLine = new Label();
            this.ContextMenuStripIPAddress.SuspendLayout();
            this.PanelMore.SuspendLayout();
            ((ISupportInitialize) this.PictureBoxRing).BeginInit();
            base.SuspendLayout();
            this.TextBoxConferenceIp.ContextMenuStrip = this.ContextMenuStripIPAddress;
            this.TextBoxConferenceIp.Location = new Point(696, 168);
            this.TextBoxConferenceIp.MaxLength = 15;
            this.TextBoxConferenceIp.Name = "TextBoxConferenceIp";
            this.TextBoxConferenceIp.Size = new Size(105, 20);
            this.TextBoxConferenceIp.TabIndex = 35;
            this.TextBoxConferenceIp.TextAlign = HorizontalAlignment.Center;
            this.ToolTipPbxSettings.SetToolTip(this.TextBoxConferenceIp, "Enter or modify the conference IP address");
            this.TextBoxConferenceIp.TextChanged += new EventHandler(this.TextBoxConferenceIp_TextChanged);
            this.TextBoxConferenceIp.MouseDown += new MouseEventHandler(this.IPTextBoxAddress_MouseDown);
            this.ContextMenuStripIPAddress.Items.AddRange(new ToolStripItem[] { this.ToolStripMenuItemPing });
            this.ContextMenuStripIPAddress.Name = "contextMenuStrip1";
            this.ContextMenuStripIPAddress.Size = new Size(160, 26);
            this.ToolStripMenuItemPing.Name = "ToolStripMenuItemPing";
            this.ToolStripMenuItemPing.Size = new Size(159, 22);
            this.ToolStripMenuItemPing.Text = "Ping IP address";
            this.ToolStripMenuItemPing.Click += new EventHandler(this.ToolStripMenuItemPing_Click);
            this.TextBoxConferenceId.Location = new Point(696, 144);
            this.TextBoxConferenceId.Name = "TextBoxConferenceId";
            this.TextBoxConferenceId.Size = new Size(105, 20);
            this.TextBoxConferenceId.TabIndex = 34;
            this.TextBoxConferenceId.TextAlign = HorizontalAlignment.Center;
            this.ToolTipPbxSettings.SetToolTip(this.TextBoxConferenceId, "Enter or modify the conference ID");
            this.TextBoxConferenceId.TextChanged += new EventHandler(this.TextBoxConferenceId_TextChanged);
            this.CheckBoxHsEnabled.FlatStyle = FlatStyle.System;
            this.CheckBoxHsEnabled.Location = new Point(120, 100);
            this.CheckBoxHsEnabled.Name = "CheckBoxHsEnabled";
            this.CheckBoxHsEnabled.Size = new Size(17, 17);
            this.CheckBoxHsEnabled.TabIndex = 30;
            this.ToolTipPbxSettings.SetToolTip(this.CheckBoxHsEnabled, "Enable or disable Handset Sharing");
            this.CheckBoxHsEnabled.Leave += new EventHandler(this.CheckBoxHsEnabled_Leave);
            this.CheckBoxHsEnabled.Enter += new EventHandler(this.CheckBoxHsEnabled_Enter);
            this.CheckBoxHsEnabled.CheckedChanged += new EventHandler(this.CheckBoxHsEnabled_CheckedChanged);
            this.TextBoxHsPrefix.Location = new Point(256, 124);
            this.TextBoxHsPrefix.MaxLength = 10;
            this.TextBoxHsPrefix.Name = "TextBoxHsPrefix";
            this.TextBoxHsPrefix.Size = new Size(65, 20);
            this.TextBoxHsPrefix.TabIndex = 31;
            this.ToolTipPbxSettings.SetToolTip(this.TextBoxHsPrefix, "All handsets which subscription number start with this prefix are subject to handset sharing. Default is empty which means all handsets!");
            this.TextBoxHsPrefix.TextChanged += new EventHandler(this.TextBoxHsPrefix_TextChanged);
            this.ComboBoxTpcd.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBoxTpcd.FlatStyle = FlatStyle.System;
            this.ComboBoxTpcd.Location = new Point(696, 120);
            this.ComboBoxTpcd.Name = "ComboBoxTpcd";
            this.ComboBoxTpcd.Size = new Size(65, 21);
            this.ComboBoxTpcd.TabIndex = 33;
            this.ToolTipPbxSettings.SetToolTip(this.ComboBoxTpcd, "Select the digit that initiates the Three Party Conference feature");
            this.ComboBoxTpcd.SelectedIndexChanged += new EventHandler(this.ComboBoxTpcd_SelectedIndexChanged);
            this.ComboBoxHsCloseDigit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBoxHsCloseDigit.FlatStyle = FlatStyle.System;
            this.ComboBoxHsCloseDigit.Location = new Point(256, 148);
            this.ComboBoxHsCloseDigit.Name = "ComboBoxHsCloseDigit";
            this.ComboBoxHsCloseDigit.Size = new Size(65, 21);
            this.ComboBoxHsCloseDigit.TabIndex = 32;
            this.ToolTipPbxSettings.SetToolTip(this.ComboBoxHsCloseDigit, "Select the digit that is dialled after the login number");
            this.ComboBoxHsCloseDigit.SelectedIndexChanged += new EventHandler(this.ComboBoxHsCloseDigit_SelectedIndexChanged);
            this.ComboBoxReject.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBoxReject.FlatStyle = FlatStyle.System;
            this.ComboBoxReject.Location = new Point(152, 70);
            this.ComboBoxReject.Name = "ComboBoxReject";
            this.ComboBoxReject.Size = new Size(273, 21);
            this.ComboBoxReject.TabIndex = 37;
            this.ToolTipPbxSettings.SetToolTip(this.ComboBoxReject, "Select or change the action to perform when handset rejects the call");
            this.ComboBoxReject.SelectedIndexChanged += new EventHandler(this.ComboBoxReject_SelectedIndexChanged);
            this.ComboBoxNr.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBoxNr.FlatStyle = FlatStyle.System;
            this.ComboBoxNr.Location = new Point(152, 35);
            this.ComboBoxNr.Name = "ComboBoxNr";
            this.ComboBoxNr.Size = new Size(273, 21);
            this.ComboBoxNr.TabIndex = 36;
            this.ToolTipPbxSettings.SetToolTip(this.ComboBoxNr, "Select or change the action for a not reachable handset");
            this.ComboBoxNr.SelectedIndexChanged += new EventHandler(this.ComboBoxNr_SelectedIndexChanged);
            this.ComboBoxMultiLine.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBoxMultiLine.FlatStyle = FlatStyle.System;
            this.ComboBoxMultiLine.Location = new Point(152, 105);
            this.ComboBoxMultiLine.Name = "ComboBoxMultiLine";
            this.ComboBoxMultiLine.Size = new Size(273, 21);
            this.ComboBoxMultiLine.TabIndex = 38;
            this.ToolTipPbxSettings.SetToolTip(this.ComboBoxMultiLine, "Select or change the multiline mode");
            this.ComboBoxMultiLine.SelectedIndexChanged += new EventHandler(this.ComboBoxMultiLine_SelectedIndexChanged);
            this.ComboBoxRing.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBoxRing.FlatStyle = FlatStyle.System;
            this.ComboBoxRing.Location = new Point(152, 140);
            this.ComboBoxRing.Name = "ComboBoxRing";
            this.ComboBoxRing.Size = new Size(273, 21);
            this.ComboBoxRing.TabIndex = 39;
            this.ToolTipPbxSettings.SetToolTip(this.ComboBoxRing, "Select or change the ring pattern (ring pattern must be equal to the ring pattern defined with CM08>392,396 and 397)");
            this.ComboBoxRing.SelectedIndexChanged += new EventHandler(this.ComboBoxRing_SelectedIndexChanged);
            this.TextBoxNoCli.Location = new Point(152, 187);
            this.TextBoxNoCli.MaxLength = 24;
            this.TextBoxNoCli.Name = "TextBoxNoCli";
            this.TextBoxNoCli.Size = new Size(145, 20);
            this.TextBoxNoCli.TabIndex = 40;
            this.ToolTipPbxSettings.SetToolTip(this.TextBoxNoCli, "Enter or change the text which is displayed for an incoming call without CLI");
            this.TextBoxNoCli.TextChanged += new EventHandler(this.TextBoxNoCli_TextChanged);
            this.CheckBoxMtd.Location = new Point(443, 72);
            this.CheckBoxMtd.Name = "CheckBoxMtd";
            this.CheckBoxMtd.Size = new Size(17, 17);
            this.CheckBoxMtd.TabIndex = 46;
            this.ToolTipPbxSettings.SetToolTip(this.CheckBoxMtd, "Enable or disable maximum short tone duration");
            this.CheckBoxMtd.Leave += new EventHandler(this.CheckBoxMtd_Leave);
            this.CheckBoxMtd.Enter += new EventHandler(this.CheckBoxMtd_Enter);
            this.CheckBoxMtd.CheckedChanged += new EventHandler(this.CheckBoxMtd_CheckedChanged);
            this.TextBoxMtd.Location = new Point(592, 70);
            this.TextBoxMtd.MaxLength = 4;
            this.TextBoxMtd.Name = "TextBoxMtd";
            this.TextBoxMtd.Size = new Size(57, 20);
            this.TextBoxMtd.TabIndex = 47;
            this.TextBoxMtd.Text = "0";
            this.TextBoxMtd.TextAlign = HorizontalAlignment.Center;
            this.ToolTipPbxSettings.SetToolTip(this.TextBoxMtd, "Enter or change to maximum short tone duration (0 = default, no maximum)");
            this.TextBoxMtd.TextChanged += new EventHandler(this.TextBoxMtd_TextChanged);
            this.TextBoxMtd.KeyPress += new KeyPressEventHandler(this.TextBoxKeyPress);
            this.ComboBoxDigit4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBoxDigit4.FlatStyle = FlatStyle.System;
            this.ComboBoxDigit4.Location = new Point(152, 291);
            this.ComboBoxDigit4.Name = "ComboBoxDigit4";
            this.ComboBoxDigit4.Size = new Size(65, 21);
            this.ComboBoxDigit4.TabIndex = 44;
            this.ToolTipPbxSettings.SetToolTip(this.ComboBoxDigit4, "Select or change the digit that must be translated in a softkey");
            this.ComboBoxDigit4.SelectedIndexChanged += new EventHandler(this.ComboBoxDigit_SelectedIndexChanged);
            this.ComboBoxDigit4.KeyPress += new KeyPressEventHandler(this.ComboBoxDigit_KeyPress);
            this.ComboBoxDigit3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBoxDigit3.FlatStyle = FlatStyle.System;
            this.ComboBoxDigit3.Location = new Point(152, 267);
            this.ComboBoxDigit3.Name = "ComboBoxDigit3";
            this.ComboBoxDigit3.Size = new Size(65, 21);
            this.ComboBoxDigit3.TabIndex = 43;
            this.ToolTipPbxSettings.SetToolTip(this.ComboBoxDigit3, "Select or change the digit that must be translated in a softkey");
            this.ComboBoxDigit3.SelectedIndexChanged += new EventHandler(this.ComboBoxDigit_SelectedIndexChanged);
            this.ComboBoxDigit3.KeyPress += new KeyPressEventHandler(this.ComboBoxDigit_KeyPress);
            this.ComboBoxDigit2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBoxDigit2.FlatStyle = FlatStyle.System;
            this.ComboBoxDigit2.Location = new Point(152, 243);
            this.ComboBoxDigit2.Name = "ComboBoxDigit2";
            this.ComboBoxDigit2.Size = new Size(65, 21);
            this.ComboBoxDigit2.TabIndex = 42;
            this.ToolTipPbxSettings.SetToolTip(this.ComboBoxDigit2, "Select or change the digit that must be translated in a softkey");
            this.ComboBoxDigit2.SelectedIndexChanged += new EventHandler(this.ComboBoxDigit_SelectedIndexChanged);
            this.ComboBoxDigit2.KeyPress += new KeyPressEventHandler(this.ComboBoxDigit_KeyPress);
            this.ComboBoxDigit1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBoxDigit1.FlatStyle = FlatStyle.System;
            this.ComboBoxDigit1.Location = new Point(152, 219);
            this.ComboBoxDigit1.Name = "ComboBoxDigit1";
            this.ComboBoxDigit1.Size = new Size(65, 21);
            this.ComboBoxDigit1.TabIndex = 41;
            this.ToolTipPbxSettings.SetToolTip(this.ComboBoxDigit1, "Select or change the digit that must be translated in a softkey");
            this.ComboBoxDigit1.SelectedIndexChanged += new EventHandler(this.ComboBoxDigit_SelectedIndexChanged);
            this.ComboBoxDigit1.KeyPress += new KeyPressEventHandler(this.ComboBoxDigit_KeyPress);
            this.LabelOwnNumber.AutoSize = true;
            this.LabelOwnNumber.Location = new Point(461, 142);
            this.LabelOwnNumber.Name = "LabelOwnNumber";
            this.LabelOwnNumber.Size = new Size(202, 13);
            this.LabelOwnNumber.TabIndex = 91;
            this.LabelOwnNumber.Text = "Display own number when going off-hook";
            this.ToolTipPbxSettings.SetToolTip(this.LabelOwnNumber, "Enable or disable the displaying of own number when going off-hook");
            this.LabelOwnNumber.Click += new EventHandler(this.LabelOwnNumber_Click);
            this.CheckBoxH245.AutoSize = true;
            this.CheckBoxH245.Location = new Point(443, 108);
            this.CheckBoxH245.Name = "CheckBoxH245";
            this.CheckBoxH245.Size = new Size(15, 14);
            this.CheckBoxH245.TabIndex = 48;
            this.ToolTipPbxSettings.SetToolTip(this.CheckBoxH245, "Enable or disable the g711aLaw/uLaw value swap in H.245 messages");
            this.CheckBoxH245.UseVisualStyleBackColor = true;
            this.CheckBoxH245.Leave += new EventHandler(this.CheckBoxH245_Leave);
            this.CheckBoxH245.Enter += new EventHandler(this.CheckBoxH245_Enter);
            this.CheckBoxH245.CheckedChanged += new EventHandler(this.CheckBoxH245_CheckedChanged);
            this.CheckBoxH245.EnabledChanged += new EventHandler(this.CheckBoxH245_EnabledChanged);
            this.LabelConferenceIp.AutoSize = true;
            this.LabelConferenceIp.Location = new Point(560, 170);
            this.LabelConferenceIp.Name = "LabelConferenceIp";
            this.LabelConferenceIp.Size = new Size(121, 13);
            this.LabelConferenceIp.TabIndex = 65;
            this.LabelConferenceIp.Text = "Conference IP address :";
            this.LabelConferenceId.AutoSize = true;
            this.LabelConferenceId.Location = new Point(560, 148);
            this.LabelConferenceId.Name = "LabelConferenceId";
            this.LabelConferenceId.Size = new Size(82, 13);
            this.LabelConferenceId.TabIndex = 66;
            this.LabelConferenceId.Text = "Conference ID :";
            this.LabelTpc.AutoSize = true;
            this.LabelTpc.Location = new Point(544, 96);
            this.LabelTpc.Name = "LabelTpc";
            this.LabelTpc.Size = new Size(124, 13);
            this.LabelTpc.TabIndex = 67;
            this.LabelTpc.Text = "Three party conference :";
            this.LabelHsEnabled.AutoSize = true;
            this.LabelHsEnabled.Location = new Point(138, 102);
            this.LabelHsEnabled.Name = "LabelHsEnabled";
            this.LabelHsEnabled.Size = new Size(86, 13);
            this.LabelHsEnabled.TabIndex = 68;
            this.LabelHsEnabled.Text = "Handset Sharing";
            this.LabelHsEnabled.Click += new EventHandler(this.LabelHsEnabled_Click);
            this.LabelPrefix.AutoSize = true;
            this.LabelPrefix.Location = new Point(138, 128);
            this.LabelPrefix.Name = "LabelPrefix";
            this.LabelPrefix.Size = new Size(99, 13);
            this.LabelPrefix.TabIndex = 69;
            this.LabelPrefix.Text = "Subscription prefix :";
            this.LabelTpcDigit.AutoSize = true;
            this.LabelTpcDigit.Location = new Point(560, 124);
            this.LabelTpcDigit.Name = "LabelTpcDigit";
            this.LabelTpcDigit.Size = new Size(74, 13);
            this.LabelTpcDigit.TabIndex = 70;
            this.LabelTpcDigit.Text = "Initiation digit :";
            this.LabelCd.AutoSize = true;
            this.LabelCd.Location = new Point(138, 152);
            this.LabelCd.Name = "LabelCd";
            this.LabelCd.Size = new Size(69, 13);
            this.LabelCd.TabIndex = 71;
            this.LabelCd.Text = "Closing digit :";
            this.PanelMore.Controls.Add(this.LabelOwnNumber);
            this.PanelMore.Controls.Add(this.CheckBoxOwnNumber);
            this.PanelMore.Controls.Add(this.LabelH245);
            this.PanelMore.Controls.Add(this.CheckBoxH245);
            this.PanelMore.Controls.Add(this.LabelMwiMode);
            this.PanelMore.Controls.Add(this.ComboBoxMwiMode);
            this.PanelMore.Controls.Add(this.TextBoxNoCli);
            this.PanelMore.Controls.Add(this.LabelMsec);
            this.PanelMore.Controls.Add(this.CheckBoxMtd);
            this.PanelMore.Controls.Add(this.ComboBoxReject);
            this.PanelMore.Controls.Add(this.TextBoxMtd);
            this.PanelMore.Controls.Add(this.ComboBoxDigit4);
            this.PanelMore.Controls.Add(this.ComboBoxDigit3);
            this.PanelMore.Controls.Add(this.ComboBoxDigit2);
            this.PanelMore.Controls.Add(this.ComboBoxDigit1);
            this.PanelMore.Controls.Add(this.ComboBoxNr);
            this.PanelMore.Controls.Add(this.ComboBoxMultiLine);
            this.PanelMore.Controls.Add(this.PictureBoxRing);
            this.PanelMore.Controls.Add(this.LabelNoCli);
            this.PanelMore.Controls.Add(this.LabelReject);
            this.PanelMore.Controls.Add(this.LabelMtd);
            this.PanelMore.Controls.Add(this.LabelNote);
            this.PanelMore.Controls.Add(this.LabelSoftkeys);
            this.PanelMore.Controls.Add(this.LabelSk1);
            this.PanelMore.Controls.Add(this.LabelSk2);
            this.PanelMore.Controls.Add(this.LabelSk3);
            this.PanelMore.Controls.Add(this.LabelSk4);
            this.PanelMore.Controls.Add(this.LabelAdvanced);
            this.PanelMore.Controls.Add(this.LabelNr);
            this.PanelMore.Controls.Add(this.LabelRing);
            this.PanelMore.Controls.Add(this.LabelMultiLine);
            this.PanelMore.Controls.Add(this.ComboBoxRing);
            this.PanelMore.Location = new Point(104, 202);
            this.PanelMore.Name = "PanelMore";
            this.PanelMore.Size = new Size(781, 324);
            this.PanelMore.TabIndex = 72;
            this.PanelMore.Visible = false;
            this.PanelMore.Paint += new PaintEventHandler(this.PanelMore_Paint);
            this.CheckBoxOwnNumber.AutoSize = true;
            this.CheckBoxOwnNumber.Location = new Point(443, 142);
            this.CheckBoxOwnNumber.Name = "CheckBoxOwnNumber";
            this.CheckBoxOwnNumber.Size = new Size(15, 14);
            this.CheckBoxOwnNumber.TabIndex = 49;
            this.CheckBoxOwnNumber.UseVisualStyleBackColor = true;
            this.CheckBoxOwnNumber.Leave += new EventHandler(this.CheckBoxOwnNumber_Leave);
            this.CheckBoxOwnNumber.Enter += new EventHandler(this.CheckBoxOwnNumber_Enter);
            this.CheckBoxOwnNumber.CheckedChanged += new EventHandler(this.CheckBoxOwnNumber_CheckedChanged);
            this.CheckBoxOwnNumber.EnabledChanged += new EventHandler(this.CheckBoxOwnNumber_EnabledChanged);
            this.LabelH245.AutoSize = true;
            this.LabelH245.Location = new Point(461, 109);
            this.LabelH245.Name = "LabelH245";
            this.LabelH245.Size = new Size(232, 13);
            this.LabelH245.TabIndex = 89;
            this.LabelH245.Text = "Swap g711aLaw/uLaw codec values for H.245";
            this.LabelH245.Click += new EventHandler(this.LabelH245_Click);
            this.LabelMwiMode.AutoSize = true;
            this.LabelMwiMode.Location = new Point(440, 39);
            this.LabelMwiMode.Name = "LabelMwiMode";
            this.LabelMwiMode.Size = new Size(65, 13);
            this.LabelMwiMode.TabIndex = 87;
            this.LabelMwiMode.Text = "MWI mode :";
            this.ComboBoxMwiMode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBoxMwiMode.FormattingEnabled = true;
            this.ComboBoxMwiMode.Location = new Point(592, 35);
            this.ComboBoxMwiMode.Name = "ComboBoxMwiMode";
            this.ComboBoxMwiMode.Size = new Size(171, 21);
            this.ComboBoxMwiMode.TabIndex = 45;
            this.ComboBoxMwiMode.SelectedIndexChanged += new EventHandler(this.ComboBoxMwiMode_SelectedIndexChanged);
            this.LabelMsec.AutoSize = true;
            this.LabelMsec.Location = new Point(655, 74);
            this.LabelMsec.Name = "LabelMsec";
            this.LabelMsec.Size = new Size(35, 13);
            this.LabelMsec.TabIndex = 85;
            this.LabelMsec.Text = "msec.";
            this.PictureBoxRing.Location = new Point(7, 136);
            this.PictureBoxRing.Name = "PictureBoxRing";
            this.PictureBoxRing.Size = new Size(426, 45);
            this.PictureBoxRing.TabIndex = 70;
            this.PictureBoxRing.TabStop = false;
            this.LabelNoCli.AutoSize = true;
            this.LabelNoCli.Location = new Point(13, 190);
            this.LabelNoCli.Name = "LabelNoCli";
            this.LabelNoCli.Size = new Size(131, 13);
            this.LabelNoCli.TabIndex = 71;
            this.LabelNoCli.Text = "Incoming call without CLI :";
            this.LabelReject.Location = new Point(13, 70);
            this.LabelReject.Name = "LabelReject";
            this.LabelReject.Size = new Size(137, 31);
            this.LabelReject.TabIndex = 72;
            this.LabelReject.Text = "Action when handset rejects an incoming call :";
            this.LabelMtd.AutoSize = true;
            this.LabelMtd.Location = new Point(461, 74);
            this.LabelMtd.Name = "LabelMtd";
            this.LabelMtd.Size = new Size(122, 13);
            this.LabelMtd.TabIndex = 73;
            this.LabelMtd.Text = "Maximum tone duration :";
            this.LabelMtd.Click += new EventHandler(this.LabelMtd_Click);
            this.LabelNote.AutoSize = true;
            this.LabelNote.ForeColor = Color.FromArgb(192, 0, 0);
            this.LabelNote.Location = new Point(13, 164);
            this.LabelNote.Name = "LabelNote";
            this.LabelNote.Size = new Size(409, 13);
            this.LabelNote.TabIndex = 75;
            this.LabelNote.Text = "NOTE: ring pattern must be equal to the pattern defined with CM08>392,396 and 397";
            this.LabelSoftkeys.AutoSize = true;
            this.LabelSoftkeys.Location = new Point(13, 223);
            this.LabelSoftkeys.Name = "LabelSoftkeys";
            this.LabelSoftkeys.Size = new Size(137, 13);
            this.LabelSoftkeys.TabIndex = 76;
            this.LabelSoftkeys.Text = "Digit to soft key translation :";
            this.LabelSk1.AutoSize = true;
            this.LabelSk1.Location = new Point(222, 223);
            this.LabelSk1.Name = "LabelSk1";
            this.LabelSk1.Size = new Size(132, 13);
            this.LabelSk1.TabIndex = 77;
            this.LabelSk1.Text = "is translated into soft key 0";
            this.LabelSk2.AutoSize = true;
            this.LabelSk2.Location = new Point(222, 246);
            this.LabelSk2.Name = "LabelSk2";
            this.LabelSk2.Size = new Size(132, 13);
            this.LabelSk2.TabIndex = 78;
            this.LabelSk2.Text = "is translated into soft key 1";
            this.LabelSk3.AutoSize = true;
            this.LabelSk3.Location = new Point(222, 270);
            this.LabelSk3.Name = "LabelSk3";
            this.LabelSk3.Size = new Size(132, 13);
            this.LabelSk3.TabIndex = 79;
            this.LabelSk3.Text = "is translated into soft key 2";
            this.LabelSk4.AutoSize = true;
            this.LabelSk4.Location = new Point(222, 294);
            this.LabelSk4.Name = "LabelSk4";
            this.LabelSk4.Size = new Size(132, 13);
            this.LabelSk4.TabIndex = 80;
            this.LabelSk4.Text = "is translated into soft key 3";
            this.LabelAdvanced.AutoSize = true;
            this.LabelAdvanced.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.LabelAdvanced.Location = new Point(4, 6);
            this.LabelAdvanced.Name = "LabelAdvanced";
            this.LabelAdvanced.Size = new Size(201, 16);
            this.LabelAdvanced.TabIndex = 81;
            this.LabelAdvanced.Text = "Advanced PBX related Settings :";
            this.LabelNr.Location = new Point(13, 35);
            this.LabelNr.Name = "LabelNr";
            this.LabelNr.Size = new Size(137, 32);
            this.LabelNr.TabIndex = 82;
            this.LabelNr.Text = "Action on incoming call to not reachable handset :";
            this.LabelRing.AutoSize = true;
            this.LabelRing.Location = new Point(13, 143);
            this.LabelRing.Name = "LabelRing";
            this.LabelRing.Size = new Size(71, 13);
            this.LabelRing.TabIndex = 83;
            this.LabelRing.Text = "Ring pattern :";
            this.LabelMultiLine.AutoSize = true;
            this.LabelMultiLine.Location = new Point(13, 108);
            this.LabelMultiLine.Name = "LabelMultiLine";
            this.LabelMultiLine.Size = new Size(80, 13);
            this.LabelMultiLine.TabIndex = 84;
            this.LabelMultiLine.Text = "Multiline mode :";
            this.AutoScaleBaseSize = new Size(5, 13);
            base.ClientSize = new Size(896, 606);
            base.Controls.Add(this.PanelMore);
            base.Controls.Add(this.TextBoxConferenceIp);
            base.Controls.Add(this.TextBoxConferenceId);
            base.Controls.Add(this.CheckBoxHsEnabled);
            base.Controls.Add(this.TextBoxHsPrefix);
            base.Controls.Add(this.ComboBoxTpcd);
            base.Controls.Add(this.ComboBoxHsCloseDigit);
            base.Controls.Add(this.LabelConferenceIp);
            base.Controls.Add(this.LabelConferenceId);
            base.Controls.Add(this.LabelTpc);
            base.Controls.Add(this.LabelHsEnabled);
            base.Controls.Add(this.LabelPrefix);
            base.Controls.Add(this.LabelTpcDigit);
            base.Controls.Add(this.LabelCd);
            base.Name = "FrmPbxSettings";
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "IP-DECT Configurator";
            this.Load += new EventHandler(this.FrmPbxSettings_Load);
            this.Activated += new EventHandler(this.FrmPbxSettings_Activated);
            this.FormClosing += new FormClosingEventHandler(this.FrmPbxSettings_FormClosing);
            base.Controls.SetChildIndex(this.LabelCd, 0);
            base.Controls.SetChildIndex(this.LabelTpcDigit, 0);
            base.Controls.SetChildIndex(this.LabelPrefix, 0);
            base.Controls.SetChildIndex(this.LabelHsEnabled, 0);
            base.Controls.SetChildIndex(this.LabelTpc, 0);
            base.Controls.SetChildIndex(this.LabelConferenceId, 0);
            base.Controls.SetChildIndex(this.LabelConferenceIp, 0);
            base.Controls.SetChildIndex(this.ComboBoxHsCloseDigit, 0);
            base.Controls.SetChildIndex(this.ComboBoxTpcd, 0);
            base.Controls.SetChildIndex(this.TextBoxHsPrefix, 0);
            base.Controls.SetChildIndex(this.CheckBoxHsEnabled, 0);
            base.Controls.SetChildIndex(this.TextBoxConferenceId, 0);
            base.Controls.SetChildIndex(this.TextBoxConferenceIp, 0);
            base.Controls.SetChildIndex(this.PanelMore, 0);
            this.ContextMenuStripIPAddress.ResumeLayout(false);
            this.PanelMore.ResumeLayout(false);
            this.PanelMore.PerformLayout();
            ((ISupportInitialize) this.PictureBoxRing).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Copies each edited field from the working copy into the project's Xds, but only when
        /// CheckAllDataIsPresent passes. When it fails, that check has already shown its message
        /// and focused the control, and this method returns false with the project untouched.
        /// </summary>
        public bool ApplyChanges()
        {
            bool ipdectChanged = false;
            Diag.TraceProgramFlow();
            if (this.CheckAllDataIsPresent())
            {
                ipdectChanged = true;
                // Makes the next activation reload the controls from the values just written to
                // the project.
                this.firstTime = true;
                FrmMain.PrjData.Dapcfg.Xds.ConferenceId = this.xds.ConferenceId;
                FrmMain.PrjData.Dapcfg.Xds.ConferenceIPAddress = this.xds.ConferenceIPAddress;
                FrmMain.PrjData.Dapcfg.Xds.HandsetSharingCloseSign = this.xds.HandsetSharingCloseSign;
                FrmMain.PrjData.Dapcfg.Xds.HandsetSharingEnabled = this.xds.HandsetSharingEnabled;
                FrmMain.PrjData.Dapcfg.Xds.HandsetSharingPrefix = this.xds.HandsetSharingPrefix;
                FrmMain.PrjData.Dapcfg.Xds.MaxToneDuration = this.xds.MaxToneDuration;
                FrmMain.PrjData.Dapcfg.Xds.MultiLineMode = this.xds.MultiLineMode;
                FrmMain.PrjData.Dapcfg.Xds.MwiMode = this.xds.MwiMode;
                FrmMain.PrjData.Dapcfg.Xds.NoCli = this.xds.NoCli;
                FrmMain.PrjData.Dapcfg.Xds.NotReachableAction = this.xds.NotReachableAction;
                FrmMain.PrjData.Dapcfg.Xds.OwnNumber = this.xds.OwnNumber;
                FrmMain.PrjData.Dapcfg.Xds.RejectAction = this.xds.RejectAction;
                FrmMain.PrjData.Dapcfg.Xds.RingPattern = this.xds.RingPattern;
                FrmMain.PrjData.Dapcfg.Xds.Softkeys = this.xds.Softkeys;
                FrmMain.PrjData.Dapcfg.Xds.SwapG711Codec = this.xds.SwapG711Codec;
                FrmMain.PrjData.Dapcfg.Xds.ThreePartyConferenceDigit = this.xds.ThreePartyConferenceDigit;
                // Tells the main form that the DAP must be rebooted for the applied settings.
                FrmMain.RebootDap = true;
            }
            return ipdectChanged;
        }

        /// <summary>
        /// Reports whether the working copy differs from the project's Xds and logs each differing
        /// field as its new (N) and old (O) value. With ignoreChanges set, it returns false and
        /// leaves the log as it was.
        /// </summary>
        public bool ConfigurationChanged()
        {
            bool configChanged = false;
            Diag.TraceProgramFlow();
            if (!this.ignoreChanges)
            {
                this.changes = new StringBuilder("ConfigurationChanged: ");
                this.changes.AppendLine(this.LabelHeader.Text);
                // CompareTo alone decides the result. The checks below only describe the
                // differences, so a field that CompareTo counts but these checks skip still makes
                // the result true, with only the header in the log.
                if (this.xds.CompareTo(FrmMain.PrjData.Dapcfg.Xds) != 0)
                {
                    configChanged = true;
                    // Text fields are compared ignoring case here, so a change of case alone adds
                    // no log line.
                    if (!this.xds.ConferenceId.Equals(FrmMain.PrjData.Dapcfg.Xds.ConferenceId, StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.changes.AppendFormat("\nConferenceId   : N={0} O={1}", this.xds.ConferenceId, FrmMain.PrjData.Dapcfg.Xds.ConferenceId);
                    }
                    if (!this.xds.ConferenceIPAddress.Equals(FrmMain.PrjData.Dapcfg.Xds.ConferenceIPAddress, StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.changes.AppendFormat("\nConferenceIp   : N={0} O={1}", this.xds.ConferenceIPAddress, FrmMain.PrjData.Dapcfg.Xds.ConferenceIPAddress);
                    }
                    if (!this.xds.HandsetSharingCloseSign.Equals(FrmMain.PrjData.Dapcfg.Xds.HandsetSharingCloseSign, StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.changes.Append("\nHsCloseSign    : N=");
                        this.changes.Append(this.xds.HandsetSharingCloseSign);
                        this.changes.Append(" O=");
                        this.changes.Append(FrmMain.PrjData.Dapcfg.Xds.HandsetSharingCloseSign);
                    }
                    if (this.xds.HandsetSharingEnabled != FrmMain.PrjData.Dapcfg.Xds.HandsetSharingEnabled)
                    {
                        this.changes.Append("\nHsEnabled      : N=");
                        this.changes.Append(this.xds.HandsetSharingEnabled);
                        this.changes.Append(" O=");
                        this.changes.Append(FrmMain.PrjData.Dapcfg.Xds.HandsetSharingEnabled);
                    }
                    if (!this.xds.HandsetSharingPrefix.Equals(FrmMain.PrjData.Dapcfg.Xds.HandsetSharingPrefix, StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.changes.Append("\nHsPrefix       : N=");
                        this.changes.Append(this.xds.HandsetSharingPrefix);
                        this.changes.Append(" O=");
                        this.changes.Append(FrmMain.PrjData.Dapcfg.Xds.HandsetSharingPrefix);
                    }
                    if (this.xds.MaxToneDuration != FrmMain.PrjData.Dapcfg.Xds.MaxToneDuration)
                    {
                        this.changes.Append("\nMaxToneDuration: N=");
                        this.changes.Append(this.xds.MaxToneDuration);
                        this.changes.Append(" O=");
                        this.changes.Append(FrmMain.PrjData.Dapcfg.Xds.MaxToneDuration);
                    }
                    if (this.xds.MultiLineMode != FrmMain.PrjData.Dapcfg.Xds.MultiLineMode)
                    {
                        this.changes.Append("\nMultiLineMode  : N=");
                        this.changes.Append(this.xds.MultiLineMode);
                        this.changes.Append(" O=");
                        this.changes.Append(FrmMain.PrjData.Dapcfg.Xds.MultiLineMode);
                    }
                    // NoCli is compared with case, unlike the other text fields, so a change of
                    // case alone is logged.
                    if (!this.xds.NoCli.Equals(FrmMain.PrjData.Dapcfg.Xds.NoCli, StringComparison.InvariantCulture))
                    {
                        this.changes.Append("\nNoCli          : N=");
                        this.changes.Append(this.xds.NoCli);
                        this.changes.Append(" O=");
                        this.changes.Append(FrmMain.PrjData.Dapcfg.Xds.NoCli);
                    }
                    if (this.xds.NotReachableAction != FrmMain.PrjData.Dapcfg.Xds.NotReachableAction)
                    {
                        this.changes.Append("\nNrAction       : N=");
                        this.changes.Append(this.xds.NotReachableAction);
                        this.changes.Append(" O=");
                        this.changes.Append(FrmMain.PrjData.Dapcfg.Xds.NotReachableAction);
                    }
                    if (this.xds.RejectAction != FrmMain.PrjData.Dapcfg.Xds.RejectAction)
                    {
                        this.changes.Append("\nRejectAction   : N=");
                        this.changes.Append(this.xds.RejectAction);
                        this.changes.Append(" O=");
                        this.changes.Append(FrmMain.PrjData.Dapcfg.Xds.RejectAction);
                    }
                    if (this.xds.RingPattern != FrmMain.PrjData.Dapcfg.Xds.RingPattern)
                    {
                        this.changes.Append("\nRingPattern    : N=");
                        this.changes.Append(this.xds.RingPattern);
                        this.changes.Append(" O=");
                        this.changes.Append(FrmMain.PrjData.Dapcfg.Xds.RingPattern);
                    }
                    if (!this.xds.Softkeys.Equals(FrmMain.PrjData.Dapcfg.Xds.Softkeys, StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.changes.Append("\nSoftkeys       : N=");
                        this.changes.Append(this.xds.Softkeys);
                        this.changes.Append(" O=");
                        this.changes.Append(FrmMain.PrjData.Dapcfg.Xds.Softkeys);
                    }
                    if (this.xds.SwapG711Codec != FrmMain.PrjData.Dapcfg.Xds.SwapG711Codec)
                    {
                        this.changes.AppendFormat("\nSwapG711Codec   : N={0} O={1}", this.xds.SwapG711Codec, FrmMain.PrjData.Dapcfg.Xds.SwapG711Codec);
                    }
                    if (!this.xds.ThreePartyConferenceDigit.Equals(FrmMain.PrjData.Dapcfg.Xds.ThreePartyConferenceDigit, StringComparison.InvariantCultureIgnoreCase))
                    {
                        this.changes.Append("\nTpCd           : N=");
                        this.changes.Append(this.xds.ThreePartyConferenceDigit);
                        this.changes.Append(" O=");
                        this.changes.Append(FrmMain.PrjData.Dapcfg.Xds.ThreePartyConferenceDigit);
                    }
                }
            }
            // When nothing changed, the next activation reloads from the project; when something
            // changed, the pending edits are kept on screen.
            this.firstTime = !configChanged;
            return configChanged;
        }

        /// <summary>
        /// Returns the log from the last ConfigurationChanged call that was not ignored.
        /// </summary>
        public string GetChanges()
        {
            return this.changes.ToString();
        }

        /// <summary>
        /// Also sets firstTime, so the first activation that is not ignored reloads the controls.
        /// </summary>
        public void IgnoreChanges(bool ignore)
        {
            this.ignoreChanges = ignore;
            this.firstTime = true;
        }

        /// <summary>
        /// Discards the edits by reloading every control from the project's Xds.
        /// </summary>
        public void RestoreConfiguration()
        {
            Diag.TraceProgramFlow();
            this.CurrentConfiguration();
        }

        /// <summary>
        /// Puts every control back to its default choice and then calls its handler directly, so
        /// the working copy follows even when setting the control raises no change event. Returns
        /// whether the advanced panel is visible afterwards.
        /// </summary>
        public bool RestoreDefaultConfiguration()
        {
            Diag.TraceProgramFlow();
            // Count - 1 is the last item, "#", in the closing digit list.
            MyForm.SetComboBoxListIndex(this.ComboBoxHsCloseDigit, this.ComboBoxHsCloseDigit.Items.Count - 1);
            this.ComboBoxHsCloseDigit_SelectedIndexChanged(this, null);
            MyForm.SetComboBoxListIndex(this.ComboBoxMultiLine, 0);
            this.ComboBoxMultiLine_SelectedIndexChanged(this, null);
            MyForm.SetComboBoxListIndex(this.ComboBoxMwiMode, 2);
            this.ComboBoxMwiMode_SelectedIndexChanged(this, null);
            MyForm.SetComboBoxListIndex(this.ComboBoxNr, 0);
            this.ComboBoxNr_SelectedIndexChanged(this, null);
            MyForm.SetComboBoxListIndex(this.ComboBoxReject, 0);
            this.ComboBoxReject_SelectedIndexChanged(this, null);
            MyForm.SetComboBoxListIndex(this.ComboBoxRing, -1);
            this.ComboBoxRing_SelectedIndexChanged(this, null);
            // Each digit box goes to its last item, "None"; once all four are there, the soft key
            // string is empty.
            for (int i = 0; i <= this.comboBoxDigit.GetUpperBound(0); i++)
            {
                MyForm.SetComboBoxListIndex(this.comboBoxDigit[i], this.comboBoxDigit[i].Items.Count - 1);
                this.ComboBoxDigit_SelectedIndexChanged(this, null);
            }
            // Count - 2 selects "*", the entry before "#".
            MyForm.SetComboBoxListIndex(this.ComboBoxTpcd, this.ComboBoxTpcd.Items.Count - 2);
            this.ComboBoxTpcd_SelectedIndexChanged(this, null);
            this.CheckBoxHsEnabled.Checked = false;
            this.CheckBoxHsEnabled_CheckedChanged(this, null);
            // The codec swap option defaults to on, unlike the other check boxes.
            this.CheckBoxH245.Checked = true;
            this.CheckBoxH245_CheckedChanged(this, null);
            this.CheckBoxOwnNumber.Checked = false;
            this.CheckBoxOwnNumber_CheckedChanged(this, null);
            this.TextBoxConferenceId.Text = string.Empty;
            this.TextBoxConferenceId_TextChanged(this, null);
            this.TextBoxConferenceIp.Text = string.Empty;
            this.TextBoxConferenceIp_TextChanged(this, null);
            this.TextBoxHsPrefix.Text = string.Empty;
            this.TextBoxHsPrefix_TextChanged(this, null);
            this.TextBoxMtd.Text = "0";
            this.TextBoxMtd_TextChanged(this, null);
            this.TextBoxNoCli.Text = string.Empty;
            this.TextBoxNoCli_TextChanged(this, null);
            // Toggles the panel when its visibility equals the ShowButtonMore setting, so with the
            // More button available the panel ends hidden and without it the panel ends shown.
            if (FrmMain.Dccfg.ShowButtonMore == this.PanelMore.Visible)
            {
                this.ShowOrHideAdvancedSettings();
            }
            return this.PanelMore.Visible;
        }

        /// <summary>
        /// Flips the advanced panel and returns its new visibility; callers check the current state
        /// before calling it.
        /// </summary>
        public bool ShowOrHideAdvancedSettings()
        {
            Diag.TraceProgramFlow();
            this.PanelMore.Visible = !this.PanelMore.Visible;
            return this.PanelMore.Visible;
        }

        /// <summary>
        /// Checks the entries before applying and stops at the first problem, showing a warning and
        /// focusing that control. The order is: subscription prefix (only with handset sharing on),
        /// conference IP (only on SIP types and when not empty), tone duration (only when its check
        /// box is on), then duplicate soft key digits.
        /// </summary>
        private bool CheckAllDataIsPresent()
        {
            bool entriesFound = true;
            Diag.TraceProgramFlow();
            // Raised for the whole check, so a message box shown here does not make the Activated
            // handler reload or refocus the form; it is reset at the end on every path.
            FrmMain.IgnoreActivateEvent = true;
            if (this.xds.HandsetSharingEnabled && !General.ValidDigits(this.TextBoxHsPrefix.Text, true))
            {
                entriesFound = false;
                MsgBox.Show(this, General.Format("Invalid subscription prefix ({0}) entered!", new object[] { this.TextBoxHsPrefix.Text }), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.TextBoxHsPrefix.Focus();
            }
            else if (General.IsSipPbx(FrmMain.PrjData.PbxType) && (this.TextBoxConferenceIp.Text.Length > 0) && !Network.ValidIPAddress(this.TextBoxConferenceIp.Text))
            {
                entriesFound = false;
                MsgBox.Show(this, General.Format("Invalid conference IP address ({0}) entered!", new object[] { this.TextBoxConferenceIp.Text }), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                this.TextBoxConferenceIp.Focus();
            }
            else
            {
                // One flag per selectable key. The digit lists hold 0 to 9, "*" and "None", which
                // is 12 items, so the array has 11 slots for indexes 0 to 10, and "None" never
                // needs one.
                bool[] b = new bool[this.comboBoxDigit[0].Items.Count - 1];
                // Uses the label text without its " :" as the field name and passes 10 and 9999
                // (0x270f) to ValidateValue for the duration box; a false result fails the check.
                if (this.CheckBoxMtd.Checked && !General.ValidateValue(this.LabelMtd.Text.Replace(" :", string.Empty), this.TextBoxMtd, 10, 0x270f))
                {
                    entriesFound = false;
                }
                else
                {
                    b.Initialize();
                    for (int i = 0; i <= this.comboBoxDigit.GetUpperBound(0); i++)
                    {
                        // Boxes left at "None" are skipped, so several unused soft keys do not
                        // count as duplicates.
                        if (this.comboBoxDigit[i].SelectedIndex != (this.comboBoxDigit[i].Items.Count - 1))
                        {
                            // Example: boxes set to 3, None, 3, None mark slot 3 at the first box
                            // and find it already set at the third. The user is warned that digit
                            // 3 is used more than once, and the third box gets the focus.
                            if (b[this.comboBoxDigit[i].SelectedIndex])
                            {
                                entriesFound = false;
                                MsgBox.Show(this, General.Format("Digit {0} is used more than once!", new object[] { this.comboBoxDigit[i].Text }), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                this.comboBoxDigit[i].Focus();
                                break;
                            }
                            b[this.comboBoxDigit[i].SelectedIndex] = true;
                        }
                    }
                }
            }
            FrmMain.IgnoreActivateEvent = false;
            return entriesFound;
        }

        private void CheckBoxH245_CheckedChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.xds.SwapG711Codec = this.CheckBoxH245.Checked;
        }

        /// <summary>
        /// Keeps the label's enabled state in step with the check box, which CurrentConfiguration
        /// enables only when mlm is set.
        /// </summary>
        private void CheckBoxH245_EnabledChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.LabelH245.Enabled = this.CheckBoxH245.Enabled;
        }

        /// <summary>
        /// Passes the matching label to the shared MyForm helpers on focus enter and leave, as each
        /// of the four check boxes on this form does.
        /// </summary>
        private void CheckBoxH245_Enter(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            MyForm.CheckBoxEnter(this.LabelH245);
        }

        private void CheckBoxH245_Leave(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            MyForm.CheckBoxLeave(this.LabelH245);
        }

        /// <summary>
        /// Stores the sharing flag and enables the prefix and closing digit controls, with their
        /// labels, only while sharing is on. The Load handler calls it once to set this initial
        /// enabled state.
        /// </summary>
        private void CheckBoxHsEnabled_CheckedChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.xds.HandsetSharingEnabled = this.CheckBoxHsEnabled.Checked;
            this.LabelCd.Enabled = this.CheckBoxHsEnabled.Checked;
            this.LabelPrefix.Enabled = this.CheckBoxHsEnabled.Checked;
            this.ComboBoxHsCloseDigit.Enabled = this.CheckBoxHsEnabled.Checked;
            this.TextBoxHsPrefix.Enabled = this.CheckBoxHsEnabled.Checked;
        }

        private void CheckBoxHsEnabled_Enter(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            MyForm.CheckBoxEnter(this.LabelHsEnabled);
        }

        private void CheckBoxHsEnabled_Leave(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            MyForm.CheckBoxLeave(this.LabelHsEnabled);
        }

        /// <summary>
        /// Enables the duration box and its labels with the check box. Unchecking stores
        /// int.MinValue, the marker for no value, but keeps the text; checking parses the text
        /// again so the stored value follows it.
        /// </summary>
        private void CheckBoxMtd_CheckedChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.LabelMtd.Enabled = this.CheckBoxMtd.Checked;
            this.LabelMsec.Enabled = this.CheckBoxMtd.Checked;
            this.TextBoxMtd.Enabled = this.CheckBoxMtd.Checked;
            if (!this.CheckBoxMtd.Checked)
            {
                this.xds.MaxToneDuration = int.MinValue;
            }
            else
            {
                this.TextBoxMtd_TextChanged(this, null);
            }
        }

        private void CheckBoxMtd_Enter(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            MyForm.CheckBoxEnter(this.LabelMtd);
        }

        private void CheckBoxMtd_Leave(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            MyForm.CheckBoxLeave(this.LabelMtd);
        }

        private void CheckBoxOwnNumber_CheckedChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.xds.OwnNumber = this.CheckBoxOwnNumber.Checked;
        }

        private void CheckBoxOwnNumber_EnabledChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.LabelOwnNumber.Enabled = this.CheckBoxOwnNumber.Enabled;
        }

        private void CheckBoxOwnNumber_Enter(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            MyForm.CheckBoxEnter(this.LabelOwnNumber);
        }

        private void CheckBoxOwnNumber_Leave(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            MyForm.CheckBoxLeave(this.LabelOwnNumber);
        }

        /// <summary>
        /// Leaves the key to the combo box's default handling.
        /// </summary>
        private void ComboBoxDigit_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = false;
        }

        /// <summary>
        /// Rebuilds the whole soft key string from all four boxes, so a change in any box, or a
        /// direct call with null arguments, gives the same result.
        /// </summary>
        private void ComboBoxDigit_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.xds.Softkeys = this.CreateSoftKeysString();
        }

        private void ComboBoxHsCloseDigit_SelectedIndexChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.xds.HandsetSharingCloseSign = this.ComboBoxHsCloseDigit.Text;
        }

        /// <summary>
        /// Stores the new multiline mode and, outside a load, reacts to the choice.
        /// MultipleRingGroups and multilineWithLinePreSelectionOnly only show a warning, and only
        /// when expert mode is off. multilineWithLinPreSelection on PBX types 3 and 11 asks for
        /// confirmation and restores the previous mode when the answer is No.
        /// </summary>
        private void ComboBoxMultiLine_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Read before the working copy is overwritten, so a declined confirmation can restore
            // it.
            int oldMultiLineMode = this.xds.MultiLineMode;
            Diag.TraceProgramFlow();
            this.xds.MultiLineMode = this.ComboBoxMultiLine.SelectedIndex;
            // Skipped during CurrentConfiguration, so project values load without dialogs.
            if (!this.ignoreEvent)
            {
                switch (((XdsConfig.MultiLineTypes) this.ComboBoxMultiLine.SelectedIndex))
                {
                    case XdsConfig.MultiLineTypes.MultipleRingGroups:
                    case XdsConfig.MultiLineTypes.multilineWithLinePreSelectionOnly:
                        if (!FrmMain.ExpertMode)
                        {
                            // Raised so that closing the message box does not make the Activated
                            // handler reload or refocus the form.
                            FrmMain.IgnoreActivateEvent = true;
                            MsgBox.Show(this, General.Format("Multiline mode for multiple ring groups is only supported after consulting development department of {0}!", new object[] { FrmMain.Dccfg.OemCodeName }), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        return;

                    case XdsConfig.MultiLineTypes.multilineWithLinPreSelection:
                        if ((FrmMain.PrjData.PbxType == 3) || (FrmMain.PrjData.PbxType == 11))
                        {
                            FrmMain.IgnoreActivateEvent = true;
                            if (MsgBox.Show(this, "Important!\n\nPlease check if CM08>199 is set to 1 else it is not possible to answer incoming calls.\nDo you want to continue?", General.AppWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                            {
                                // Both the combo box and the working copy are reset, so they stay
                                // in agreement with the previous value.
                                MyForm.SetComboBoxListIndex(this.ComboBoxMultiLine, oldMultiLineMode);
                                this.xds.MultiLineMode = oldMultiLineMode;
                            }
                        }
                        return;
                }
            }
        }

        private void ComboBoxMwiMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.xds.MwiMode = this.ComboBoxMwiMode.SelectedIndex;
        }

        private void ComboBoxNr_SelectedIndexChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.xds.NotReachableAction = this.ComboBoxNr.SelectedIndex;
        }

        private void ComboBoxReject_SelectedIndexChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.xds.RejectAction = this.ComboBoxReject.SelectedIndex;
        }

        private void ComboBoxRing_SelectedIndexChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.xds.RingPattern = this.ComboBoxRing.SelectedIndex;
        }

        private void ComboBoxTpcd_SelectedIndexChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.xds.ThreePartyConferenceDigit = this.ComboBoxTpcd.Text;
        }

        /// <summary>
        /// Builds the soft key definition as comma-separated digit-index pairs and skips boxes set
        /// to "None". Example: boxes 5, None, *, None give "5-0,*-2"; with all four at None the
        /// result is empty.
        /// </summary>
        private string CreateSoftKeysString()
        {
            StringBuilder softKeys = new StringBuilder();
            Diag.TraceProgramFlow();
            for (int i = 0; i <= this.comboBoxDigit.GetUpperBound(0); i++)
            {
                if (this.comboBoxDigit[i].SelectedIndex != (this.comboBoxDigit[i].Items.Count - 1))
                {
                    if (softKeys.Length > 0)
                    {
                        softKeys.Append(",");
                    }
                    softKeys.AppendFormat("{0}-{1}", this.comboBoxDigit[i].Text, i);
                }
            }
            return softKeys.ToString();
        }

        /// <summary>
        /// Loads every control from the project's Xds and sets which controls are enabled or
        /// visible for the PBX type. ignoreEvent is held during the load and cleared afterwards,
        /// even when an exception is caught and logged.
        /// </summary>
        private void CurrentConfiguration()
        {
            bool ring = false;
            bool mlm = false;
            bool sip = false;
            Diag.TraceProgramFlow();
            // Clears any pending ignore request, so the next check compares again.
            this.ignoreChanges = false;
            this.ignoreEvent = true;
            try
            {
                this.LabelName.Text = FrmMain.PrjData.SystemName;
                // PBX types 3 and 11 set ring and mlm, 5 and 12 set mlm only, and 6, 8, 9 and 10
                // set sip; any other type leaves all three false.
                switch (FrmMain.PrjData.PbxType)
                {
                    case 3:
                    case 11:
                        ring = true;
                        mlm = true;
                        break;

                    case 5:
                    case 12:
                        mlm = true;
                        break;

                    case 6:
                    case 8:
                    case 9:
                    case 10:
                        sip = true;
                        break;
                }
                // Disabling CheckBoxH245 also disables its label through the EnabledChanged
                // handler.
                this.CheckBoxH245.Enabled = mlm;
                this.ComboBoxMultiLine.Enabled = this.LabelMultiLine.Enabled = mlm;
                this.ComboBoxNr.Enabled = this.LabelNr.Enabled = mlm;
                this.ComboBoxReject.Enabled = this.LabelReject.Enabled = mlm;
                this.ComboBoxRing.Enabled = this.LabelRing.Enabled = this.LabelNote.Visible = ring;
                // The tone duration controls appear only with mlm set and either expert mode on or
                // a stored duration above zero, so a configured value is not hidden.
                this.CheckBoxMtd.Visible = mlm && (FrmMain.ExpertMode || (FrmMain.PrjData.Dapcfg.Xds.MaxToneDuration > 0));
                this.LabelMtd.Visible = mlm && (FrmMain.ExpertMode || (FrmMain.PrjData.Dapcfg.Xds.MaxToneDuration > 0));
                this.LabelMsec.Visible = mlm && (FrmMain.ExpertMode || (FrmMain.PrjData.Dapcfg.Xds.MaxToneDuration > 0));
                this.TextBoxMtd.Visible = mlm && (FrmMain.ExpertMode || (FrmMain.PrjData.Dapcfg.Xds.MaxToneDuration > 0));
                this.ComboBoxMwiMode.Visible = this.LabelMwiMode.Visible = mlm;
                this.LabelConferenceId.Visible = this.TextBoxConferenceId.Visible = sip;
                this.LabelConferenceIp.Visible = this.TextBoxConferenceIp.Visible = sip;
                this.LabelNoCli.Visible = this.TextBoxNoCli.Visible = mlm;
                this.CheckBoxOwnNumber.Visible = mlm;
                this.LabelSoftkeys.Enabled = mlm;
                // Digit boxes and their labels follow LabelSoftkeys, which was just set from mlm.
                for (int i = 0; i <= this.labelSk.GetUpperBound(0); i++)
                {
                    this.comboBoxDigit[i].Enabled = this.LabelSoftkeys.Enabled;
                    this.labelSk[i].Enabled = this.LabelSoftkeys.Enabled;
                }
                // Handset sharing and the conference digit load for every type; the conference ID
                // and IP load only when sip is set.
                CurrentConfigurationHandsetSharing();
                CurrentConfigurationThreePartyConference(sip);
                // With mlm set, the advanced values load from the project; otherwise the advanced
                // lists are set to their default entries and the More button is hidden.
                if (mlm)
                {
                    this.CurrentConfigurationCaltetixSystem(ring);
                    this.SetButtonMoreText(this.PanelMore.Visible);
                    this.ButtonMore.Visible = FrmMain.Dccfg.ShowButtonMore;
                }
                else
                {
                    this.ButtonMore.Visible = false;
                    MyForm.SetComboBoxListIndex(this.ComboBoxMultiLine, 0);
                    this.ComboBoxMultiLine_SelectedIndexChanged(this, null);
                    MyForm.SetComboBoxListIndex(this.ComboBoxNr, 0);
                    this.ComboBoxNr_SelectedIndexChanged(this, null);
                    MyForm.SetComboBoxListIndex(this.ComboBoxReject, 0);
                    this.ComboBoxReject_SelectedIndexChanged(this, null);
                    MyForm.SetComboBoxListIndex(this.ComboBoxRing, -1);
                    this.ComboBoxRing_SelectedIndexChanged(this, null);
                }
                // The ring picture shows only when EnableRingPattern is off, expert mode is off
                // and the type does not set ring.
                this.PictureBoxRing.Visible = (!FrmMain.Dccfg.EnableRingPattern && !FrmMain.ExpertMode) && !ring;
                // Unknown data from the project is copied into the working copy so that it
                // compares equal and is not lost. It is cleared first and added again on every
                // load.
                this.xds.UnknownData.Clear();
                for (int j = 0; j < FrmMain.PrjData.Dapcfg.Xds.UnknownData.Count; j++)
                {
                    this.xds.UnknownData.Add(FrmMain.PrjData.Dapcfg.Xds.UnknownData[j]);
                }
                this.ToolStripStatusLabelStatus.Text = FrmMain.GetString("ready");
            }
            catch (Exception ex)
            {
                Diag.Except(ex);
            }
            this.ignoreEvent = false;
        }

        /// <summary>
        /// Shows or hides the advanced panel to match more, which is forced to true when
        /// ShowButtonMore is off, so in that case the panel is always shown. A non-empty data text
        /// is shown as an update notice, except for a new system.
        /// </summary>
        private void CurrentConfigurationHandleMoreAndModified(bool more, string data)
        {
            Diag.TraceProgramFlow();
            if (!FrmMain.Dccfg.ShowButtonMore)
            {
                more = true;
            }
            if (more != this.PanelMore.Visible)
            {
                this.ShowOrHideAdvancedSettings();
            }
            if ((data.Length > 0) && !FrmMain.PrjData.NewSystem)
            {
                FrmMain.IgnoreActivateEvent = true;
                MsgBox.Show(this, General.Format("The following item is updated:\n{0}", new object[] { data }), General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Loads the handset sharing values into the controls and the working copy, then maps the
        /// stored closing sign to its list index.
        /// </summary>
        private void CurrentConfigurationHandsetSharing()
        {
            this.CheckBoxHsEnabled.Checked = FrmMain.PrjData.Dapcfg.Xds.HandsetSharingEnabled;
            this.CheckBoxHsEnabled_CheckedChanged(this, null);
            this.TextBoxHsPrefix.Text = FrmMain.PrjData.Dapcfg.Xds.HandsetSharingPrefix;
            this.TextBoxHsPrefix_TextChanged(this, null);
            // An empty stored sign is replaced with the default data's sign in FrmMain.PrjData
            // itself, not only in the working copy.
            if (FrmMain.PrjData.Dapcfg.Xds.HandsetSharingCloseSign.Length == 0)
            {
                FrmMain.PrjData.Dapcfg.Xds.HandsetSharingCloseSign = FrmMain.DefData.Xds.HandsetSharingCloseSign;
            }
            switch (FrmMain.PrjData.Dapcfg.Xds.HandsetSharingCloseSign)
            {
                case "*":
                    MyForm.SetComboBoxListIndex(this.ComboBoxHsCloseDigit, 10);
                    break;

                case "#":
                    MyForm.SetComboBoxListIndex(this.ComboBoxHsCloseDigit, 11);
                    break;

                default:
                    // A digit maps to its list position by subtracting 0x30, the code of '0',
                    // because the list was filled with General.Chr of 0x30 upward; a stored "7"
                    // selects index 7.
                    MyForm.SetComboBoxListIndex(this.ComboBoxHsCloseDigit, General.Asc(FrmMain.PrjData.Dapcfg.Xds.HandsetSharingCloseSign) - 0x30);
                    break;
            }
            this.ComboBoxHsCloseDigit_SelectedIndexChanged(this, null);
        }

        /// <summary>
        /// Loads the advanced values for types with mlm set. A stored value inside its list's range
        /// selects that entry, and one outside falls back to the default entry. modified records
        /// whether anything non-default was loaded, which opens the advanced panel, and changes
        /// collects notices about values this method altered.
        /// </summary>
        private void CurrentConfigurationCaltetixSystem(bool caltetix2000Ips)
        {
            StringBuilder changes = new StringBuilder();
            bool modified = false;
            // Only values above 0 count as modified, since index 0 is the default entry; a stored
            // NotReachableAction of 2 selects the third entry and sets modified.
            if ((FrmMain.PrjData.Dapcfg.Xds.NotReachableAction > 0) && (FrmMain.PrjData.Dapcfg.Xds.NotReachableAction < this.ComboBoxNr.Items.Count))
            {
                modified = true;
                MyForm.SetComboBoxListIndex(this.ComboBoxNr, FrmMain.PrjData.Dapcfg.Xds.NotReachableAction);
            }
            else
            {
                MyForm.SetComboBoxListIndex(this.ComboBoxNr, 0);
            }
            this.ComboBoxNr_SelectedIndexChanged(this, null);
            if ((FrmMain.PrjData.Dapcfg.Xds.RejectAction > 0) && (FrmMain.PrjData.Dapcfg.Xds.RejectAction < this.ComboBoxReject.Items.Count))
            {
                modified = true;
                MyForm.SetComboBoxListIndex(this.ComboBoxReject, FrmMain.PrjData.Dapcfg.Xds.RejectAction);
            }
            else
            {
                MyForm.SetComboBoxListIndex(this.ComboBoxReject, 0);
            }
            this.ComboBoxReject_SelectedIndexChanged(this, null);
            if ((FrmMain.PrjData.Dapcfg.Xds.MultiLineMode > 0) && (FrmMain.PrjData.Dapcfg.Xds.MultiLineMode < this.ComboBoxMultiLine.Items.Count))
            {
                modified = true;
                MyForm.SetComboBoxListIndex(this.ComboBoxMultiLine, FrmMain.PrjData.Dapcfg.Xds.MultiLineMode);
            }
            else if ((FrmMain.PrjData.PbxType == 5) || (FrmMain.PrjData.PbxType == 12))
            {
                // For PBX types 5 and 12, a stored mode outside the accepted range is replaced
                // with index 2 and reported to the user as an updated item.
                modified = true;
                MyForm.SetComboBoxListIndex(this.ComboBoxMultiLine, 2);
                changes.AppendFormat("\n- Multiline mode from {0} into {1}", (XdsConfig.MultiLineTypes) FrmMain.PrjData.Dapcfg.Xds.MultiLineMode, (XdsConfig.MultiLineTypes) this.xds.MultiLineMode);
            }
            else
            {
                MyForm.SetComboBoxListIndex(this.ComboBoxMultiLine, 0);
            }
            this.ComboBoxMultiLine_SelectedIndexChanged(this, null);
            // The ring pattern list loads only when ring is set; otherwise it keeps its current
            // selection.
            if (caltetix2000Ips)
            {
                if ((FrmMain.PrjData.Dapcfg.Xds.RingPattern > 0) && (FrmMain.PrjData.Dapcfg.Xds.RingPattern < this.ComboBoxRing.Items.Count))
                {
                    modified = true;
                    MyForm.SetComboBoxListIndex(this.ComboBoxRing, FrmMain.PrjData.Dapcfg.Xds.RingPattern);
                }
                else
                {
                    MyForm.SetComboBoxListIndex(this.ComboBoxRing, 0);
                }
                this.ComboBoxRing_SelectedIndexChanged(this, null);
            }
            // Any non-empty stored soft key string counts as modified, even when none of its
            // entries matches the pattern.
            if (FrmMain.PrjData.Dapcfg.Xds.Softkeys.Length > 0)
            {
                string[] keys = FrmMain.PrjData.Dapcfg.Xds.Softkeys.Split(new char[] { ',' });
                modified = true;
                if (keys.GetUpperBound(0) >= 0)
                {
                    for (int i = 0; i <= keys.GetUpperBound(0); i++)
                    {
                        // Matches entries shaped like "5-2" or "*-0": one key character, a dash,
                        // and the soft key index 0 to 3 that names the box to set. Entries that do
                        // not match are logged and skipped, and boxes that no entry names keep
                        // their earlier selection.
                        if (Regex.IsMatch(keys[i], "^[0-9(*)(#)]?-[0-3]?$"))
                        {
                            // The text after the dash is the box index; "*-3" gives j = 3 and
                            // selects "*" (index 10) in the fourth box.
                            int j = int.Parse(keys[i].Substring(2), CultureInfo.InvariantCulture);
                            switch (keys[i].Substring(0, 1))
                            {
                                case "*":
                                    MyForm.SetComboBoxListIndex(this.comboBoxDigit[j], 10);
                                    continue;

                                case "#":
                                    MyForm.SetComboBoxListIndex(this.comboBoxDigit[j], 11);
                                    continue;
                            }
                            // A digit selects the entry with the same number, so "4-1" puts index
                            // 4 into the second box.
                            MyForm.SetComboBoxListIndex(this.comboBoxDigit[j], int.Parse(keys[i].Substring(0, 1), CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            Diag.Except(General.Format("Invalid softkey definition ({0}) found", new object[] { keys[i] }));
                        }
                    }
                }
            }
            else
            {
                // Without a stored string, all four boxes are set to "None".
                for (int k = 0; k <= this.comboBoxDigit.GetUpperBound(0); k++)
                {
                    MyForm.SetComboBoxListIndex(this.comboBoxDigit[k], this.comboBoxDigit[k].Items.Count - 1);
                }
            }
            // One handler call rebuilds the working string from all four boxes once parsing is
            // done.
            this.ComboBoxDigit_SelectedIndexChanged(this, null);
            // A duration above zero turns the option on; zero, a negative value or the
            // int.MinValue marker leave it off.
            this.CheckBoxMtd.Checked = FrmMain.PrjData.Dapcfg.Xds.MaxToneDuration > 0;
            this.CheckBoxMtd_CheckedChanged(this, null);
            // int.MinValue shows as an empty box; any other stored number, including 0, is shown
            // as text.
            if (FrmMain.PrjData.Dapcfg.Xds.MaxToneDuration != int.MinValue)
            {
                this.TextBoxMtd.Text = FrmMain.PrjData.Dapcfg.Xds.MaxToneDuration.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                this.TextBoxMtd.Text = string.Empty;
            }
            this.TextBoxMtd_TextChanged(this, null);
            this.TextBoxNoCli.Text = FrmMain.PrjData.Dapcfg.Xds.NoCli;
            this.TextBoxNoCli_TextChanged(this, null);
            // Any stored mode from 0 to 2 marks modified; other values fall back to 2, the last
            // MWI entry, without marking it.
            if ((FrmMain.PrjData.Dapcfg.Xds.MwiMode >= 0) && (FrmMain.PrjData.Dapcfg.Xds.MwiMode <= 2))
            {
                modified = true;
                MyForm.SetComboBoxListIndex(this.ComboBoxMwiMode, FrmMain.PrjData.Dapcfg.Xds.MwiMode);
            }
            else
            {
                MyForm.SetComboBoxListIndex(this.ComboBoxMwiMode, 2);
            }
            this.ComboBoxMwiMode_SelectedIndexChanged(this, null);
            this.CheckBoxH245.Checked = FrmMain.PrjData.Dapcfg.Xds.SwapG711Codec;
            this.CheckBoxH245_CheckedChanged(this, null);
            // Each of these check boxes counts as modified only when it is on.
            modified |= this.CheckBoxH245.Checked;
            this.CheckBoxOwnNumber.Checked = FrmMain.PrjData.Dapcfg.Xds.OwnNumber;
            this.CheckBoxOwnNumber_CheckedChanged(this, null);
            modified |= this.CheckBoxOwnNumber.Checked;
            this.CurrentConfigurationHandleMoreAndModified(modified, changes.ToString());
        }

        /// <summary>
        /// Loads the conference digit for every type and the conference ID and IP only when
        /// sipSystem is true. An empty stored digit is first replaced in the project with the
        /// default data's digit, and digits then map to list indexes as the closing sign does.
        /// </summary>
        private void CurrentConfigurationThreePartyConference(bool sipSystem)
        {
            if (FrmMain.PrjData.Dapcfg.Xds.ThreePartyConferenceDigit.Length == 0)
            {
                FrmMain.PrjData.Dapcfg.Xds.ThreePartyConferenceDigit = FrmMain.DefData.Xds.ThreePartyConferenceDigit;
            }
            switch (FrmMain.PrjData.Dapcfg.Xds.ThreePartyConferenceDigit)
            {
                case "*":
                    MyForm.SetComboBoxListIndex(this.ComboBoxTpcd, 10);
                    break;

                case "#":
                    MyForm.SetComboBoxListIndex(this.ComboBoxTpcd, 11);
                    break;

                default:
                    MyForm.SetComboBoxListIndex(this.ComboBoxTpcd, General.Asc(FrmMain.PrjData.Dapcfg.Xds.ThreePartyConferenceDigit) - 0x30);
                    break;
            }
            this.ComboBoxTpcd_SelectedIndexChanged(this, null);
            if (sipSystem)
            {
                this.TextBoxConferenceId.Text = FrmMain.PrjData.Dapcfg.Xds.ConferenceId;
                this.TextBoxConferenceId_TextChanged(this, null);
                this.TextBoxConferenceIp.Text = FrmMain.PrjData.Dapcfg.Xds.ConferenceIPAddress;
                this.TextBoxConferenceIp_TextChanged(this, null);
            }
        }

        /// <summary>
        /// Handles activation unless IgnoreActivateEvent or ignoreChanges is set. It reloads the
        /// controls from the project only when firstTime is set, and on every handled activation it
        /// refreshes the status bar and menu buttons and focuses the handset sharing check box.
        /// Both flags are cleared at the end, even after a logged exception, so each one suppresses
        /// a single activation.
        /// </summary>
        private void FrmPbxSettings_Activated(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            try
            {
                if (!FrmMain.IgnoreActivateEvent && !this.ignoreChanges)
                {
                    this.UpdateStatusBar();
                    if (this.firstTime)
                    {
                        this.firstTime = false;
                        this.CurrentConfiguration();
                    }
                    this.EnableOrDisableTopMenuButtons(FrmMain.PrjData.PbxType, true, FrmMain.PrjData.IsPCLessMode());
                    this.EnableOrDisableSomeLeftMenuButtons(false, false);
                    this.CheckBoxHsEnabled.Focus();
                }
            }
            catch (Exception ex)
            {
                Diag.Except(ex);
            }
            FrmMain.IgnoreActivateEvent = false;
            this.ignoreChanges = false;
        }

        /// <summary>
        /// Asks whether to keep unsaved changes when the form is closed. Closes caused by a Windows
        /// shutdown, Task Manager or an application exit call return at once, without the prompt.
        /// </summary>
        private void FrmPbxSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            Diag.TraceProgramFlow();
            switch (e.CloseReason)
            {
                case CloseReason.WindowsShutDown:
                case CloseReason.TaskManagerClosing:
                case CloseReason.ApplicationExitCall:
                    return;
            }
            if (this.ConfigurationChanged())
            {
                FrmMain.IgnoreActivateEvent = true;
                switch (MsgBox.Show(this, General.Format("{0}\n\n{1}", new object[] { FrmMain.GetString("configChanged"), FrmMain.GetString("keepChanges") }), General.AppWarning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation))
                {
                    // Yes applies the changes, and the form stays open when validation fails; No
                    // falls through and closes without applying.
                    case DialogResult.Yes:
                        if (!this.ApplyChanges())
                        {
                            e.Cancel = true;
                        }
                        return;

                    case DialogResult.Cancel:
                        e.Cancel = true;
                        return;
                }
            }
        }

        /// <summary>
        /// Creates the working copy and fills every option list; the order of these steps fixes the
        /// list indexes that the other methods rely on.
        /// </summary>
        private void FrmPbxSettings_Load(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // Created before any handler call, since every handler writes into it.
            this.xds = new XdsConfig(FrmMain.DefData);
            this.LabelHeader.Text = "PBX Settings";
            this.LabelHeader.Visible = true;
            this.LabelName.Visible = true;
            this.ButtonApply.Visible = true;
            this.ButtonCancel.Visible = true;
            this.ButtonDefault.Visible = true;
            this.ButtonMore.Visible = true;
            this.CheckBoxHsEnabled_CheckedChanged(this, null);
            // Adds the ten digit characters, codes 0x30 to 0x39, to the closing digit, conference
            // digit and four soft key lists, so each digit's index equals its value.
            for (int i = 0x30; i <= 0x39; i++)
            {
                this.ComboBoxHsCloseDigit.Items.Add(General.Chr(i));
                this.ComboBoxTpcd.Items.Add(General.Chr(i));
                for (int j = 0; j <= this.comboBoxDigit.GetUpperBound(0); j++)
                {
                    this.comboBoxDigit[j].Items.Add(General.Chr(i));
                }
            }
            this.ComboBoxHsCloseDigit.Items.Add("*");
            this.ComboBoxTpcd.Items.Add("*");
            // Both lists are set while "*" is still their last item, so they start on "*" at index
            // 10; "#" is added afterwards at index 11.
            MyForm.SetComboBoxListIndex(this.ComboBoxHsCloseDigit, this.ComboBoxHsCloseDigit.Items.Count - 1);
            MyForm.SetComboBoxListIndex(this.ComboBoxTpcd, this.ComboBoxTpcd.Items.Count - 1);
            this.ComboBoxHsCloseDigit.Items.Add("#");
            this.ComboBoxTpcd.Items.Add("#");
            this.ComboBoxNr.Items.Add("No action (default)");
            this.ComboBoxNr.Items.Add("Clear call");
            this.ComboBoxNr.Items.Add("Clear call and logout not reachable handset");
            this.ComboBoxReject.Items.Add("Clear call (default)");
            this.ComboBoxReject.Items.Add("Restart alerting");
            this.ComboBoxReject.Items.Add("No action");
            this.ComboBoxMultiLine.Items.Add("No multi-line support (default)");
            this.ComboBoxMultiLine.Items.Add("Multi-line enabled (call pickup mode e.g. for MRG)");
            this.ComboBoxMultiLine.Items.Add("Multi-line with line pre-selection");
            this.ComboBoxMultiLine.Items.Add("Multi-line enabled with delayed set up and release for MRG");
            this.ComboBoxMultiLine.Items.Add("Multi-line with line pre-selection only");
            // Ring patterns 0 to 8, with the first relabelled as the default, so the SelectedIndex
            // stored as RingPattern equals the pattern number.
            for (int k = 0; k <= 8; k++)
            {
                this.ComboBoxRing.Items.Add(k.ToString(CultureInfo.InvariantCulture));
            }
            ComboBox.ObjectCollection items = this.ComboBoxRing.Items;
            items[0] = items[0] + "  (default)";
            // Each soft key list ends with "*" at 10 and "None" at 11 and starts on "None"; these
            // lists have no "#" entry.
            for (int l = 0; l <= this.comboBoxDigit.GetUpperBound(0); l++)
            {
                this.comboBoxDigit[l].Items.Add("*");
                this.comboBoxDigit[l].Items.Add("None");
                MyForm.SetComboBoxListIndex(this.comboBoxDigit[l], this.comboBoxDigit[l].Items.Count - 1);
                this.ToolTipPbxSettings.SetToolTip(this.comboBoxDigit[l], "Translate the dialled digit into a softkey.");
            }
            this.ComboBoxMwiMode.Items.Add("Led steady on");
            this.ComboBoxMwiMode.Items.Add("Led blinking");
            this.ComboBoxMwiMode.Items.Add("Led blinking or steady on");
            // MWI mode starts on index 2, the last of its three entries.
            MyForm.SetComboBoxListIndex(this.ComboBoxMwiMode, 2);
            base.CustomizeForm(base.Controls);
            base.EnableOrDisableLeftMenuButtons(FrmMain.FormIDs.PbxSettings);
        }

        /// <summary>
        /// On a right click, sets up the ping menu item from the clicked box: enabled, with the
        /// address in its text, when the box holds a valid IP; otherwise disabled, with the generic
        /// text.
        /// </summary>
        private void IPTextBoxAddress_MouseDown(object sender, MouseEventArgs e)
        {
            Diag.TraceProgramFlow();
            if (e.Button == MouseButtons.Right)
            {
                TextBox textBox = (TextBox) sender;
                if (Network.ValidIPAddress(textBox.Text))
                {
                    this.ToolStripMenuItemPing.Enabled = true;
                    this.ToolStripMenuItemPing.Text = General.Format("Ping {0}", new object[] { textBox.Text });
                }
                else
                {
                    this.ToolStripMenuItemPing.Enabled = false;
                    this.ToolStripMenuItemPing.Text = "Ping IP address";
                }
            }
        }

        /// <summary>
        /// Clicking the label flips its check box, which raises CheckedChanged and so updates the
        /// working copy, as the other three label click handlers do.
        /// </summary>
        private void LabelH245_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.CheckBoxH245.Checked = !this.CheckBoxH245.Checked;
        }

        private void LabelHsEnabled_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.CheckBoxHsEnabled.Checked = !this.CheckBoxHsEnabled.Checked;
        }

        private void LabelMtd_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.CheckBoxMtd.Checked = !this.CheckBoxMtd.Checked;
        }

        private void LabelOwnNumber_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.CheckBoxOwnNumber.Checked = !this.CheckBoxOwnNumber.Checked;
        }

        /// <summary>
        /// Draws a box 27 (0x1b) pixels high, from 4 pixels left of the panel to 4 pixels past its
        /// right edge. Only its top and bottom lines fall inside the panel, so they frame the
        /// heading band.
        /// </summary>
        private void PanelMore_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(base.LineColor, 1f))
            {
                e.Graphics.DrawRectangle(pen, -4, 0, this.PanelMore.Width + 8, 0x1b);
            }
        }

        private void TextBoxConferenceId_TextChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.xds.ConferenceId = this.TextBoxConferenceId.Text;
        }

        private void TextBoxConferenceIp_TextChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.xds.ConferenceIPAddress = this.TextBoxConferenceIp.Text;
        }

        private void TextBoxHsPrefix_TextChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.xds.HandsetSharingPrefix = this.TextBoxHsPrefix.Text;
        }

        /// <summary>
        /// Hands key presses to the shared numeric filter of the base form.
        /// </summary>
        private void TextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            base.NumericTextBox(sender, e);
        }

        /// <summary>
        /// Stores the duration typed in the box; an empty box stores int.MinValue, the marker for
        /// no value.
        /// </summary>
        private void TextBoxMtd_TextChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            if (this.TextBoxMtd.Text.Length == 0)
            {
                this.xds.MaxToneDuration = int.MinValue;
            }
            else
            {
                // TextBoxMtd accepts only numeric key presses and at most 4 characters, so this
                // parse expects a plain number of up to 9999. Text that is not a number is stored
                // as the "no value" marker.
                int value;
                this.xds.MaxToneDuration = int.TryParse(this.TextBoxMtd.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : int.MinValue;
            }
        }

        private void TextBoxNoCli_TextChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.xds.NoCli = this.TextBoxNoCli.Text;
        }

        /// <summary>
        /// Pings the address held in the menu item's text, which the right-click handler set.
        /// </summary>
        private void ToolStripMenuItemPing_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            try
            {
                // Splitting the text "Ping", a space and the address on spaces leaves the address
                // at index 1.
                string ipAddressString = ((ToolStripMenuItem) sender).Text.Split(new char[] { ' ' })[1];
                FrmMain.SendPing(ipAddressString);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Diag.Trace(Diag.TraceLevels.Terse, ex);
            }
        }
    }
}
