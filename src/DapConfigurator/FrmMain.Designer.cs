namespace DapConfigurator
{
    partial class FrmMain
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.ButtonGeneral = new System.Windows.Forms.Button();
            this.ContextMenuStripForm = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemStartExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.startDiagMonitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ButtonIpSettings = new System.Windows.Forms.Button();
            this.ButtonNetworkSettings = new System.Windows.Forms.Button();
            this.ButtonSystemConfiguration = new System.Windows.Forms.Button();
            this.ButtonSipSettings = new System.Windows.Forms.Button();
            this.ButtonDectSettings = new System.Windows.Forms.Button();
            this.ButtonPbxSettings = new System.Windows.Forms.Button();
            this.ButtonPerformanceEmailSettings = new System.Windows.Forms.Button();
            this.ButtonCustomer = new System.Windows.Forms.Button();
            this.ButtonHome = new System.Windows.Forms.Button();
            this.ButtonNewSystem = new System.Windows.Forms.Button();
            this.ButtonModify = new System.Windows.Forms.Button();
            this.ButtonImport = new System.Windows.Forms.Button();
            this.ButtonStatus = new System.Windows.Forms.Button();
            this.ButtonExport = new System.Windows.Forms.Button();
            this.ButtonDelete = new System.Windows.Forms.Button();
            this.ButtonSaveSystem = new System.Windows.Forms.Button();
            this.ButtonExit = new System.Windows.Forms.Button();
            this.PictureBoxAbout = new System.Windows.Forms.PictureBox();
            this.ToolTipMain = new System.Windows.Forms.ToolTip(this.components);
            this.ButtonMore = new System.Windows.Forms.Button();
            this.ButtonDefault = new System.Windows.Forms.Button();
            this.ButtonApply = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonDownload = new System.Windows.Forms.Button();
            this.TimerStatus = new System.Windows.Forms.Timer(this.components);
            this.LabelName = new System.Windows.Forms.Label();
            this.LabelHeader = new System.Windows.Forms.Label();
            this.StatusStripMain = new System.Windows.Forms.StatusStrip();
            this.ToolStripStatusLabelOemName = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripStatusLabelMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripStatusLabelOperationalMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripStatusLabelStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.fbd = new System.Windows.Forms.FolderBrowserDialog();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            this.LabelSaveHelp = new System.Windows.Forms.Label();
            this.ContextMenuStripForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxAbout)).BeginInit();
            this.StatusStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonGeneral
            // 
            this.ButtonGeneral.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonGeneral.Enabled = false;
            this.ButtonGeneral.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonGeneral.Location = new System.Drawing.Point(100, 5);
            this.ButtonGeneral.Name = "ButtonGeneral";
            this.ButtonGeneral.Size = new System.Drawing.Size(85, 45);
            this.ButtonGeneral.TabIndex = 0;
            this.ButtonGeneral.Text = "General  Settings";
            this.ToolTipMain.SetToolTip(this.ButtonGeneral, "General settings");
            this.ButtonGeneral.Click += new System.EventHandler(this.ButtonGeneral_Click);
            // 
            // ContextMenuStripForm
            // 
            this.ContextMenuStripForm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemStartExplorer,
            this.startDiagMonitorToolStripMenuItem});
            this.ContextMenuStripForm.Name = "ContextMenuStripForm";
            this.ContextMenuStripForm.Size = new System.Drawing.Size(170, 48);
            // 
            // ToolStripMenuItemStartExplorer
            // 
            this.ToolStripMenuItemStartExplorer.Name = "ToolStripMenuItemStartExplorer";
            this.ToolStripMenuItemStartExplorer.Size = new System.Drawing.Size(169, 22);
            this.ToolStripMenuItemStartExplorer.Text = "Start Explorer";
            this.ToolStripMenuItemStartExplorer.Click += new System.EventHandler(this.ToolStripMenuItemStartExplorer_Click);
            // 
            // startDiagMonitorToolStripMenuItem
            // 
            this.startDiagMonitorToolStripMenuItem.Name = "startDiagMonitorToolStripMenuItem";
            this.startDiagMonitorToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.startDiagMonitorToolStripMenuItem.Text = "Start DiagMonitor";
            this.startDiagMonitorToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItemStartDiagMonitor_Click);
            // 
            // ButtonIpSettings
            // 
            this.ButtonIpSettings.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonIpSettings.Enabled = false;
            this.ButtonIpSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonIpSettings.Location = new System.Drawing.Point(188, 5);
            this.ButtonIpSettings.Name = "ButtonIpSettings";
            this.ButtonIpSettings.Size = new System.Drawing.Size(85, 45);
            this.ButtonIpSettings.TabIndex = 1;
            this.ButtonIpSettings.Text = "IP Settings";
            this.ToolTipMain.SetToolTip(this.ButtonIpSettings, "IP settings");
            this.ButtonIpSettings.Click += new System.EventHandler(this.ButtonIpSettings_Click);
            // 
            // ButtonNetworkSettings
            // 
            this.ButtonNetworkSettings.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonNetworkSettings.Enabled = false;
            this.ButtonNetworkSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonNetworkSettings.Location = new System.Drawing.Point(276, 5);
            this.ButtonNetworkSettings.Name = "ButtonNetworkSettings";
            this.ButtonNetworkSettings.Size = new System.Drawing.Size(85, 45);
            this.ButtonNetworkSettings.TabIndex = 2;
            this.ButtonNetworkSettings.Text = "Network Settings";
            this.ToolTipMain.SetToolTip(this.ButtonNetworkSettings, "Network settings");
            this.ButtonNetworkSettings.Click += new System.EventHandler(this.ButtonNetworkSettings_Click);
            // 
            // ButtonSystemConfiguration
            // 
            this.ButtonSystemConfiguration.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonSystemConfiguration.Enabled = false;
            this.ButtonSystemConfiguration.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonSystemConfiguration.Location = new System.Drawing.Point(364, 5);
            this.ButtonSystemConfiguration.Name = "ButtonSystemConfiguration";
            this.ButtonSystemConfiguration.Size = new System.Drawing.Size(85, 45);
            this.ButtonSystemConfiguration.TabIndex = 3;
            this.ButtonSystemConfiguration.Text = "System Configuration";
            this.ToolTipMain.SetToolTip(this.ButtonSystemConfiguration, "System configuration");
            this.ButtonSystemConfiguration.Click += new System.EventHandler(this.ButtonSystemConfiguration_Click);
            // 
            // ButtonSipSettings
            // 
            this.ButtonSipSettings.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonSipSettings.Enabled = false;
            this.ButtonSipSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonSipSettings.Location = new System.Drawing.Point(452, 5);
            this.ButtonSipSettings.Name = "ButtonSipSettings";
            this.ButtonSipSettings.Size = new System.Drawing.Size(85, 45);
            this.ButtonSipSettings.TabIndex = 4;
            this.ButtonSipSettings.Text = "SIP Settings";
            this.ToolTipMain.SetToolTip(this.ButtonSipSettings, "SIP settings");
            this.ButtonSipSettings.Click += new System.EventHandler(this.ButtonSipSettings_Click);
            // 
            // ButtonDectSettings
            // 
            this.ButtonDectSettings.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonDectSettings.Enabled = false;
            this.ButtonDectSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonDectSettings.Location = new System.Drawing.Point(540, 5);
            this.ButtonDectSettings.Name = "ButtonDectSettings";
            this.ButtonDectSettings.Size = new System.Drawing.Size(85, 45);
            this.ButtonDectSettings.TabIndex = 5;
            this.ButtonDectSettings.Text = "DECT Settings";
            this.ToolTipMain.SetToolTip(this.ButtonDectSettings, "DECT settings");
            this.ButtonDectSettings.Click += new System.EventHandler(this.ButtonDectSettings_Click);
            // 
            // ButtonPbxSettings
            // 
            this.ButtonPbxSettings.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonPbxSettings.Enabled = false;
            this.ButtonPbxSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonPbxSettings.Location = new System.Drawing.Point(628, 5);
            this.ButtonPbxSettings.Name = "ButtonPbxSettings";
            this.ButtonPbxSettings.Size = new System.Drawing.Size(85, 45);
            this.ButtonPbxSettings.TabIndex = 6;
            this.ButtonPbxSettings.Text = "PBX Settings";
            this.ToolTipMain.SetToolTip(this.ButtonPbxSettings, "PBX settings");
            this.ButtonPbxSettings.Click += new System.EventHandler(this.ButtonPbxSettings_Click);
            // 
            // ButtonPerformanceEmailSettings
            // 
            this.ButtonPerformanceEmailSettings.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonPerformanceEmailSettings.Enabled = false;
            this.ButtonPerformanceEmailSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonPerformanceEmailSettings.Location = new System.Drawing.Point(716, 5);
            this.ButtonPerformanceEmailSettings.Name = "ButtonPerformanceEmailSettings";
            this.ButtonPerformanceEmailSettings.Size = new System.Drawing.Size(85, 45);
            this.ButtonPerformanceEmailSettings.TabIndex = 7;
            this.ButtonPerformanceEmailSettings.Text = "Performance / Email Settings";
            this.ToolTipMain.SetToolTip(this.ButtonPerformanceEmailSettings, "Performance and email settings");
            this.ButtonPerformanceEmailSettings.Click += new System.EventHandler(this.ButtonPerformanceEmailSettings_Click);
            // 
            // ButtonCustomer
            // 
            this.ButtonCustomer.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonCustomer.Enabled = false;
            this.ButtonCustomer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonCustomer.Location = new System.Drawing.Point(804, 5);
            this.ButtonCustomer.Name = "ButtonCustomer";
            this.ButtonCustomer.Size = new System.Drawing.Size(85, 45);
            this.ButtonCustomer.TabIndex = 8;
            this.ButtonCustomer.Text = "Customer Information";
            this.ToolTipMain.SetToolTip(this.ButtonCustomer, "Customer information");
            this.ButtonCustomer.Click += new System.EventHandler(this.ButtonCustomer_Click);
            // 
            // ButtonHome
            // 
            this.ButtonHome.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonHome.Enabled = false;
            this.ButtonHome.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonHome.Location = new System.Drawing.Point(8, 56);
            this.ButtonHome.Name = "ButtonHome";
            this.ButtonHome.Size = new System.Drawing.Size(85, 45);
            this.ButtonHome.TabIndex = 9;
            this.ButtonHome.Text = "Home";
            this.ToolTipMain.SetToolTip(this.ButtonHome, "Return to the start up window");
            this.ButtonHome.Click += new System.EventHandler(this.ButtonHome_Click);
            // 
            // ButtonNewSystem
            // 
            this.ButtonNewSystem.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonNewSystem.Enabled = false;
            this.ButtonNewSystem.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonNewSystem.Location = new System.Drawing.Point(8, 116);
            this.ButtonNewSystem.Name = "ButtonNewSystem";
            this.ButtonNewSystem.Size = new System.Drawing.Size(85, 45);
            this.ButtonNewSystem.TabIndex = FwuPortOffset;
            this.ButtonNewSystem.Text = "New System";
            this.ToolTipMain.SetToolTip(this.ButtonNewSystem, "Create a new system");
            this.ButtonNewSystem.Click += new System.EventHandler(this.ButtonNewSystem_Click);
            // 
            // ButtonModify
            // 
            this.ButtonModify.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonModify.Enabled = false;
            this.ButtonModify.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonModify.Location = new System.Drawing.Point(8, 164);
            this.ButtonModify.Name = "ButtonModify";
            this.ButtonModify.Size = new System.Drawing.Size(85, 45);
            this.ButtonModify.TabIndex = AppConfigFileVersion;
            this.ButtonModify.Text = "Modify System";
            this.ToolTipMain.SetToolTip(this.ButtonModify, "Modify an existing system");
            this.ButtonModify.Click += new System.EventHandler(this.ButtonModify_Click);
            // 
            // ButtonImport
            // 
            this.ButtonImport.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonImport.Enabled = false;
            this.ButtonImport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonImport.Location = new System.Drawing.Point(8, 212);
            this.ButtonImport.Name = "ButtonImport";
            this.ButtonImport.Size = new System.Drawing.Size(85, 45);
            this.ButtonImport.TabIndex = FileNameLength;
            this.ButtonImport.Text = "Import System";
            this.ToolTipMain.SetToolTip(this.ButtonImport, "Import system into a new or existing system");
            this.ButtonImport.Click += new System.EventHandler(this.ButtonImport_Click);
            // 
            // ButtonStatus
            // 
            this.ButtonStatus.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonStatus.Enabled = false;
            this.ButtonStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonStatus.Location = new System.Drawing.Point(8, 320);
            this.ButtonStatus.Name = "ButtonStatus";
            this.ButtonStatus.Size = new System.Drawing.Size(85, 45);
            this.ButtonStatus.TabIndex = 14;
            this.ButtonStatus.Text = "Activate / Deactivate / System Status";
            this.ToolTipMain.SetToolTip(this.ButtonStatus, "Activate, deactive and/or view system status");
            this.ButtonStatus.Click += new System.EventHandler(this.ButtonStatus_Click);
            // 
            // ButtonExport
            // 
            this.ButtonExport.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonExport.Enabled = false;
            this.ButtonExport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonExport.Location = new System.Drawing.Point(8, 368);
            this.ButtonExport.Name = "ButtonExport";
            this.ButtonExport.Size = new System.Drawing.Size(85, 45);
            this.ButtonExport.TabIndex = 15;
            this.ButtonExport.Text = "Export System";
            this.ToolTipMain.SetToolTip(this.ButtonExport, "Export system to a ZIP file");
            this.ButtonExport.Click += new System.EventHandler(this.ButtonExport_Click);
            // 
            // ButtonDelete
            // 
            this.ButtonDelete.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonDelete.Enabled = false;
            this.ButtonDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonDelete.Location = new System.Drawing.Point(8, 416);
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.Size = new System.Drawing.Size(85, 45);
            this.ButtonDelete.TabIndex = 16;
            this.ButtonDelete.Text = "Delete System";
            this.ToolTipMain.SetToolTip(this.ButtonDelete, "Delete an existing system");
            this.ButtonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
            // 
            // ButtonSaveSystem
            // 
            this.ButtonSaveSystem.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonSaveSystem.Enabled = false;
            this.ButtonSaveSystem.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonSaveSystem.Location = new System.Drawing.Point(8, 476);
            this.ButtonSaveSystem.Name = "ButtonSaveSystem";
            this.ButtonSaveSystem.Size = new System.Drawing.Size(85, 45);
            this.ButtonSaveSystem.TabIndex = 17;
            this.ButtonSaveSystem.Text = "Save System";
            this.ToolTipMain.SetToolTip(this.ButtonSaveSystem, "Save the system");
            this.ButtonSaveSystem.Click += new System.EventHandler(this.ButtonSaveSystem_Click);
            this.ButtonSaveSystem.EnabledChanged += new System.EventHandler(this.ButtonSaveSystem_EnabledChanged);
            // 
            // ButtonExit
            // 
            this.ButtonExit.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonExit.Enabled = false;
            this.ButtonExit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonExit.Location = new System.Drawing.Point(8, 536);
            this.ButtonExit.Name = "ButtonExit";
            this.ButtonExit.Size = new System.Drawing.Size(85, 45);
            this.ButtonExit.TabIndex = 18;
            this.ButtonExit.Text = "Exit";
            this.ToolTipMain.SetToolTip(this.ButtonExit, "Exit program");
            this.ButtonExit.Click += new System.EventHandler(this.ButtonExit_Click);
            // 
            // PictureBoxAbout
            // 
            this.PictureBoxAbout.BackColor = System.Drawing.SystemColors.Window;
            this.PictureBoxAbout.Cursor = System.Windows.Forms.Cursors.Help;
            this.PictureBoxAbout.ForeColor = System.Drawing.SystemColors.WindowText;
            this.PictureBoxAbout.Image = ((System.Drawing.Image)(resources.GetObject("PictureBoxAbout.Image")));
            this.PictureBoxAbout.Location = new System.Drawing.Point(34, FileNameLength);
            this.PictureBoxAbout.Name = "PictureBoxAbout";
            this.PictureBoxAbout.Size = new System.Drawing.Size(32, 32);
            this.PictureBoxAbout.TabIndex = 18;
            this.PictureBoxAbout.TabStop = false;
            this.ToolTipMain.SetToolTip(this.PictureBoxAbout, "Show about window");
            this.PictureBoxAbout.Click += new System.EventHandler(this.PictureBoxAbout_Click);
            // 
            // ButtonMore
            // 
            this.ButtonMore.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonMore.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonMore.Location = new System.Drawing.Point(188, 536);
            this.ButtonMore.Name = "ButtonMore";
            this.ButtonMore.Size = new System.Drawing.Size(85, 45);
            this.ButtonMore.TabIndex = 20;
            this.ButtonMore.Text = "More >>";
            this.ToolTipMain.SetToolTip(this.ButtonMore, "Show or hide more configuration options");
            this.ButtonMore.Click += new System.EventHandler(this.ButtonMore_Click);
            // 
            // ButtonDefault
            // 
            this.ButtonDefault.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonDefault.Location = new System.Drawing.Point(100, 536);
            this.ButtonDefault.Name = "ButtonDefault";
            this.ButtonDefault.Size = new System.Drawing.Size(85, 45);
            this.ButtonDefault.TabIndex = 19;
            this.ButtonDefault.Text = "Default";
            this.ToolTipMain.SetToolTip(this.ButtonDefault, "Use the default settings");
            this.ButtonDefault.Click += new System.EventHandler(this.ButtonDefault_Click);
            // 
            // ButtonApply
            // 
            this.ButtonApply.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonApply.Location = new System.Drawing.Point(716, 536);
            this.ButtonApply.Name = "ButtonApply";
            this.ButtonApply.Size = new System.Drawing.Size(85, 45);
            this.ButtonApply.TabIndex = 21;
            this.ButtonApply.Text = "Apply";
            this.ToolTipMain.SetToolTip(this.ButtonApply, "Apply the current settings");
            this.ButtonApply.Click += new System.EventHandler(this.ButtonApply_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonCancel.Location = new System.Drawing.Point(804, 536);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(85, 45);
            this.ButtonCancel.TabIndex = 22;
            this.ButtonCancel.Text = "Cancel";
            this.ToolTipMain.SetToolTip(this.ButtonCancel, "Restore the initial or last applied settings");
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ButtonDownload
            // 
            this.ButtonDownload.ContextMenuStrip = this.ContextMenuStripForm;
            this.ButtonDownload.Enabled = false;
            this.ButtonDownload.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonDownload.Location = new System.Drawing.Point(8, 260);
            this.ButtonDownload.Name = "ButtonDownload";
            this.ButtonDownload.Size = new System.Drawing.Size(85, 45);
            this.ButtonDownload.TabIndex = 13;
            this.ButtonDownload.Text = "Download from DECT System";
            this.ToolTipMain.SetToolTip(this.ButtonDownload, "Download the configuration from the DECT system");
            this.ButtonDownload.Click += new System.EventHandler(this.ButtonDownload_Click);
            // 
            // TimerStatus
            // 
            this.TimerStatus.Interval = 5000;
            this.TimerStatus.Tick += new System.EventHandler(this.TimerStatus_Tick);
            // 
            // LabelName
            // 
            this.LabelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelName.Location = new System.Drawing.Point(272, 60);
            this.LabelName.Name = "LabelName";
            this.LabelName.Size = new System.Drawing.Size(611, 18);
            this.LabelName.TabIndex = 41;
            this.LabelName.Text = "Name";
            this.LabelName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // LabelHeader
            // 
            this.LabelHeader.AutoSize = true;
            this.LabelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelHeader.Location = new System.Drawing.Point(108, 60);
            this.LabelHeader.Name = "LabelHeader";
            this.LabelHeader.Size = new System.Drawing.Size(54, 16);
            this.LabelHeader.TabIndex = 42;
            this.LabelHeader.Text = "Header";
            // 
            // StatusStripMain
            // 
            this.StatusStripMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.StatusStripMain.GripMargin = new System.Windows.Forms.Padding(0);
            this.StatusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripStatusLabelOemName,
            this.ToolStripStatusLabelMode,
            this.ToolStripStatusLabelOperationalMode,
            this.ToolStripStatusLabelStatus});
            this.StatusStripMain.Location = new System.Drawing.Point(0, 584);
            this.StatusStripMain.Name = "StatusStripMain";
            this.StatusStripMain.Size = new System.Drawing.Size(896, 22);
            this.StatusStripMain.SizingGrip = false;
            this.StatusStripMain.TabIndex = 43;
            this.StatusStripMain.Text = "StatusStripMain";
            // 
            // ToolStripStatusLabelOemName
            // 
            this.ToolStripStatusLabelOemName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ToolStripStatusLabelOemName.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.ToolStripStatusLabelOemName.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.ToolStripStatusLabelOemName.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolStripStatusLabelOemName.Name = "ToolStripStatusLabelOemName";
            this.ToolStripStatusLabelOemName.Padding = new System.Windows.Forms.Padding(3, 0, 20, 0);
            this.ToolStripStatusLabelOemName.Size = new System.Drawing.Size(85, 17);
            this.ToolStripStatusLabelOemName.Text = "OEM name";
            this.ToolStripStatusLabelOemName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ToolStripStatusLabelMode
            // 
            this.ToolStripStatusLabelMode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ToolStripStatusLabelMode.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.ToolStripStatusLabelMode.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.ToolStripStatusLabelMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolStripStatusLabelMode.Name = "ToolStripStatusLabelMode";
            this.ToolStripStatusLabelMode.Padding = new System.Windows.Forms.Padding(3, 0, 20, 0);
            this.ToolStripStatusLabelMode.Size = new System.Drawing.Size(46, 17);
            this.ToolStripStatusLabelMode.Text = "XX";
            this.ToolStripStatusLabelMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ToolStripStatusLabelOperationalMode
            // 
            this.ToolStripStatusLabelOperationalMode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ToolStripStatusLabelOperationalMode.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.ToolStripStatusLabelOperationalMode.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.ToolStripStatusLabelOperationalMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolStripStatusLabelOperationalMode.Name = "ToolStripStatusLabelOperationalMode";
            this.ToolStripStatusLabelOperationalMode.Padding = new System.Windows.Forms.Padding(3, 0, 20, 0);
            this.ToolStripStatusLabelOperationalMode.Size = new System.Drawing.Size(46, 17);
            this.ToolStripStatusLabelOperationalMode.Text = "XX";
            this.ToolStripStatusLabelOperationalMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ToolStripStatusLabelStatus
            // 
            this.ToolStripStatusLabelStatus.AutoSize = false;
            this.ToolStripStatusLabelStatus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ToolStripStatusLabelStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.ToolStripStatusLabelStatus.BorderStyle = System.Windows.Forms.Border3DStyle.Bump;
            this.ToolStripStatusLabelStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolStripStatusLabelStatus.Name = "ToolStripStatusLabelStatus";
            this.ToolStripStatusLabelStatus.Padding = new System.Windows.Forms.Padding(3, 0, 20, 0);
            this.ToolStripStatusLabelStatus.Size = new System.Drawing.Size(704, 17);
            this.ToolStripStatusLabelStatus.Spring = true;
            this.ToolStripStatusLabelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ToolStripStatusLabelStatus.TextChanged += new System.EventHandler(this.ToolStripStatusLabelStatus_TextChanged);
            // 
            // fbd
            // 
            this.fbd.Description = "Select export folder";
            this.fbd.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // LabelSaveHelp
            // 
            this.LabelSaveHelp.Location = new System.Drawing.Point(8, 476);
            this.LabelSaveHelp.Name = "LabelSaveHelp";
            this.LabelSaveHelp.Size = new System.Drawing.Size(85, 45);
            this.LabelSaveHelp.TabIndex = 44;
            this.LabelSaveHelp.MouseHover += new System.EventHandler(this.LabelSaveHelp_MouseHover);
            // 
            // FrmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(896, 606);
            this.Controls.Add(this.ButtonDownload);
            this.Controls.Add(this.StatusStripMain);
            this.Controls.Add(this.LabelHeader);
            this.Controls.Add(this.LabelName);
            this.Controls.Add(this.PictureBoxAbout);
            this.Controls.Add(this.ButtonExit);
            this.Controls.Add(this.ButtonSaveSystem);
            this.Controls.Add(this.ButtonDelete);
            this.Controls.Add(this.ButtonExport);
            this.Controls.Add(this.ButtonStatus);
            this.Controls.Add(this.ButtonImport);
            this.Controls.Add(this.ButtonModify);
            this.Controls.Add(this.ButtonNewSystem);
            this.Controls.Add(this.ButtonHome);
            this.Controls.Add(this.ButtonCustomer);
            this.Controls.Add(this.ButtonPerformanceEmailSettings);
            this.Controls.Add(this.ButtonPbxSettings);
            this.Controls.Add(this.ButtonDectSettings);
            this.Controls.Add(this.ButtonSipSettings);
            this.Controls.Add(this.ButtonSystemConfiguration);
            this.Controls.Add(this.ButtonNetworkSettings);
            this.Controls.Add(this.ButtonIpSettings);
            this.Controls.Add(this.ButtonGeneral);
            this.Controls.Add(this.ButtonMore);
            this.Controls.Add(this.ButtonDefault);
            this.Controls.Add(this.ButtonApply);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.LabelSaveHelp);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(904, 640);
            this.MinimumSize = new System.Drawing.Size(904, 640);
            this.Name = "FrmMain";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmMain_Paint);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.ContextMenuStripForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxAbout)).EndInit();
            this.StatusStripMain.ResumeLayout(false);
            this.StatusStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
