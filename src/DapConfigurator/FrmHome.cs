using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using IPDect.CommonLibrary;
using IPDect.DataLibrary;

namespace DapConfigurator
{
    /// <summary>
    /// The home page: the systems found in the system folder, one of which the user selects, and
    /// the download of a PC-less system from its DAPs.
    /// </summary>
    public class FrmHome : FrmMain
    {
        /// <summary>The welcome page; it holds PanelSelect.</summary>
        internal Panel PanelHome;
        /// <summary>The list of systems and the selected one.</summary>
        internal Panel PanelSelect;
        /// <summary>The download of a PC-less system from its DAPs.</summary>
        internal Panel PanelDownload;
        /// <summary>The name of the system chosen in the list.</summary>
        internal TextBox TextBoxSelectedSystem;
        private ListBox ListBoxSystems;
        private Label LabelWelcome;
        private Label LabelSystems;
        private Label LabelSelectedSystem;
        private Label LabelDownload;
        private Label LabelDapAddress;
        private TextBox TextBoxDapAddress;
        private Button ButtonStartDownload;
        private Panel PanelDaps;
        private List<Dap> daps = new List<Dap>();

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public FrmHome()
        {
            InitializeComponent();
            Tag = FormIDs.Home;
        }

        /// <summary>
        /// Downloads the configuration (dapcfg.txt) of a PC-less system over HTTP from the DAP whose
        /// address is entered (or, if none is, the first DAP of the current system), reads it into
        /// the project as a new system and shows which of its DAPs answer.
        /// </summary>
        public void DownloadSystem()
        {
            Uri uri;

            Diag.TraceProgramFlow();

            if (TextBoxDapAddress.Text.Length == 0 && PrjData.RpnAdm.NbrOfDaps > 0)
            {
                TextBoxDapAddress.Text = PrjData.RpnAdm.IPAddress[0];
            }
            if (TextBoxDapAddress.Text.Length == 0)
            {
                TextBoxDapAddress.Focus();
                return;
            }
            if (!Uri.TryCreate(General.Format("http://{0}/", TextBoxDapAddress.Text.Trim()), UriKind.Absolute, out uri))
            {
                MsgBox.Show(this, General.Format("Invalid DAP IP address ({0})!", TextBoxDapAddress.Text), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxDapAddress.Focus();
                return;
            }

            Cursor = Cursors.WaitCursor;
            foreach (Dap d in daps)
            {
                d.Label = null;
                d.PictureBox = null;
            }
            daps.Clear();

            string folder = FileHandler.CreateTempFolder();
            string error = Fetch(uri, Path.Combine(folder, "dapcfg.txt"));

            if (error != null)
            {
                MsgBox.Show(this, General.Format("Cannot download {0} from {1}:\n\n{2}", "dapcfg.txt", uri.Authority, error), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                PrjData.Initialize(Dccfg);
                if (!PrjData.ReadConfigurationFiles(folder, true))
                {
                    MsgBox.Show(this, General.Format("The DAP at {0} does not hold the configuration of a PC-less system!", uri.Authority), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // A system read from a DAP is PC-less and new on this PC; it is kept in the
                    // folder of its name.
                    PrjData.NewSystem = true;
                    PrjData.Settings.SipServer = SipConfig.SipServer.CentralSIPProxy;
                    PrjData.SetMandatoryPCLessSettings();
                    if (PrjData.SystemName.Length == 0)
                    {
                        PrjData.SystemName = ProjectData.CreateSystemName(SystemFolder);
                    }
                    DataDir = General.QualifyPath(Path.Combine(SystemFolder, PrjData.SystemName));
                    Directory.CreateDirectory(DataDir);
                    PrjData.Settings.TftpFolder = DataDir;
                    PrjData.Settings.TftpServerType = Network.TftpServerTypes.DataDir;
                    LabelName.Text = PrjData.SystemName;
                    ShowDaps(uri, folder);
                    UpdateMenuButtons();
                    ToolStripStatusLabelStatus.Text = General.Format("System {0} downloaded from {1}", PrjData.SystemName, uri.Authority);
                }
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Fetches dapcfg.txt from a DAP over HTTP.
        /// </summary>
        /// <param name="uri">The address of the DAP.</param>
        /// <param name="fullPath">Where the file is written.</param>
        /// <returns>Null if it was fetched, else the error.</returns>
        private static string Fetch(Uri uri, string fullPath)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(uri, "dapcfg.txt"));

                request.Timeout = 5000;
                using (WebResponse response = request.GetResponse())
                using (Stream input = response.GetResponseStream())
                using (FileStream output = File.Create(fullPath))
                {
                    input.CopyTo(output);
                }

                return null;
            }
            catch (Exception ex)
            {
                Diag.Trace(Diag.TraceLevels.Trace, ex);

                return ex.Message;
            }
        }

        /// <summary>
        /// Lists the DAPs of the downloaded system and whether each of them answers.
        /// </summary>
        /// <param name="uri">The DAP the system came from.</param>
        /// <param name="folder">The folder holding the downloaded files.</param>
        private void ShowDaps(Uri uri, string folder)
        {
            for (int i = 0; i < PrjData.RpnAdm.NbrOfDaps; i++)
            {
                Dap d = new Dap();

                d.DapcfgIndex = i;
                d.IPAddress = PrjData.RpnAdm.IPAddress[i];
                d.RpnNbr = PrjData.RpnAdm.RpnNbr[i];
                d.DapcfgFile = Path.Combine(folder, General.Format("dapcfg_{0:X2}.txt", d.RpnNbr));
                d.Present = uri.Host == d.IPAddress || Fetch(new Uri(General.Format("http://{0}/", d.IPAddress)), d.DapcfgFile) == null;
                d.PictureBox = new PictureBox();
                d.PictureBox.BackColor = d.Present ? Color.LimeGreen : Color.Red;
                d.PictureBox.Location = new Point(10, 4 + (i * 22));
                d.PictureBox.Size = new Size(14, 14);
                d.Label = new Label();
                d.Label.Location = new Point(30, 3 + (i * 22));
                d.Label.Size = new Size(500, 18);
                d.Label.Text = General.Format("RPN-{0:X2}  {1}  {2}", d.RpnNbr, d.IPAddress, d.Present ? "present" : "not answering");
                PanelDaps.Controls.Add(d.PictureBox);
                PanelDaps.Controls.Add(d.Label);
                daps.Add(d);
            }
        }

        /// <summary>
        /// Enables this page's menu: the settings pages only while a system is open.
        /// </summary>
        private void UpdateMenuButtons()
        {
            EnableOrDisableTopMenuButtons(PrjData.PbxType, PrjData.NewSystem || PrjData.SystemName.Length > 0, PrjData.IsPCLessMode());
            EnableOrDisableLeftMenuButtons(FormIDs.Home);
        }

        private void ButtonStartDownload_Click(object sender, EventArgs e)
        {
            DownloadSystem();
        }

        private void FrmHome_Activated(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            if (!IgnoreActivateEvent)
            {
                FillSystemList();
            }

            IgnoreActivateEvent = false;
        }

        /// <summary>
        /// The page is filled when shown as well, as no Activated event comes where no window
        /// manager gives the focus.
        /// </summary>
        private void FrmHome_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                FillSystemList();
            }
        }

