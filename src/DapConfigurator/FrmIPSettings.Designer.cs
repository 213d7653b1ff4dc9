namespace DapConfigurator
{
    partial class FrmIPSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ToolTipIpSettings = new System.Windows.Forms.ToolTip(this.components);
            this.TextBoxDapPort = new System.Windows.Forms.TextBox();
            this.TextBoxDapIp = new System.Windows.Forms.TextBox();
            this.TextBoxLastDcPort = new System.Windows.Forms.TextBox();
            this.TextBoxDcPort = new System.Windows.Forms.TextBox();
            this.TextBoxDcIp = new System.Windows.Forms.TextBox();
            this.ContextMenuStripIPAddress = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemPing = new System.Windows.Forms.ToolStripMenuItem();
            this.TextBoxGkIp = new System.Windows.Forms.TextBox();
            this.TextBoxGkPort = new System.Windows.Forms.TextBox();
            this.TextBoxLastDapPort = new System.Windows.Forms.TextBox();
            this.TextBoxCdaPort = new System.Windows.Forms.TextBox();
            this.TextBoxCdaIp = new System.Windows.Forms.TextBox();
            this.ButtonAdd = new System.Windows.Forms.Button();
            this.TextBoxMultiGkPort = new System.Windows.Forms.TextBox();
            this.TextBoxMultiGkIp = new System.Windows.Forms.TextBox();
            this.CheckBoxMultiGk = new System.Windows.Forms.CheckBox();
            this.ListBoxGk = new System.Windows.Forms.ListBox();
            this.TextBoxDnrPrefix = new System.Windows.Forms.TextBox();
            this.LabelSystemType = new System.Windows.Forms.Label();
            this.ButtonDefaultMca = new System.Windows.Forms.Button();
            this.ButtonThisIp1 = new System.Windows.Forms.Button();
            this.ButtonThisIp2 = new System.Windows.Forms.Button();
            this.ComboBoxPbx = new System.Windows.Forms.ComboBox();
            this.TextBoxGps1Port = new System.Windows.Forms.TextBox();
            this.TextBoxGps2Port = new System.Windows.Forms.TextBox();
            this.TextBoxGps3Port = new System.Windows.Forms.TextBox();
            this.ButtonMoveUp = new System.Windows.Forms.Button();
            this.ButtonMoveDown = new System.Windows.Forms.Button();
            this.ButtonRemoveGps = new System.Windows.Forms.Button();
            this.ButtonDelete = new System.Windows.Forms.Button();
            this.LabelTo1 = new System.Windows.Forms.Label();
            this.LabelTo2 = new System.Windows.Forms.Label();
            this.LabelDapPort = new System.Windows.Forms.Label();
            this.LabelDapIp = new System.Windows.Forms.Label();
            this.LabelDap = new System.Windows.Forms.Label();
            this.LabelDc = new System.Windows.Forms.Label();
            this.LabelPbx = new System.Windows.Forms.Label();
            this.LabelGkIp = new System.Windows.Forms.Label();
            this.LabelGkPort = new System.Windows.Forms.Label();
            this.LabelDcIp = new System.Windows.Forms.Label();
            this.LabelDcPort = new System.Windows.Forms.Label();
            this.PanelMore = new System.Windows.Forms.Panel();
            this.PictureBoxMultiGk = new System.Windows.Forms.PictureBox();
            this.PictureBoxCda = new System.Windows.Forms.PictureBox();
            this.PictureBoxGps = new System.Windows.Forms.PictureBox();
            this.LabelStripPrefix = new System.Windows.Forms.Label();
            this.CheckBoxStripPrefix = new System.Windows.Forms.CheckBox();
            this.LabelGps = new System.Windows.Forms.Label();
            this.LabelGps3Port = new System.Windows.Forms.Label();
            this.LabelGps2Port = new System.Windows.Forms.Label();
            this.LabelGps1Port = new System.Windows.Forms.Label();
            this.LabelGps3Ip = new System.Windows.Forms.Label();
            this.LabelGps2Ip = new System.Windows.Forms.Label();
            this.LabelGps1Ip = new System.Windows.Forms.Label();
            this.TextBoxGps3Ip = new System.Windows.Forms.TextBox();
            this.TextBoxGps2Ip = new System.Windows.Forms.TextBox();
            this.TextBoxGps1Ip = new System.Windows.Forms.TextBox();
            this.LabelDomain = new System.Windows.Forms.Label();
            this.TextBoxDomain = new System.Windows.Forms.TextBox();
            this.LabelCda = new System.Windows.Forms.Label();
            this.LabelCdaIp = new System.Windows.Forms.Label();
            this.LabelCdaPort = new System.Windows.Forms.Label();
            this.LabelMultiGkPort = new System.Windows.Forms.Label();
            this.LabelMultiGkIp = new System.Windows.Forms.Label();
            this.LabelGkOverview = new System.Windows.Forms.Label();
            this.LabelMultiGk = new System.Windows.Forms.Label();
            this.LabelDnrPrefix = new System.Windows.Forms.Label();
            this.LabelAdvanced = new System.Windows.Forms.Label();
            this.ContextMenuStripIPAddress.SuspendLayout();
            this.PanelMore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxMultiGk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxCda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxGps)).BeginInit();
            this.SuspendLayout();
            // 
            // TextBoxDapPort
            // 
            this.TextBoxDapPort.Location = new System.Drawing.Point(600, 98);
            this.TextBoxDapPort.MaxLength = 5;
            this.TextBoxDapPort.Name = "TextBoxDapPort";
            this.TextBoxDapPort.ReadOnly = true;
            this.TextBoxDapPort.Size = new System.Drawing.Size(57, 20);
            this.TextBoxDapPort.TabIndex = 31;
            this.TextBoxDapPort.TabStop = false;
            this.TextBoxDapPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipIpSettings.SetToolTip(this.TextBoxDapPort, "First port of the port range");
            this.TextBoxDapPort.TextChanged += new System.EventHandler(this.TextBoxDapPort_TextChanged);
            // 
            // TextBoxDapIp
            // 
            this.TextBoxDapIp.Location = new System.Drawing.Point(360, 98);
            this.TextBoxDapIp.MaxLength = 15;
            this.TextBoxDapIp.Name = "TextBoxDapIp";
            this.TextBoxDapIp.Size = new System.Drawing.Size(137, 20);
            this.TextBoxDapIp.TabIndex = 30;
            this.TextBoxDapIp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipIpSettings.SetToolTip(this.TextBoxDapIp, "Enter or modify the multicast address of DAP(s)");
            this.TextBoxDapIp.TextChanged += new System.EventHandler(this.TextBoxDapIp_TextChanged);
            this.TextBoxDapIp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IPTextBoxAddress_MouseDown);
            // 
            // TextBoxLastDcPort
            // 
            this.TextBoxLastDcPort.Location = new System.Drawing.Point(696, 130);
            this.TextBoxLastDcPort.MaxLength = 5;
            this.TextBoxLastDcPort.Name = "TextBoxLastDcPort";
            this.TextBoxLastDcPort.ReadOnly = true;
            this.TextBoxLastDcPort.Size = new System.Drawing.Size(57, 20);
            this.TextBoxLastDcPort.TabIndex = 36;
            this.TextBoxLastDcPort.TabStop = false;
            this.TextBoxLastDcPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipIpSettings.SetToolTip(this.TextBoxLastDcPort, "Last port of the range");
            this.TextBoxLastDcPort.TextChanged += new System.EventHandler(this.TextBoxLastDcPort_TextChanged);
            // 
            // TextBoxDcPort
            // 
            this.TextBoxDcPort.Location = new System.Drawing.Point(600, 130);
            this.TextBoxDcPort.MaxLength = 5;
            this.TextBoxDcPort.Name = "TextBoxDcPort";
            this.TextBoxDcPort.Size = new System.Drawing.Size(57, 20);
            this.TextBoxDcPort.TabIndex = 35;
            this.TextBoxDcPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipIpSettings.SetToolTip(this.TextBoxDcPort, "Enter of modify the first port of the port range");
            this.TextBoxDcPort.TextChanged += new System.EventHandler(this.TextBoxDcPort_TextChanged);
            this.TextBoxDcPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
            // 
            // TextBoxDcIp
            // 
            this.TextBoxDcIp.ContextMenuStrip = this.ContextMenuStripIPAddress;
            this.TextBoxDcIp.Location = new System.Drawing.Point(360, 130);
            this.TextBoxDcIp.MaxLength = 15;
            this.TextBoxDcIp.Name = "TextBoxDcIp";
            this.TextBoxDcIp.Size = new System.Drawing.Size(137, 20);
            this.TextBoxDcIp.TabIndex = 34;
            this.TextBoxDcIp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipIpSettings.SetToolTip(this.TextBoxDcIp, "Enter or modify the IP address of the DAP Controller");
            this.TextBoxDcIp.TextChanged += new System.EventHandler(this.TextBoxDcIp_TextChanged);
            this.TextBoxDcIp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IPTextBoxAddress_MouseDown);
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
            // TextBoxGkIp
            // 
            this.TextBoxGkIp.ContextMenuStrip = this.ContextMenuStripIPAddress;
            this.TextBoxGkIp.Location = new System.Drawing.Point(360, 162);
            this.TextBoxGkIp.MaxLength = 15;
            this.TextBoxGkIp.Name = "TextBoxGkIp";
            this.TextBoxGkIp.Size = new System.Drawing.Size(137, 20);
            this.TextBoxGkIp.TabIndex = 38;
            this.TextBoxGkIp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipIpSettings.SetToolTip(this.TextBoxGkIp, "Enter or modify the IP address of the Gatekeeper");
            this.TextBoxGkIp.TextChanged += new System.EventHandler(this.TextBoxGkIp_TextChanged);
            this.TextBoxGkIp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IPTextBoxAddress_MouseDown);
            // 
            // TextBoxGkPort
            // 
            this.TextBoxGkPort.Location = new System.Drawing.Point(600, 162);
            this.TextBoxGkPort.MaxLength = 5;
            this.TextBoxGkPort.Name = "TextBoxGkPort";
            this.TextBoxGkPort.Size = new System.Drawing.Size(57, 20);
            this.TextBoxGkPort.TabIndex = 39;
            this.TextBoxGkPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipIpSettings.SetToolTip(this.TextBoxGkPort, "Enter or modify the Gatekeeper port");
            this.TextBoxGkPort.TextChanged += new System.EventHandler(this.TextBoxGkPort_TextChanged);
            this.TextBoxGkPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
            // 
            // TextBoxLastDapPort
            // 
            this.TextBoxLastDapPort.Location = new System.Drawing.Point(696, 98);
            this.TextBoxLastDapPort.MaxLength = 5;
            this.TextBoxLastDapPort.Name = "TextBoxLastDapPort";
            this.TextBoxLastDapPort.ReadOnly = true;
            this.TextBoxLastDapPort.Size = new System.Drawing.Size(57, 20);
            this.TextBoxLastDapPort.TabIndex = 32;
            this.TextBoxLastDapPort.TabStop = false;
            this.TextBoxLastDapPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipIpSettings.SetToolTip(this.TextBoxLastDapPort, "Last port of the range");
            this.TextBoxLastDapPort.TextChanged += new System.EventHandler(this.TextBoxLastDapPort_TextChanged);
            // 
            // TextBoxCdaPort
            // 
            this.TextBoxCdaPort.Location = new System.Drawing.Point(496, 32);
            this.TextBoxCdaPort.MaxLength = 5;
            this.TextBoxCdaPort.Name = "TextBoxCdaPort";
            this.TextBoxCdaPort.Size = new System.Drawing.Size(57, 20);
            this.TextBoxCdaPort.TabIndex = 41;
            this.TextBoxCdaPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipIpSettings.SetToolTip(this.TextBoxCdaPort, "Enter of modify the CDA port");
            this.TextBoxCdaPort.TextChanged += new System.EventHandler(this.TextBoxCdaPort_TextChanged);
            this.TextBoxCdaPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
            // 
            // TextBoxCdaIp
            // 
            this.TextBoxCdaIp.ContextMenuStrip = this.ContextMenuStripIPAddress;
            this.TextBoxCdaIp.Location = new System.Drawing.Point(256, 32);
            this.TextBoxCdaIp.MaxLength = 15;
            this.TextBoxCdaIp.Name = "TextBoxCdaIp";
            this.TextBoxCdaIp.Size = new System.Drawing.Size(137, 20);
            this.TextBoxCdaIp.TabIndex = 40;
            this.TextBoxCdaIp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipIpSettings.SetToolTip(this.TextBoxCdaIp, "Enter or modify the IP address of the CDA server");
            this.TextBoxCdaIp.TextChanged += new System.EventHandler(this.TextBoxCdaIp_TextChanged);
            this.TextBoxCdaIp.Leave += new System.EventHandler(this.TextBoxCdaIp_Leave);
            this.TextBoxCdaIp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IPTextBoxAddress_MouseDown);
            // 
            // ButtonAdd
            // 
            this.ButtonAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonAdd.Location = new System.Drawing.Point(255, 206);
            this.ButtonAdd.Name = "ButtonAdd";
            this.ButtonAdd.Size = new System.Drawing.Size(66, 25);
            this.ButtonAdd.TabIndex = 50;
            this.ButtonAdd.Text = "Add";
            this.ToolTipIpSettings.SetToolTip(this.ButtonAdd, "Add the gatekeeper to the list");
            this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            // 
            // TextBoxMultiGkPort
            // 
            this.TextBoxMultiGkPort.Location = new System.Drawing.Point(256, 108);
            this.TextBoxMultiGkPort.MaxLength = 5;
            this.TextBoxMultiGkPort.Name = "TextBoxMultiGkPort";
            this.TextBoxMultiGkPort.Size = new System.Drawing.Size(57, 20);
            this.TextBoxMultiGkPort.TabIndex = 45;
            this.TextBoxMultiGkPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipIpSettings.SetToolTip(this.TextBoxMultiGkPort, "Enter or modify the gatekeeper port");
            this.TextBoxMultiGkPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
            // 
            // TextBoxMultiGkIp
            // 
            this.TextBoxMultiGkIp.ContextMenuStrip = this.ContextMenuStripIPAddress;
            this.TextBoxMultiGkIp.Location = new System.Drawing.Point(256, 84);
            this.TextBoxMultiGkIp.MaxLength = 15;
            this.TextBoxMultiGkIp.Name = "TextBoxMultiGkIp";
            this.TextBoxMultiGkIp.Size = new System.Drawing.Size(137, 20);
            this.TextBoxMultiGkIp.TabIndex = 44;
            this.TextBoxMultiGkIp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipIpSettings.SetToolTip(this.TextBoxMultiGkIp, "Enter or modify the IP address of the gatekeeper");
            this.TextBoxMultiGkIp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IPTextBoxAddress_MouseDown);
            // 
            // CheckBoxMultiGk
            // 
            this.CheckBoxMultiGk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxMultiGk.Location = new System.Drawing.Point(15, 68);
            this.CheckBoxMultiGk.Name = "CheckBoxMultiGk";
            this.CheckBoxMultiGk.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxMultiGk.TabIndex = 43;
            this.ToolTipIpSettings.SetToolTip(this.CheckBoxMultiGk, "Enable or disable the multiple gatekeeper option");
            this.CheckBoxMultiGk.Leave += new System.EventHandler(this.CheckBoxMultiGk_Leave);
            this.CheckBoxMultiGk.Enter += new System.EventHandler(this.CheckBoxMultiGk_Enter);
            this.CheckBoxMultiGk.CheckedChanged += new System.EventHandler(this.CheckBoxMultiGk_CheckedChanged);
            // 
            // ListBoxGk
            // 
            this.ListBoxGk.Location = new System.Drawing.Point(411, 84);
            this.ListBoxGk.Name = "ListBoxGk";
            this.ListBoxGk.Size = new System.Drawing.Size(336, 147);
            this.ListBoxGk.TabIndex = 52;
            this.ToolTipIpSettings.SetToolTip(this.ListBoxGk, "Overview of the gatekeepers");
            this.ListBoxGk.SelectedIndexChanged += new System.EventHandler(this.ListBoxGk_SelectedIndexChanged);
            this.ListBoxGk.DoubleClick += new System.EventHandler(this.ListBoxGk_DoubleClick);
            // 
            // TextBoxDnrPrefix
            // 
            this.TextBoxDnrPrefix.Enabled = false;
            this.TextBoxDnrPrefix.Location = new System.Drawing.Point(256, 132);
            this.TextBoxDnrPrefix.MaxLength = 10;
            this.TextBoxDnrPrefix.Name = "TextBoxDnrPrefix";
            this.TextBoxDnrPrefix.Size = new System.Drawing.Size(73, 20);
            this.TextBoxDnrPrefix.TabIndex = 46;
            this.TextBoxDnrPrefix.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipIpSettings.SetToolTip(this.TextBoxDnrPrefix, "Enter or modify the DNR prefix");
            this.TextBoxDnrPrefix.TextChanged += new System.EventHandler(this.TextBoxDnrPrefix_TextChanged);
            // 
            // LabelSystemType
            // 
            this.LabelSystemType.AutoSize = true;
            this.LabelSystemType.Location = new System.Drawing.Point(136, 183);
            this.LabelSystemType.Name = "LabelSystemType";
            this.LabelSystemType.Size = new System.Drawing.Size(57, 13);
            this.LabelSystemType.TabIndex = 81;
            this.LabelSystemType.Text = "PBX type :";
            this.ToolTipIpSettings.SetToolTip(this.LabelSystemType, "Select or change the PBX type");
            // 
            // ButtonDefaultMca
            // 
            this.ButtonDefaultMca.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonDefaultMca.Location = new System.Drawing.Point(768, 96);
            this.ButtonDefaultMca.Name = "ButtonDefaultMca";
            this.ButtonDefaultMca.Size = new System.Drawing.Size(73, 25);
            this.ButtonDefaultMca.TabIndex = 33;
            this.ButtonDefaultMca.Text = "Default MCA";
            this.ToolTipIpSettings.SetToolTip(this.ButtonDefaultMca, "Use default multicast IP address");
            this.ButtonDefaultMca.Click += new System.EventHandler(this.ButtonDefaultMca_Click);
            // 
            // ButtonThisIp1
            // 
            this.ButtonThisIp1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonThisIp1.Location = new System.Drawing.Point(768, 128);
            this.ButtonThisIp1.Name = "ButtonThisIp1";
            this.ButtonThisIp1.Size = new System.Drawing.Size(73, 25);
            this.ButtonThisIp1.TabIndex = 37;
            this.ButtonThisIp1.Text = "This PC IP";
            this.ToolTipIpSettings.SetToolTip(this.ButtonThisIp1, "Use IP address of this PC");
            this.ButtonThisIp1.Click += new System.EventHandler(this.ButtonThisIp1_Click);
            // 
            // ButtonThisIp2
            // 
            this.ButtonThisIp2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonThisIp2.Location = new System.Drawing.Point(664, 29);
            this.ButtonThisIp2.Name = "ButtonThisIp2";
            this.ButtonThisIp2.Size = new System.Drawing.Size(73, 25);
            this.ButtonThisIp2.TabIndex = 42;
            this.ButtonThisIp2.Text = "This PC IP";
            this.ToolTipIpSettings.SetToolTip(this.ButtonThisIp2, "Use IP address of this PC");
            this.ButtonThisIp2.Click += new System.EventHandler(this.ButtonThisIp2_Click);
            // 
            // ComboBoxPbx
            // 
            this.ComboBoxPbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPbx.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxPbx.Location = new System.Drawing.Point(256, 180);
            this.ComboBoxPbx.Name = "ComboBoxPbx";
            this.ComboBoxPbx.Size = new System.Drawing.Size(136, 21);
            this.ComboBoxPbx.TabIndex = 49;
            this.ToolTipIpSettings.SetToolTip(this.ComboBoxPbx, "Select or change the system type");
            this.ComboBoxPbx.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPbx_SelectedIndexChanged);
            // 
            // TextBoxGps1Port
            // 
            this.TextBoxGps1Port.Enabled = false;
            this.TextBoxGps1Port.Location = new System.Drawing.Point(496, 250);
            this.TextBoxGps1Port.MaxLength = 5;
            this.TextBoxGps1Port.Name = "TextBoxGps1Port";
            this.TextBoxGps1Port.Size = new System.Drawing.Size(57, 20);
            this.TextBoxGps1Port.TabIndex = 56;
            this.TextBoxGps1Port.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipIpSettings.SetToolTip(this.TextBoxGps1Port, "Enter of modify the CDA port");
            this.TextBoxGps1Port.TextChanged += new System.EventHandler(this.TextBoxGps1Port_TextChanged);
            this.TextBoxGps1Port.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
            // 
            // TextBoxGps2Port
            // 
            this.TextBoxGps2Port.Enabled = false;
            this.TextBoxGps2Port.Location = new System.Drawing.Point(496, 274);
            this.TextBoxGps2Port.MaxLength = 5;
            this.TextBoxGps2Port.Name = "TextBoxGps2Port";
            this.TextBoxGps2Port.Size = new System.Drawing.Size(57, 20);
            this.TextBoxGps2Port.TabIndex = 58;
            this.TextBoxGps2Port.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipIpSettings.SetToolTip(this.TextBoxGps2Port, "Enter of modify the CDA port");
            this.TextBoxGps2Port.TextChanged += new System.EventHandler(this.TextBoxGps2Port_TextChanged);
            this.TextBoxGps2Port.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
            // 
            // TextBoxGps3Port
            // 
            this.TextBoxGps3Port.Enabled = false;
            this.TextBoxGps3Port.Location = new System.Drawing.Point(496, 298);
            this.TextBoxGps3Port.MaxLength = 5;
            this.TextBoxGps3Port.Name = "TextBoxGps3Port";
            this.TextBoxGps3Port.Size = new System.Drawing.Size(57, 20);
            this.TextBoxGps3Port.TabIndex = 60;
            this.TextBoxGps3Port.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipIpSettings.SetToolTip(this.TextBoxGps3Port, "Enter of modify the CDA port");
            this.TextBoxGps3Port.TextChanged += new System.EventHandler(this.TextBoxGps3Port_TextChanged);
            this.TextBoxGps3Port.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
            // 
            // ButtonMoveUp
            // 
            this.ButtonMoveUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonMoveUp.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.ButtonMoveUp.Location = new System.Drawing.Point(750, 84);
            this.ButtonMoveUp.Name = "ButtonMoveUp";
            this.ButtonMoveUp.Size = new System.Drawing.Size(25, 25);
            this.ButtonMoveUp.TabIndex = 53;
            this.ButtonMoveUp.Tag = "";
            this.ButtonMoveUp.Text = "\uF035";
            this.ToolTipIpSettings.SetToolTip(this.ButtonMoveUp, "Move selected entry up");
            this.ButtonMoveUp.UseVisualStyleBackColor = true;
            this.ButtonMoveUp.Click += new System.EventHandler(this.ButtonMoveUp_Click);
            // 
            // ButtonMoveDown
            // 
            this.ButtonMoveDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonMoveDown.Font = new System.Drawing.Font("Webdings", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.ButtonMoveDown.Location = new System.Drawing.Point(750, 206);
            this.ButtonMoveDown.Name = "ButtonMoveDown";
            this.ButtonMoveDown.Size = new System.Drawing.Size(25, 25);
            this.ButtonMoveDown.TabIndex = 54;
            this.ButtonMoveDown.Tag = "";
            this.ButtonMoveDown.Text = "\uF036";
            this.ToolTipIpSettings.SetToolTip(this.ButtonMoveDown, "Move selected entry down");
            this.ButtonMoveDown.UseVisualStyleBackColor = true;
            this.ButtonMoveDown.Click += new System.EventHandler(this.ButtonMoveDown_Click);
            // 
            // ButtonRemoveGps
            // 
            this.ButtonRemoveGps.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonRemoveGps.Location = new System.Drawing.Point(664, 247);
            this.ButtonRemoveGps.Name = "ButtonRemoveGps";
            this.ButtonRemoveGps.Size = new System.Drawing.Size(73, 25);
            this.ButtonRemoveGps.TabIndex = 61;
            this.ButtonRemoveGps.Text = "Remove";
            this.ToolTipIpSettings.SetToolTip(this.ButtonRemoveGps, "Remove the GPS data");
            this.ButtonRemoveGps.UseVisualStyleBackColor = true;
            this.ButtonRemoveGps.Click += new System.EventHandler(this.ButtonRemoveGps_Click);
            // 
            // ButtonDelete
            // 
            this.ButtonDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonDelete.Location = new System.Drawing.Point(327, 206);
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.Size = new System.Drawing.Size(66, 25);
            this.ButtonDelete.TabIndex = 51;
            this.ButtonDelete.Text = "Delete";
            this.ButtonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
            // 
            // LabelTo1
            // 
            this.LabelTo1.AutoSize = true;
            this.LabelTo1.Location = new System.Drawing.Point(671, 134);
            this.LabelTo1.Name = "LabelTo1";
            this.LabelTo1.Size = new System.Drawing.Size(16, 13);
            this.LabelTo1.TabIndex = 73;
            this.LabelTo1.Text = "to";
            // 
            // LabelTo2
            // 
            this.LabelTo2.AutoSize = true;
            this.LabelTo2.Location = new System.Drawing.Point(671, 100);
            this.LabelTo2.Name = "LabelTo2";
            this.LabelTo2.Size = new System.Drawing.Size(16, 13);
            this.LabelTo2.TabIndex = 74;
            this.LabelTo2.Text = "to";
            // 
            // LabelDapPort
            // 
            this.LabelDapPort.AutoSize = true;
            this.LabelDapPort.Location = new System.Drawing.Point(512, 100);
            this.LabelDapPort.Name = "LabelDapPort";
            this.LabelDapPort.Size = new System.Drawing.Size(85, 13);
            this.LabelDapPort.TabIndex = 75;
            this.LabelDapPort.Text = "Port range from :";
            // 
            // LabelDapIp
            // 
            this.LabelDapIp.AutoSize = true;
            this.LabelDapIp.Location = new System.Drawing.Point(240, 100);
            this.LabelDapIp.Name = "LabelDapIp";
            this.LabelDapIp.Size = new System.Drawing.Size(95, 13);
            this.LabelDapIp.TabIndex = 76;
            this.LabelDapIp.Text = "Multicast address :";
            // 
            // LabelDap
            // 
            this.LabelDap.AutoSize = true;
            this.LabelDap.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelDap.Location = new System.Drawing.Point(120, 100);
            this.LabelDap.Name = "LabelDap";
            this.LabelDap.Size = new System.Drawing.Size(106, 13);
            this.LabelDap.TabIndex = 77;
            this.LabelDap.Text = "DAP IP configuration";
            // 
            // LabelDc
            // 
            this.LabelDc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelDc.Location = new System.Drawing.Point(120, 125);
            this.LabelDc.Name = "LabelDc";
            this.LabelDc.Size = new System.Drawing.Size(120, 30);
            this.LabelDc.TabIndex = 78;
            this.LabelDc.Text = "DAP controller IP configuration";
            // 
            // LabelPbx
            // 
            this.LabelPbx.AutoSize = true;
            this.LabelPbx.Location = new System.Drawing.Point(120, 166);
            this.LabelPbx.Name = "LabelPbx";
            this.LabelPbx.Size = new System.Drawing.Size(105, 13);
            this.LabelPbx.TabIndex = 81;
            this.LabelPbx.Text = "PBX IP configuration";
            // 
            // LabelGkIp
            // 
            this.LabelGkIp.AutoSize = true;
            this.LabelGkIp.Location = new System.Drawing.Point(240, 166);
            this.LabelGkIp.Name = "LabelGkIp";
            this.LabelGkIp.Size = new System.Drawing.Size(88, 13);
            this.LabelGkIp.TabIndex = 82;
            this.LabelGkIp.Text = "CPU IP address :";
            // 
            // LabelGkPort
            // 
            this.LabelGkPort.AutoSize = true;
            this.LabelGkPort.Location = new System.Drawing.Point(512, 166);
            this.LabelGkPort.Name = "LabelGkPort";
            this.LabelGkPort.Size = new System.Drawing.Size(56, 13);
            this.LabelGkPort.TabIndex = 83;
            this.LabelGkPort.Text = "CPU port :";
            // 
            // LabelDcIp
            // 
            this.LabelDcIp.AutoSize = true;
            this.LabelDcIp.Location = new System.Drawing.Point(240, 134);
            this.LabelDcIp.Name = "LabelDcIp";
            this.LabelDcIp.Size = new System.Drawing.Size(81, 13);
            this.LabelDcIp.TabIndex = 79;
            this.LabelDcIp.Text = "DC IP address :";
            // 
            // LabelDcPort
            // 
            this.LabelDcPort.AutoSize = true;
            this.LabelDcPort.Location = new System.Drawing.Point(512, 134);
            this.LabelDcPort.Name = "LabelDcPort";
            this.LabelDcPort.Size = new System.Drawing.Size(85, 13);
            this.LabelDcPort.TabIndex = 80;
            this.LabelDcPort.Text = "Port range from :";
            // 
            // PanelMore
            // 
            this.PanelMore.Controls.Add(this.PictureBoxMultiGk);
            this.PanelMore.Controls.Add(this.PictureBoxCda);
            this.PanelMore.Controls.Add(this.PictureBoxGps);
            this.PanelMore.Controls.Add(this.ButtonRemoveGps);
            this.PanelMore.Controls.Add(this.LabelStripPrefix);
            this.PanelMore.Controls.Add(this.CheckBoxStripPrefix);
            this.PanelMore.Controls.Add(this.ButtonMoveDown);
            this.PanelMore.Controls.Add(this.ButtonMoveUp);
            this.PanelMore.Controls.Add(this.LabelGps);
            this.PanelMore.Controls.Add(this.LabelGps3Port);
            this.PanelMore.Controls.Add(this.LabelGps2Port);
            this.PanelMore.Controls.Add(this.LabelGps1Port);
            this.PanelMore.Controls.Add(this.TextBoxGps3Port);
            this.PanelMore.Controls.Add(this.TextBoxGps2Port);
            this.PanelMore.Controls.Add(this.TextBoxGps1Port);
            this.PanelMore.Controls.Add(this.LabelGps3Ip);
            this.PanelMore.Controls.Add(this.LabelGps2Ip);
            this.PanelMore.Controls.Add(this.LabelGps1Ip);
            this.PanelMore.Controls.Add(this.TextBoxGps3Ip);
            this.PanelMore.Controls.Add(this.TextBoxGps2Ip);
            this.PanelMore.Controls.Add(this.TextBoxGps1Ip);
            this.PanelMore.Controls.Add(this.LabelDomain);
            this.PanelMore.Controls.Add(this.TextBoxDomain);
            this.PanelMore.Controls.Add(this.ButtonDelete);
            this.PanelMore.Controls.Add(this.ButtonThisIp2);
            this.PanelMore.Controls.Add(this.TextBoxCdaPort);
            this.PanelMore.Controls.Add(this.TextBoxCdaIp);
            this.PanelMore.Controls.Add(this.ButtonAdd);
            this.PanelMore.Controls.Add(this.TextBoxMultiGkPort);
            this.PanelMore.Controls.Add(this.TextBoxMultiGkIp);
            this.PanelMore.Controls.Add(this.CheckBoxMultiGk);
            this.PanelMore.Controls.Add(this.ListBoxGk);
            this.PanelMore.Controls.Add(this.TextBoxDnrPrefix);
            this.PanelMore.Controls.Add(this.ComboBoxPbx);
            this.PanelMore.Controls.Add(this.LabelCda);
            this.PanelMore.Controls.Add(this.LabelCdaIp);
            this.PanelMore.Controls.Add(this.LabelCdaPort);
            this.PanelMore.Controls.Add(this.LabelMultiGkPort);
            this.PanelMore.Controls.Add(this.LabelMultiGkIp);
            this.PanelMore.Controls.Add(this.LabelGkOverview);
            this.PanelMore.Controls.Add(this.LabelMultiGk);
            this.PanelMore.Controls.Add(this.LabelSystemType);
            this.PanelMore.Controls.Add(this.LabelDnrPrefix);
            this.PanelMore.Controls.Add(this.LabelAdvanced);
            this.PanelMore.Location = new System.Drawing.Point(104, 192);
            this.PanelMore.Name = "PanelMore";
            this.PanelMore.Size = new System.Drawing.Size(781, 338);
            this.PanelMore.TabIndex = 84;
            this.PanelMore.Visible = false;
            this.PanelMore.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelMore_Paint);
            // 
            // PictureBoxMultiGk
            // 
            this.PictureBoxMultiGk.Location = new System.Drawing.Point(7, 62);
            this.PictureBoxMultiGk.Name = "PictureBoxMultiGk";
            this.PictureBoxMultiGk.Size = new System.Drawing.Size(768, 176);
            this.PictureBoxMultiGk.TabIndex = 103;
            this.PictureBoxMultiGk.TabStop = false;
            // 
            // PictureBoxCda
            // 
            this.PictureBoxCda.Location = new System.Drawing.Point(7, 29);
            this.PictureBoxCda.Name = "PictureBoxCda";
            this.PictureBoxCda.Size = new System.Drawing.Size(768, 32);
            this.PictureBoxCda.TabIndex = 102;
            this.PictureBoxCda.TabStop = false;
            // 
            // PictureBoxGps
            // 
            this.PictureBoxGps.Location = new System.Drawing.Point(7, 244);
            this.PictureBoxGps.Name = "PictureBoxGps";
            this.PictureBoxGps.Size = new System.Drawing.Size(768, 84);
            this.PictureBoxGps.TabIndex = 99;
            this.PictureBoxGps.TabStop = false;
            // 
            // LabelStripPrefix
            // 
            this.LabelStripPrefix.AutoSize = true;
            this.LabelStripPrefix.Location = new System.Drawing.Point(348, 136);
            this.LabelStripPrefix.Name = "LabelStripPrefix";
            this.LabelStripPrefix.Size = new System.Drawing.Size(56, 13);
            this.LabelStripPrefix.TabIndex = 101;
            this.LabelStripPrefix.Text = "Strip prefix";
            this.LabelStripPrefix.Click += new System.EventHandler(this.LabelStripPrefix_Click);
            // 
            // CheckBoxStripPrefix
            // 
            this.CheckBoxStripPrefix.AutoSize = true;
            this.CheckBoxStripPrefix.Location = new System.Drawing.Point(334, 136);
            this.CheckBoxStripPrefix.Name = "CheckBoxStripPrefix";
            this.CheckBoxStripPrefix.Size = new System.Drawing.Size(15, 14);
            this.CheckBoxStripPrefix.TabIndex = 47;
            this.CheckBoxStripPrefix.UseVisualStyleBackColor = true;
            this.CheckBoxStripPrefix.Leave += new System.EventHandler(this.CheckBoxStripPrefix_Leave);
            this.CheckBoxStripPrefix.Enter += new System.EventHandler(this.CheckBoxStripPrefix_Enter);
            this.CheckBoxStripPrefix.CheckedChanged += new System.EventHandler(this.CheckBoxStripPrefix_CheckedChanged);
            // 
            // LabelGps
            // 
            this.LabelGps.AutoSize = true;
            this.LabelGps.Location = new System.Drawing.Point(12, 253);
            this.LabelGps.Name = "LabelGps";
            this.LabelGps.Size = new System.Drawing.Size(106, 13);
            this.LabelGps.TabIndex = 98;
            this.LabelGps.Text = "GPS IP configuration";
            this.LabelGps.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelGps3Port
            // 
            this.LabelGps3Port.AutoSize = true;
            this.LabelGps3Port.Enabled = false;
            this.LabelGps3Port.Location = new System.Drawing.Point(408, 301);
            this.LabelGps3Port.Name = "LabelGps3Port";
            this.LabelGps3Port.Size = new System.Drawing.Size(65, 13);
            this.LabelGps3Port.TabIndex = 97;
            this.LabelGps3Port.Text = "GPS-3 port :";
            this.LabelGps3Port.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelGps2Port
            // 
            this.LabelGps2Port.AutoSize = true;
            this.LabelGps2Port.Enabled = false;
            this.LabelGps2Port.Location = new System.Drawing.Point(408, 277);
            this.LabelGps2Port.Name = "LabelGps2Port";
            this.LabelGps2Port.Size = new System.Drawing.Size(65, 13);
            this.LabelGps2Port.TabIndex = 96;
            this.LabelGps2Port.Text = "GPS-2 port :";
            this.LabelGps2Port.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelGps1Port
            // 
            this.LabelGps1Port.AutoSize = true;
            this.LabelGps1Port.Enabled = false;
            this.LabelGps1Port.Location = new System.Drawing.Point(408, 253);
            this.LabelGps1Port.Name = "LabelGps1Port";
            this.LabelGps1Port.Size = new System.Drawing.Size(65, 13);
            this.LabelGps1Port.TabIndex = 95;
            this.LabelGps1Port.Text = "GPS-1 port :";
            this.LabelGps1Port.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelGps3Ip
            // 
            this.LabelGps3Ip.AutoSize = true;
            this.LabelGps3Ip.Enabled = false;
            this.LabelGps3Ip.Location = new System.Drawing.Point(136, 301);
            this.LabelGps3Ip.Name = "LabelGps3Ip";
            this.LabelGps3Ip.Size = new System.Drawing.Size(97, 13);
            this.LabelGps3Ip.TabIndex = 91;
            this.LabelGps3Ip.Text = "GPS-3 IP address :";
            this.LabelGps3Ip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelGps2Ip
            // 
            this.LabelGps2Ip.AutoSize = true;
            this.LabelGps2Ip.Enabled = false;
            this.LabelGps2Ip.Location = new System.Drawing.Point(136, 277);
            this.LabelGps2Ip.Name = "LabelGps2Ip";
            this.LabelGps2Ip.Size = new System.Drawing.Size(97, 13);
            this.LabelGps2Ip.TabIndex = 90;
            this.LabelGps2Ip.Text = "GPS-2 IP address :";
            this.LabelGps2Ip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelGps1Ip
            // 
            this.LabelGps1Ip.AutoSize = true;
            this.LabelGps1Ip.Enabled = false;
            this.LabelGps1Ip.Location = new System.Drawing.Point(136, 253);
            this.LabelGps1Ip.Name = "LabelGps1Ip";
            this.LabelGps1Ip.Size = new System.Drawing.Size(97, 13);
            this.LabelGps1Ip.TabIndex = 89;
            this.LabelGps1Ip.Text = "GPS-1 IP address :";
            this.LabelGps1Ip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TextBoxGps3Ip
            // 
            this.TextBoxGps3Ip.Enabled = false;
            this.TextBoxGps3Ip.Location = new System.Drawing.Point(255, 298);
            this.TextBoxGps3Ip.MaxLength = 15;
            this.TextBoxGps3Ip.Name = "TextBoxGps3Ip";
            this.TextBoxGps3Ip.Size = new System.Drawing.Size(136, 20);
            this.TextBoxGps3Ip.TabIndex = 59;
            this.TextBoxGps3Ip.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxGps3Ip.TextChanged += new System.EventHandler(this.TextBoxGps3Ip_TextChanged);
            // 
            // TextBoxGps2Ip
            // 
            this.TextBoxGps2Ip.Enabled = false;
            this.TextBoxGps2Ip.Location = new System.Drawing.Point(255, 274);
            this.TextBoxGps2Ip.MaxLength = 15;
            this.TextBoxGps2Ip.Name = "TextBoxGps2Ip";
            this.TextBoxGps2Ip.Size = new System.Drawing.Size(137, 20);
            this.TextBoxGps2Ip.TabIndex = 57;
            this.TextBoxGps2Ip.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxGps2Ip.TextChanged += new System.EventHandler(this.TextBoxGps2Ip_TextChanged);
            // 
            // TextBoxGps1Ip
            // 
            this.TextBoxGps1Ip.Enabled = false;
            this.TextBoxGps1Ip.Location = new System.Drawing.Point(255, 250);
            this.TextBoxGps1Ip.MaxLength = 15;
            this.TextBoxGps1Ip.Name = "TextBoxGps1Ip";
            this.TextBoxGps1Ip.Size = new System.Drawing.Size(137, 20);
            this.TextBoxGps1Ip.TabIndex = 55;
            this.TextBoxGps1Ip.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxGps1Ip.TextChanged += new System.EventHandler(this.TextBoxGps1Ip_TextChanged);
            // 
            // LabelDomain
            // 
            this.LabelDomain.AutoSize = true;
            this.LabelDomain.Location = new System.Drawing.Point(136, 159);
            this.LabelDomain.Name = "LabelDomain";
            this.LabelDomain.Size = new System.Drawing.Size(49, 13);
            this.LabelDomain.TabIndex = 85;
            this.LabelDomain.Text = "Domain :";
            // 
            // TextBoxDomain
            // 
            this.TextBoxDomain.Enabled = false;
            this.TextBoxDomain.Location = new System.Drawing.Point(256, 156);
            this.TextBoxDomain.MaxLength = 30;
            this.TextBoxDomain.Name = "TextBoxDomain";
            this.TextBoxDomain.Size = new System.Drawing.Size(137, 20);
            this.TextBoxDomain.TabIndex = 48;
            // 
            // LabelCda
            // 
            this.LabelCda.Location = new System.Drawing.Point(12, 32);
            this.LabelCda.Name = "LabelCda";
            this.LabelCda.Size = new System.Drawing.Size(104, 30);
            this.LabelCda.TabIndex = 74;
            this.LabelCda.Text = "Corporate directory configuration";
            // 
            // LabelCdaIp
            // 
            this.LabelCdaIp.AutoSize = true;
            this.LabelCdaIp.Location = new System.Drawing.Point(136, 35);
            this.LabelCdaIp.Name = "LabelCdaIp";
            this.LabelCdaIp.Size = new System.Drawing.Size(88, 13);
            this.LabelCdaIp.TabIndex = 75;
            this.LabelCdaIp.Text = "CDA IP address :";
            // 
            // LabelCdaPort
            // 
            this.LabelCdaPort.AutoSize = true;
            this.LabelCdaPort.Location = new System.Drawing.Point(408, 35);
            this.LabelCdaPort.Name = "LabelCdaPort";
            this.LabelCdaPort.Size = new System.Drawing.Size(56, 13);
            this.LabelCdaPort.TabIndex = 76;
            this.LabelCdaPort.Text = "CDA port :";
            // 
            // LabelMultiGkPort
            // 
            this.LabelMultiGkPort.AutoSize = true;
            this.LabelMultiGkPort.Location = new System.Drawing.Point(136, 111);
            this.LabelMultiGkPort.Name = "LabelMultiGkPort";
            this.LabelMultiGkPort.Size = new System.Drawing.Size(56, 13);
            this.LabelMultiGkPort.TabIndex = 77;
            this.LabelMultiGkPort.Text = "CPU port :";
            this.LabelMultiGkPort.TextChanged += new System.EventHandler(this.LabelMultiGkPort_TextChanged);
            // 
            // LabelMultiGkIp
            // 
            this.LabelMultiGkIp.AutoSize = true;
            this.LabelMultiGkIp.Location = new System.Drawing.Point(136, 87);
            this.LabelMultiGkIp.Name = "LabelMultiGkIp";
            this.LabelMultiGkIp.Size = new System.Drawing.Size(88, 13);
            this.LabelMultiGkIp.TabIndex = 78;
            this.LabelMultiGkIp.Text = "CPU IP address :";
            this.LabelMultiGkIp.TextChanged += new System.EventHandler(this.LabelMultiGkIp_TextChanged);
            // 
            // LabelGkOverview
            // 
            this.LabelGkOverview.AutoSize = true;
            this.LabelGkOverview.Location = new System.Drawing.Point(408, 68);
            this.LabelGkOverview.Name = "LabelGkOverview";
            this.LabelGkOverview.Size = new System.Drawing.Size(115, 13);
            this.LabelGkOverview.TabIndex = 79;
            this.LabelGkOverview.Text = "Gatekeeper overview :";
            // 
            // LabelMultiGk
            // 
            this.LabelMultiGk.Location = new System.Drawing.Point(31, 69);
            this.LabelMultiGk.Name = "LabelMultiGk";
            this.LabelMultiGk.Size = new System.Drawing.Size(71, 31);
            this.LabelMultiGk.TabIndex = 80;
            this.LabelMultiGk.Text = "Multiple gatekeepers";
            this.LabelMultiGk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LabelMultiGk.Click += new System.EventHandler(this.LabelMultiGk_Click);
            // 
            // LabelDnrPrefix
            // 
            this.LabelDnrPrefix.AutoSize = true;
            this.LabelDnrPrefix.Location = new System.Drawing.Point(136, 135);
            this.LabelDnrPrefix.Name = "LabelDnrPrefix";
            this.LabelDnrPrefix.Size = new System.Drawing.Size(65, 13);
            this.LabelDnrPrefix.TabIndex = 82;
            this.LabelDnrPrefix.Text = "DNR prefix :";
            // 
            // LabelAdvanced
            // 
            this.LabelAdvanced.AutoSize = true;
            this.LabelAdvanced.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAdvanced.Location = new System.Drawing.Point(4, 6);
            this.LabelAdvanced.Name = "LabelAdvanced";
            this.LabelAdvanced.Size = new System.Drawing.Size(142, 16);
            this.LabelAdvanced.TabIndex = 83;
            this.LabelAdvanced.Text = "Advanced IP Settings :";
            // 
            // FrmIPSettings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(896, 606);
            this.Controls.Add(this.PanelMore);
            this.Controls.Add(this.ButtonDefaultMca);
            this.Controls.Add(this.TextBoxDapPort);
            this.Controls.Add(this.TextBoxDapIp);
            this.Controls.Add(this.TextBoxLastDcPort);
            this.Controls.Add(this.ButtonThisIp1);
            this.Controls.Add(this.TextBoxDcPort);
            this.Controls.Add(this.TextBoxDcIp);
            this.Controls.Add(this.TextBoxGkIp);
            this.Controls.Add(this.TextBoxGkPort);
            this.Controls.Add(this.TextBoxLastDapPort);
            this.Controls.Add(this.LabelTo1);
            this.Controls.Add(this.LabelTo2);
            this.Controls.Add(this.LabelDapPort);
            this.Controls.Add(this.LabelDapIp);
            this.Controls.Add(this.LabelDap);
            this.Controls.Add(this.LabelDc);
            this.Controls.Add(this.LabelPbx);
            this.Controls.Add(this.LabelGkIp);
            this.Controls.Add(this.LabelGkPort);
            this.Controls.Add(this.LabelDcIp);
            this.Controls.Add(this.LabelDcPort);
            this.Name = "FrmIPSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "IP-DECT Configurator";
            this.Load += new System.EventHandler(this.FrmIpSettings_Load);
            this.Activated += new System.EventHandler(this.FrmIpSettings_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmIpSettings_FormClosing);
            this.Controls.SetChildIndex(this.LabelDcPort, 0);
            this.Controls.SetChildIndex(this.LabelDcIp, 0);
            this.Controls.SetChildIndex(this.LabelGkPort, 0);
            this.Controls.SetChildIndex(this.LabelGkIp, 0);
            this.Controls.SetChildIndex(this.LabelPbx, 0);
            this.Controls.SetChildIndex(this.LabelDc, 0);
            this.Controls.SetChildIndex(this.LabelDap, 0);
            this.Controls.SetChildIndex(this.LabelDapIp, 0);
            this.Controls.SetChildIndex(this.LabelDapPort, 0);
            this.Controls.SetChildIndex(this.LabelTo2, 0);
            this.Controls.SetChildIndex(this.LabelTo1, 0);
            this.Controls.SetChildIndex(this.TextBoxLastDapPort, 0);
            this.Controls.SetChildIndex(this.TextBoxGkPort, 0);
            this.Controls.SetChildIndex(this.TextBoxGkIp, 0);
            this.Controls.SetChildIndex(this.TextBoxDcIp, 0);
            this.Controls.SetChildIndex(this.TextBoxDcPort, 0);
            this.Controls.SetChildIndex(this.ButtonThisIp1, 0);
            this.Controls.SetChildIndex(this.TextBoxLastDcPort, 0);
            this.Controls.SetChildIndex(this.TextBoxDapIp, 0);
            this.Controls.SetChildIndex(this.TextBoxDapPort, 0);
            this.Controls.SetChildIndex(this.ButtonDefaultMca, 0);
            this.Controls.SetChildIndex(this.PanelMore, 0);
            this.ContextMenuStripIPAddress.ResumeLayout(false);
            this.PanelMore.ResumeLayout(false);
            this.PanelMore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxMultiGk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxCda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxGps)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Panel PanelMore;
        private System.Windows.Forms.Button ButtonAdd;
        private System.Windows.Forms.Button ButtonDefaultMca;
        private System.Windows.Forms.Button ButtonDelete;
        private System.Windows.Forms.Button ButtonMoveDown;
        private System.Windows.Forms.Button ButtonMoveUp;
        private System.Windows.Forms.Button ButtonThisIp1;
        private System.Windows.Forms.Button ButtonThisIp2;
        private System.Windows.Forms.ComboBox ComboBoxPbx;
        private System.Windows.Forms.CheckBox CheckBoxMultiGk;
        private System.Windows.Forms.CheckBox CheckBoxStripPrefix;
        private System.Windows.Forms.Label LabelAdvanced;
        private System.Windows.Forms.Label LabelCda;
        private System.Windows.Forms.Label LabelCdaIp;
        private System.Windows.Forms.Label LabelCdaPort;
        private System.Windows.Forms.Label LabelDap;
        private System.Windows.Forms.Label LabelDapIp;
        private System.Windows.Forms.Label LabelDapPort;
        private System.Windows.Forms.Label LabelDc;
        private System.Windows.Forms.Label LabelDcIp;
        private System.Windows.Forms.Label LabelDcPort;
        private System.Windows.Forms.Label LabelDnrPrefix;
        private System.Windows.Forms.Label LabelDomain;
        private System.Windows.Forms.Label LabelGkIp;
        private System.Windows.Forms.Label LabelGkOverview;
        private System.Windows.Forms.Label LabelGkPort;
        private System.Windows.Forms.Label LabelGps;
        private System.Windows.Forms.Label LabelGps1Ip;
        private System.Windows.Forms.Label LabelGps1Port;
        private System.Windows.Forms.Label LabelGps2Ip;
        private System.Windows.Forms.Label LabelGps2Port;
        private System.Windows.Forms.Label LabelGps3Ip;
        private System.Windows.Forms.Label LabelGps3Port;
        private System.Windows.Forms.Label LabelMultiGk;
        private System.Windows.Forms.Label LabelMultiGkIp;
        private System.Windows.Forms.Label LabelMultiGkPort;
        private System.Windows.Forms.Label LabelPbx;
        private System.Windows.Forms.Label LabelStripPrefix;
        private System.Windows.Forms.Label LabelSystemType;
        private System.Windows.Forms.Label LabelTo1;
        private System.Windows.Forms.Label LabelTo2;
        private System.Windows.Forms.ListBox ListBoxGk;
        private System.Windows.Forms.PictureBox PictureBoxGps;
        private System.Windows.Forms.ToolTip ToolTipIpSettings;
        private System.Windows.Forms.TextBox TextBoxCdaIp;
        private System.Windows.Forms.TextBox TextBoxCdaPort;
        private System.Windows.Forms.TextBox TextBoxDapIp;
        private System.Windows.Forms.TextBox TextBoxDapPort;
        private System.Windows.Forms.TextBox TextBoxDcIp;
        private System.Windows.Forms.TextBox TextBoxDcPort;
        private System.Windows.Forms.TextBox TextBoxDnrPrefix;
        private System.Windows.Forms.TextBox TextBoxDomain;
        private System.Windows.Forms.TextBox TextBoxGkIp;
        private System.Windows.Forms.TextBox TextBoxGkPort;
        private System.Windows.Forms.TextBox TextBoxGps1Ip;
        private System.Windows.Forms.TextBox TextBoxGps1Port;
        private System.Windows.Forms.TextBox TextBoxGps2Ip;
        private System.Windows.Forms.TextBox TextBoxGps2Port;
        private System.Windows.Forms.TextBox TextBoxGps3Ip;
        private System.Windows.Forms.TextBox TextBoxGps3Port;
        private System.Windows.Forms.TextBox TextBoxLastDapPort;
        private System.Windows.Forms.TextBox TextBoxLastDcPort;
        private System.Windows.Forms.TextBox TextBoxMultiGkIp;
        private System.Windows.Forms.TextBox TextBoxMultiGkPort;
        private System.Windows.Forms.Button ButtonRemoveGps;
        private System.Windows.Forms.ContextMenuStrip ContextMenuStripIPAddress;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemPing;
        private System.Windows.Forms.PictureBox PictureBoxCda;
        private System.Windows.Forms.PictureBox PictureBoxMultiGk;
    }
}
