using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Caltetix.IPDect.DapController.DapConfigurator.Code;
using Caltetix.IPDect.DapController.DapConfiguratorOxo.Code;
using StringResources = Caltetix.IPDect.DapController.DapConfiguratorOxo.Localization.Strings;
using General = IPDect.CommonLibrary.General;

namespace Caltetix.IPDect.DapController.DapConfigurator.Forms
{
    /// <summary>
    /// Main window: reads the DapConf.xml and the files it names, shows the network and SIP pages
    /// and saves the dapcfg.txt with the values of the DapConf.xml.
    /// </summary>
    public class MainForm : Form
    {
        private readonly string xmlPath;
        private DapConf_xml dapConf;
        private Dapcfg_txt dapcfg;
        private NetworkForm networkForm;
        private SipForm sipForm;
        private bool closing;
        private Panel ContentPanel;
        private FlowLayoutPanel PagePanel;
        private FlowLayoutPanel ButtonPanel;
        private Button NetworkButton;
        private Button SipButton;
        private Button OkButton;
        private Button CancelDialogButton;

        /// <summary>
        /// Initializes a new instance for the given DapConf.xml; the files are read on Load.
        /// </summary>
        public MainForm(string xmlPath)
        {
            this.xmlPath = xmlPath;
            InitializeComponent();
        }

        /// <summary>
        /// Reads the files here rather than in the constructor, so that the Application.Exit of
        /// DapConf_xml after an invalid password ends the program.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            dapConf = new DapConf_xml();
            string error = dapConf.ReadFile(xmlPath);
            if (closing)
            {
                return;
            }

            if (error.Length == 0)
            {
                error = ReadDapcfg();
            }

            if (error.Length > 0)
            {
                ShowError(error);
                Close();
                return;
            }

            if (Program.NoGui)
            {
                SaveDapcfg();
                return;
            }

            MyProjectData projectData = new MyProjectData(dapcfg.RpnAdm, dapcfg.SipSettings.ToArray());
            networkForm = new NetworkForm(projectData);
            sipForm = new SipForm(projectData);
            ContentPanel.Controls.Add(sipForm);
            ContentPanel.Controls.Add(networkForm);

            // SipForm reacts to ItemCheck only while it is in front, so it loads behind the network page.
            networkForm.BringToFront();
            sipForm.Show();
            networkForm.Show();
        }

        /// <summary>
        /// Reads the defaults, the DAP binaries file, dc_config.ini and the dapcfg.txt, and applies
        /// the values of the DapConf.xml. Returns an empty string or a message.
        /// </summary>
        private string ReadDapcfg()
        {
            MyDefaults defaults = new MyDefaults("DapConf");
            DapBinaries_txt binaries = new DapBinaries_txt();
            DcConfig_ini dcConfig = new DcConfig_ini();
            string error = defaults.ReadFile(0);
            if (error.Length == 0)
            {
                error = binaries.ReadFile(dapConf.DapBinariesPath);
            }

            if (error.Length == 0)
            {
                error = dcConfig.ReadFile(Application.StartupPath);
            }

            if (error.Length > 0)
            {
                return error;
            }

            try
            {
                dapcfg = new Dapcfg_txt();
                dapcfg.SipSettings = new List<SipSetting>();
                for (int i = 0; i < defaults.Sip.ItemCount; i++)
                {
                    // type, OEM filter, server filter, name, default, help and, for type C, the options
                    string[] data = defaults.Sip.GetItem(i).Split(',');
                    SipSetting setting = new SipSetting { Type = data[0], OemCode = data[1], Server = data[2], Name = data[3], Default = data[4], Value = data[4], Description = data[5] };
                    setting.Options = data.Length > 6 ? data[6] : string.Empty;
                    dapcfg.SipSettings.Add(setting);
                }

                // The SIP server's own settings are on; the dapcfg.txt read next may change their values.
                foreach (string line in dcConfig.SipSettings)
                {
                    string[] values = line.Split(new char[] { '=' }, 2);
                    SipSetting setting = dapcfg.SipSettings.Find(s => s.Name.IndexOf(values[0]) == 0);
                    if (setting == null)
                    {
                        setting = new SipSetting { Name = values[0] };
                        dapcfg.SipSettings.Add(setting);
                    }

                    setting.Value = values[1];
                    setting.Enabled = true;
                }

                error = dapcfg.ReadFile(dapConf.DapCfgPath);
                if (error.Length > 0)
                {
                    return error;
                }

                dapcfg.Packages = binaries.Packages;
                dapcfg.SystemName = Path.GetFileName(Path.GetDirectoryName(Path.GetFullPath(dapConf.DapCfgPath)));
                if (dapConf.CountryCode.Length > 0)
                {
                    dapcfg.CountryCode = dapConf.CountryCode;
                }

                dapcfg.SipRealm = dapConf.SipRealm;
                dapcfg.SipUsername = dapConf.SipUsername;
                dapcfg.SipPassword = dapConf.SipPassword;
                dapcfg.WebUsername = dapConf.WebUsername;
                dapcfg.WebPassword = dapConf.WebPassword;
            }
            catch (Exception exception)
            {
                error = General.Format("The application could not read: \"{0}\"\n\n{1}", xmlPath, exception.ToString());
            }

            return error;
        }