        /// <summary>
        /// Lists the systems in the system folder and refreshes the menu.
        /// </summary>
        internal void FillSystemList()
        {
            // The list is read anew each time, as systems come and go by New, Import, Delete.
            ListBoxSystems.Items.Clear();
            if (SystemFolder != null && Directory.Exists(SystemFolder))
            {
                foreach (string dir in Directory.GetDirectories(SystemFolder))
                {
                    ListBoxSystems.Items.Add(Path.GetFileName(dir));
                }
            }
            ListBoxSystems.SelectedItem = TextBoxSelectedSystem.Text;
            if (ListBoxSystems.SelectedIndex == -1)
            {
                TextBoxSelectedSystem.Text = string.Empty;
            }
            LabelSystems.Text = General.Format("Systems in {0} :", SystemFolder);
            UpdateStatusBar();
            UpdateMenuButtons();
        }

        private void FrmHome_Load(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            LabelHeader.Visible = false;
            LabelName.Visible = false;
            ButtonApply.Visible = false;
            ButtonCancel.Visible = false;
            ButtonDefault.Visible = false;
            ButtonMore.Visible = false;
            LabelWelcome.Text = General.Format("Welcome to the {0}.\n\nSelect a system below and use the menu on the left to modify, export or delete it, " +
                                               "or create or import a new one.", General.AppTitle);
            CustomizeForm(Controls);
        }