        /// <summary>
        /// Saves the dapcfg.txt and closes the window; a Dapcfg_txt saves only once.
        /// </summary>
        private void SaveDapcfg()
        {
            if (!dapcfg.SaveFile(dapConf.DapCfgPath))
            {
                ShowError(General.Format("The application could not save: \"{0}\"", dapConf.DapCfgPath));
            }

            Close();
        }

        /// <summary>
        /// Shows an error unless the program runs without additional output.
        /// </summary>
        private void ShowError(string text)
        {
            if (!Program.NoGui)
            {
                MessageBox.Show(this, text, StringResources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            if (!networkForm.CheckUserInput())
            {
                networkForm.BringToFront();
                ShowError(StringResources.InvalidMacAddress);
                return;
            }

            SaveDapcfg();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            closing = true;
        }

        private void InitializeComponent()
        {
            ContentPanel = new Panel();
            PagePanel = new FlowLayoutPanel();
            ButtonPanel = new FlowLayoutPanel();
            NetworkButton = new Button();
            SipButton = new Button();
            OkButton = new Button();
            CancelDialogButton = new Button();
            SuspendLayout();

            NetworkButton.Name = "NetworkButton";
            NetworkButton.Text = "Network";
            NetworkButton.Click += (sender, e) => networkForm.BringToFront();
            SipButton.Name = "SipButton";
            SipButton.Text = "SIP";
            SipButton.Click += (sender, e) => sipForm.BringToFront();
            PagePanel.AutoSize = true;
            PagePanel.Dock = DockStyle.Top;
            PagePanel.Controls.AddRange(new Control[] { NetworkButton, SipButton });

            OkButton.Name = "OkButton";
            OkButton.Text = "OK";
            OkButton.Click += new EventHandler(OkButton_Click);
            CancelDialogButton.Name = "CancelDialogButton";
            CancelDialogButton.Text = "Cancel";
            CancelDialogButton.Click += (sender, e) => Close();
            ButtonPanel.AutoSize = true;
            ButtonPanel.Dock = DockStyle.Bottom;
            ButtonPanel.FlowDirection = FlowDirection.RightToLeft;
            ButtonPanel.Controls.AddRange(new Control[] { CancelDialogButton, OkButton });

            ContentPanel.Dock = DockStyle.Fill;
            ContentPanel.Name = "ContentPanel";

            ClientSize = new System.Drawing.Size(600, 440);
            Controls.Add(ContentPanel);
            Controls.Add(PagePanel);
            Controls.Add(ButtonPanel);
            Name = "MainForm";
            Text = "DapConf";
            Load += new EventHandler(MainForm_Load);
            FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