        private void ListBoxSystems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ListBoxSystems.SelectedIndex != -1)
            {
                TextBoxSelectedSystem.Text = ListBoxSystems.SelectedItem.ToString();
            }
        }

        private void InitializeComponent()
        {
            PanelHome = new Panel();
            PanelSelect = new Panel();
            PanelDownload = new Panel();
            PanelDaps = new Panel();
            LabelWelcome = new Label();
            LabelSystems = new Label();
            LabelSelectedSystem = new Label();
            LabelDownload = new Label();
            LabelDapAddress = new Label();
            ListBoxSystems = new ListBox();
            TextBoxSelectedSystem = new TextBox();
            TextBoxDapAddress = new TextBox();
            ButtonStartDownload = new Button();
            SuspendLayout();
            // PanelHome, with PanelSelect inside it, and PanelDownload lie on the same place; the
            // one brought to front is shown.
            PanelHome.Location = new Point(100, 60);
            PanelHome.Size = new Size(790, 470);
            PanelHome.Controls.AddRange(new Control[] { LabelWelcome, PanelSelect });
            LabelWelcome.Font = new Font("Microsoft Sans Serif", 9.75F);
            LabelWelcome.Location = new Point(10, 10);
            LabelWelcome.Size = new Size(770, 60);
            PanelSelect.Location = new Point(0, 80);
            PanelSelect.Size = new Size(790, 390);
            PanelSelect.Controls.AddRange(new Control[] { LabelSystems, ListBoxSystems, LabelSelectedSystem, TextBoxSelectedSystem });
            LabelSystems.Location = new Point(10, 0);
            LabelSystems.Size = new Size(770, 18);
            ListBoxSystems.Location = new Point(10, 22);
            ListBoxSystems.Sorted = true;
            ListBoxSystems.Size = new Size(400, 316);
            ListBoxSystems.TabIndex = 30;
            ListBoxSystems.SelectedIndexChanged += new EventHandler(ListBoxSystems_SelectedIndexChanged);
            LabelSelectedSystem.Location = new Point(10, 350);
            LabelSelectedSystem.Size = new Size(110, 18);
            LabelSelectedSystem.Text = "Selected system :";
            TextBoxSelectedSystem.Location = new Point(125, 348);
            TextBoxSelectedSystem.ReadOnly = true;
            TextBoxSelectedSystem.Size = new Size(285, 20);
            TextBoxSelectedSystem.TabStop = false;
            PanelDownload.Location = new Point(100, 60);
            PanelDownload.Size = new Size(790, 470);
            PanelDownload.Visible = false;
            PanelDownload.Controls.AddRange(new Control[] { LabelDownload, LabelDapAddress, TextBoxDapAddress, ButtonStartDownload, PanelDaps });
            LabelDownload.Font = new Font("Microsoft Sans Serif", 9.75F);
            LabelDownload.Location = new Point(10, 10);
            LabelDownload.Size = new Size(770, 40);
            LabelDownload.Text = "Download from DECT System: enter the IP address of a DAP of the PC-less system and press Download.";
            LabelDapAddress.Location = new Point(10, 62);
            LabelDapAddress.Size = new Size(110, 18);
            LabelDapAddress.Text = "DAP IP address :";
            TextBoxDapAddress.Location = new Point(125, 60);
            TextBoxDapAddress.Size = new Size(160, 20);
            TextBoxDapAddress.TabIndex = 31;
            ButtonStartDownload.FlatStyle = FlatStyle.System;
            ButtonStartDownload.Location = new Point(300, 58);
            ButtonStartDownload.Size = new Size(85, 24);
            ButtonStartDownload.TabIndex = 32;
            ButtonStartDownload.Text = "Download";
            ButtonStartDownload.Click += new EventHandler(ButtonStartDownload_Click);
            PanelDaps.AutoScroll = true;
            PanelDaps.Location = new Point(10, 96);
            PanelDaps.Size = new Size(770, 364);
            Controls.Add(PanelHome);
            Controls.Add(PanelDownload);
            Name = "FrmHome";
            Text = "IP-DECT Configurator";
            Activated += new EventHandler(FrmHome_Activated);
            VisibleChanged += new EventHandler(FrmHome_VisibleChanged);
            Load += new EventHandler(FrmHome_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
