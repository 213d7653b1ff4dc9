/*
 * Shows the application's about box and, when it is expanded, lets the user change multiple-system
 * support, create a zip archive of the configuration, and manage the login password. The form
 * opens collapsed. The "More" button toggles its height, and each toggle re-enables or disables
 * the configuration controls through the button's TextChanged handler. Password dialogs share the
 * retry counter in FrmMain.PswdRetry, and the program exits when it reaches zero. Right-clicking
 * the icon reveals a hidden masked text box; typing certain keywords into it switches FrmMain into
 * extra modes.
 */
namespace DapConfigurator
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;

    using IPDect.CommonLibrary;
    using IPDect.DataLibrary;
    using IPDect.EncryptionLibrary;

    /// <summary>
    /// this form will handle all program information
    /// </summary>
    public class FrmAbout : MyForm
    {
        #region private constants
        /// <summary>
        /// Collapsed client height; ButtonMore_Click compares the current height against this value
        /// exactly to decide which way to toggle.
        /// </summary>
        private const int FormHeight = 214;
        /// <summary>
        /// Expanded height, 40 pixels taller than FormHeight. ButtonMore_TextChanged enables the
        /// Cancel, Password and multiple-system controls only at exactly this height.
        /// </summary>
        private const int FormMore = 254;
        #endregion

        #region private and public variables

        private IContainer components;
        private Button ButtonCancel;
        private Button ButtonMore;
        private Button ButtonOk;
        private Button ButtonPassword;
        private Button ButtonReleaseNotes;
        /// <summary>
        /// Set by ButtonOk_Click when the multiple-system choice or its registry value differs from
        /// what is stored; it is cleared again before the form closes.
        /// </summary>
        private bool configChanged;
        private CheckBox CheckBoxMultiple;
        /// <summary>
        /// When true, the next Activated event skips refreshing the labels; FrmAbout_Activated
        /// always resets it to false afterwards.
        /// </summary>
        private bool ignoreActivateEvent;
        private Label LabelAppVersion;
        private Label LabelCopyright;
        private Label LabelDCVersion;
        private Label LabelMutiple;
        private Label LabelTitle;
        private PictureBox PictureBoxIcon;
        private ToolTip ToolTipAbout;
        private TextBox TextBoxMode;
        internal Button ButtonArchive;
        /// <summary>
        /// Save dialog reused by ButtonArchive_Click; its file name, filter and folder are reset on
        /// every use.
        /// </summary>
        private SaveFileDialog sfd;
        #endregion

        #region constructor

        /// <summary>
        /// create the form
        /// </summary>
        public FrmAbout()
        {
            InitializeComponent();
        }
        #endregion

        #region protected methods

        /// <summary>
        /// remove resources
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed, otherwise false</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so disposing it also releases ToolTipAbout.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region private methods

        /// <summary>
        /// initialize the screen items
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAbout));
            this.ButtonReleaseNotes = new System.Windows.Forms.Button();
            this.TextBoxMode = new System.Windows.Forms.TextBox();
            this.ButtonPassword = new System.Windows.Forms.Button();
            this.CheckBoxMultiple = new System.Windows.Forms.CheckBox();
            this.LabelMutiple = new System.Windows.Forms.Label();
            this.ButtonOk = new System.Windows.Forms.Button();
            this.PictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.LabelCopyright = new System.Windows.Forms.Label();
            this.LabelDCVersion = new System.Windows.Forms.Label();
            this.LabelTitle = new System.Windows.Forms.Label();
            this.ToolTipAbout = new System.Windows.Forms.ToolTip(this.components);
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ButtonMore = new System.Windows.Forms.Button();
            this.ButtonArchive = new System.Windows.Forms.Button();
            this.LabelAppVersion = new System.Windows.Forms.Label();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonReleaseNotes
            // 
            this.ButtonReleaseNotes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonReleaseNotes.Location = new System.Drawing.Point(360, 112);
            this.ButtonReleaseNotes.Name = "ButtonReleaseNotes";
            this.ButtonReleaseNotes.Size = new System.Drawing.Size(73, 25);
            this.ButtonReleaseNotes.TabIndex = 0;
            this.ButtonReleaseNotes.Text = "Rel. Notes";
            this.ToolTipAbout.SetToolTip(this.ButtonReleaseNotes, "Show the release notes");
            this.ButtonReleaseNotes.Click += new System.EventHandler(this.ButtonReleaseNotes_Click);
            // 
            // TextBoxMode
            // 
            this.TextBoxMode.Location = new System.Drawing.Point(112, 154);
            this.TextBoxMode.Name = "TextBoxMode";
            this.TextBoxMode.PasswordChar = '*';
            this.TextBoxMode.Size = new System.Drawing.Size(224, 20);
            this.TextBoxMode.TabIndex = 2;
            this.TextBoxMode.Visible = false;
            this.TextBoxMode.TextChanged += new System.EventHandler(this.TextBoxMode_TextChanged);
            // 
            // ButtonPassword
            // 
            this.ButtonPassword.Enabled = false;
            this.ButtonPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonPassword.Location = new System.Drawing.Point(281, 192);
            this.ButtonPassword.Name = "ButtonPassword";
            this.ButtonPassword.Size = new System.Drawing.Size(73, 25);
            this.ButtonPassword.TabIndex = 6;
            this.ButtonPassword.Text = "Password";
            this.ToolTipAbout.SetToolTip(this.ButtonPassword, "Open the password window");
            this.ButtonPassword.Click += new System.EventHandler(this.ButtonPassword_Click);
            // 
            // CheckBoxMultiple
            // 
            this.CheckBoxMultiple.Enabled = false;
            this.CheckBoxMultiple.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxMultiple.Location = new System.Drawing.Point(16, 197);
            this.CheckBoxMultiple.Name = "CheckBoxMultiple";
            this.CheckBoxMultiple.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxMultiple.TabIndex = 4;
            this.ToolTipAbout.SetToolTip(this.CheckBoxMultiple, "Enable or disable Multiple System support");
            this.CheckBoxMultiple.Leave += new System.EventHandler(this.CheckBoxMultiple_Leave);
            this.CheckBoxMultiple.Enter += new System.EventHandler(this.CheckBoxMultiple_Enter);
            // 
            // LabelMutiple
            // 
            this.LabelMutiple.AutoSize = true;
            this.LabelMutiple.Location = new System.Drawing.Point(34, 199);
            this.LabelMutiple.Name = "LabelMutiple";
            this.LabelMutiple.Size = new System.Drawing.Size(120, 13);
            this.LabelMutiple.TabIndex = 12;
            this.LabelMutiple.Text = "Multiple System Support";
            this.LabelMutiple.Click += new System.EventHandler(this.LabelMutiple_Click);
            // 
            // ButtonOk
            // 
            this.ButtonOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonOk.Location = new System.Drawing.Point(360, 152);
            this.ButtonOk.Name = "ButtonOk";
            this.ButtonOk.Size = new System.Drawing.Size(73, 25);
            this.ButtonOk.TabIndex = 3;
            this.ButtonOk.Text = "Ok";
            this.ToolTipAbout.SetToolTip(this.ButtonOk, "Apply (possible) changes and close window");
            this.ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // PictureBoxIcon
            // 
            this.PictureBoxIcon.Image = ((System.Drawing.Image)(resources.GetObject("PictureBoxIcon.Image")));
            this.PictureBoxIcon.Location = new System.Drawing.Point(16, 16);
            this.PictureBoxIcon.Name = "PictureBoxIcon";
            this.PictureBoxIcon.Size = new System.Drawing.Size(33, 33);
            this.PictureBoxIcon.TabIndex = 14;
            this.PictureBoxIcon.TabStop = false;
            this.PictureBoxIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PictureBoxIcon_MouseDown);
            // 
            // LabelCopyright
            // 
            this.LabelCopyright.AutoSize = true;
            this.LabelCopyright.Location = new System.Drawing.Point(72, 118);
            this.LabelCopyright.Name = "LabelCopyright";
            this.LabelCopyright.Size = new System.Drawing.Size(51, 13);
            this.LabelCopyright.TabIndex = 15;
            this.LabelCopyright.Text = "Copyright";
            this.LabelCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelDCVersion
            // 
            this.LabelDCVersion.AutoSize = true;
            this.LabelDCVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelDCVersion.Location = new System.Drawing.Point(72, 50);
            this.LabelDCVersion.Name = "LabelDCVersion";
            this.LabelDCVersion.Size = new System.Drawing.Size(73, 16);
            this.LabelDCVersion.TabIndex = 17;
            this.LabelDCVersion.Text = "DCVersion";
            this.LabelDCVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelTitle
            // 
            this.LabelTitle.AutoSize = true;
            this.LabelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelTitle.Location = new System.Drawing.Point(72, 16);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(39, 16);
            this.LabelTitle.TabIndex = 18;
            this.LabelTitle.Text = "Title";
            this.LabelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Enabled = false;
            this.ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonCancel.Location = new System.Drawing.Point(360, 192);
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.Size = new System.Drawing.Size(73, 25);
            this.ButtonCancel.TabIndex = 7;
            this.ButtonCancel.Text = "Cancel";
            this.ToolTipAbout.SetToolTip(this.ButtonCancel, "Cancel changes and close window");
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // ButtonMore
            // 
            this.ButtonMore.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonMore.Location = new System.Drawing.Point(16, 152);
            this.ButtonMore.Name = "ButtonMore";
            this.ButtonMore.Size = new System.Drawing.Size(73, 25);
            this.ButtonMore.TabIndex = 1;
            this.ButtonMore.Text = "More >>";
            this.ToolTipAbout.SetToolTip(this.ButtonMore, "Show or hide more configuration options");
            this.ButtonMore.TextChanged += new System.EventHandler(this.ButtonMore_TextChanged);
            this.ButtonMore.Click += new System.EventHandler(this.ButtonMore_Click);
            // 
            // ButtonArchive
            // 
            this.ButtonArchive.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonArchive.Location = new System.Drawing.Point(200, 192);
            this.ButtonArchive.Name = "ButtonArchive";
            this.ButtonArchive.Size = new System.Drawing.Size(75, 25);
            this.ButtonArchive.TabIndex = 5;
            this.ButtonArchive.Text = "Archive";
            this.ToolTipAbout.SetToolTip(this.ButtonArchive, "Create an archive");
            this.ButtonArchive.UseVisualStyleBackColor = true;
            this.ButtonArchive.Click += new System.EventHandler(this.ButtonArchive_Click);
            // 
            // LabelAppVersion
            // 
            this.LabelAppVersion.AutoSize = true;
            this.LabelAppVersion.Location = new System.Drawing.Point(72, 75);
            this.LabelAppVersion.Name = "LabelAppVersion";
            this.LabelAppVersion.Size = new System.Drawing.Size(61, 13);
            this.LabelAppVersion.TabIndex = 22;
            this.LabelAppVersion.Text = "AppVersion";
            this.LabelAppVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmAbout
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(452, 222);
            this.Controls.Add(this.ButtonArchive);
            this.Controls.Add(this.LabelAppVersion);
            this.Controls.Add(this.ButtonMore);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonReleaseNotes);
            this.Controls.Add(this.TextBoxMode);
            this.Controls.Add(this.ButtonPassword);
            this.Controls.Add(this.CheckBoxMultiple);
            this.Controls.Add(this.LabelMutiple);
            this.Controls.Add(this.ButtonOk);
            this.Controls.Add(this.PictureBoxIcon);
            this.Controls.Add(this.LabelCopyright);
            this.Controls.Add(this.LabelDCVersion);
            this.Controls.Add(this.LabelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FrmAbout_Load);
            this.Activated += new System.EventHandler(this.FrmAbout_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// get string, append message
        /// </summary>
        /// <param name="id">string resource id</param>
        /// <param name="appendText">text to append</param>
        /// <returns>formatted string</returns>
        private static string GetString(string id, string appendText)
        {
            // Appends a suffix to a localized resource string; for example, id "newPswd" with ":"
            // gives the resource text followed directly by a colon.
            return General.Format("{0}{1}", FrmMain.GetString(id), appendText);
        }

        /// <summary>
        /// ask for new password
        /// </summary>
        /// <param name="message">text to show</param>
        /// <param name="password">entered password</param>
        /// <returns>true if password must be reset, otherwise false</returns>
        private bool AskForNewPassword(string message, out string password)
        {
            // Prompts for a new password in a masked input box. It succeeds only if the user
            // presses OK, enters something, and every character passes
            // EncryptionHandler.ValidPasswordCharacters. It does not compare the answer against
            // any stored password.
            bool retVal;

            Diag.TraceProgramFlow();

            password = string.Empty;
            retVal = false;
            using (FrmInputBox fib = new FrmInputBox())
            {
                fib.Answer = string.Empty;
                fib.Password = true;
                fib.Question = message;
                if ((fib.ShowDialog() == DialogResult.OK) &&
                    (fib.Answer.Length > 0) &&
                    (EncryptionHandler.ValidPasswordCharacters(this, fib.Answer)))
                {
                    // A successful entry restores the shared retry counter to its full value of 3.
                    FrmMain.PswdRetry = 3;
                    password = fib.Answer;
                    retVal = true;
                }

                if (!retVal)
                {
                    // Cancelling, leaving the box empty, or entering invalid characters all use up
                    // one try. From 3, the third consecutive failure reaches 0.
                    FrmMain.PswdRetry--;
                    if (FrmMain.PswdRetry == 0)
                    {
                        MsgBox.Show(
                            this,
                            General.Format("{0}\n\n{1}", FrmMain.GetString("threeInvalidPswd"), FrmMain.GetString("progTerminated")),
                            General.AppWarning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                        // At zero tries the message loop of the current thread is ended. The
                        // method still returns false to its caller.
                        Application.ExitThread();
                    }
                    else
                    {
                        // A non-empty answer means the characters were rejected, so the plain
                        // warning is shown. An empty or cancelled answer gets a message with the
                        // remaining try count instead.
                        if (fib.Answer.Length > 0)
                        {
                            MsgBox.Show(this, FrmMain.GetString("invalidPswd"), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            MsgBox.Show(
                                this,
                                General.Format("{0}\n\nNumber of tries left = {1}", FrmMain.GetString("noPswd"), FrmMain.PswdRetry),
                                General.AppWarning,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// ask user for the password
        /// </summary>
        /// <param name="message">text to show</param>
        /// <param name="currentPassword">current password</param>
        /// <returns>true if password is correct, otherwise false</returns>
        private bool AskForPassword(string message, string currentPassword)
        {
            // Verifies a password in a masked input box. The answer is encrypted and compared with
            // currentPassword, which is expected to be in the same encrypted form as stored in
            // FrmMain.Dccfg.Password.
            bool retVal;

            Diag.TraceProgramFlow();

            retVal = false;
            using (FrmInputBox fib = new FrmInputBox())
            {
                fib.Answer = string.Empty;
                fib.Password = true;
                fib.Question = message;
                if (fib.ShowDialog() == DialogResult.OK)
                {
                    // Only an OK press with a non-empty answer goes on to validation; cancel
                    // leaves retVal false.
                    retVal = fib.Answer.Length > 0;
                }

                if (retVal)
                {
                    retVal = false;
                    if (EncryptionHandler.ValidPasswordCharacters(this, fib.Answer))
                    {
                        // The retry counter is restored as soon as the characters are valid,
                        // before the encrypted comparison runs.
                        FrmMain.PswdRetry = 3;
                        // If no password is stored (empty string), any answer with valid
                        // characters is accepted.
                        if (currentPassword.Length > 0)
                        {
                            // The comparison is culture-invariant and case-sensitive, so the
                            // encryption must give exactly the stored text.
                            if (EncryptionHandler.EncryptPassword(fib.Answer).Equals(currentPassword, StringComparison.InvariantCulture))
                            {
                                retVal = true;
                            }
                        }
                        else
                        {
                            retVal = true;
                        }
                    }
                }

                if (!retVal)
                {
                    // The failure handling matches AskForNewPassword: one try is used up, the
                    // thread ends at zero, and otherwise a warning is shown depending on whether
                    // anything was typed.
                    FrmMain.PswdRetry--;
                    if (FrmMain.PswdRetry == 0)
                    {
                        MsgBox.Show(
                            this,
                            General.Format("{0}\n\n{1}", FrmMain.GetString("threeInvalidPswd"), FrmMain.GetString("progTerminated")),
                            General.AppWarning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                        Application.ExitThread();
                    }
                    else
                    {
                        if (fib.Answer.Length > 0)
                        {
                            MsgBox.Show(this, FrmMain.GetString("invalidPswd"), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            MsgBox.Show(
                                this,
                                General.Format("{0}\n\nNumber of tries left = {1}", FrmMain.GetString("noPswd"), FrmMain.PswdRetry),
                                General.AppWarning,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// create an archive
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event arguments</param>
        private void ButtonArchive_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            Diag.Trace(Diag.TraceLevels.Method, "ButtonArchive_Click");
            try
            {
                // retVal here means "go on with the archive". It only becomes false when the user
                // declines the confirmation question.
                bool retVal = true;
                if (!FrmMain.PrjData.IsPCLessMode())
                {
                    string question = General.Format(
    @"Creating an archive with the {0} is only allowed when it is not possible to create an archive with the {1}." +
    "{2}",
                        General.AppTitle,
                        FrmMain.Dccfg.ProductName,
                        "\n\nDo you want to continue?");

                    // Outside PC-less mode the user must confirm first. The default button is No,
                    // so pressing Enter cancels.
                    if (MsgBox.Show(this, question, General.AppWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        retVal = false;
                    }
                }

                if (retVal)
                {
                    sfd.DefaultExt = ".zip";
                    sfd.Filter = "zip file (*.zip)|*.zip";
                    // The suggested name follows the pattern
                    // Archive_<SystemName>_yy_MM_dd_HHmm.zip. It uses the invariant culture so the
                    // digits and separators do not depend on locale.
                    sfd.FileName = General.Format(
                      @"Archive_{0}_{1}.zip",
                      FrmMain.PrjData.SystemName,
                      DateTime.Now.ToString("yy_MM_dd_HHmm", CultureInfo.InvariantCulture));

                    sfd.InitialDirectory = DapConfUserSettings.ExportFolder;
                    sfd.Title = "Save archive file";
                    // show the file save dialog
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        // Pending window messages are processed so the closed save dialog is
                        // repainted away before the wait cursor is shown.
                        Application.DoEvents();
                        this.Cursor = Cursors.WaitCursor;

                        if (sfd.FileName.Length > 0)
                        {
                            // create archive
                            Archive archive = new Archive(FrmMain.DataDir, FrmMain.PrjData.Dapcfg.Dap.DapPackage);

                            // The chosen folder is remembered in the user settings so the next
                            // archive dialog opens there.
                            string path = Path.GetDirectoryName(sfd.FileName);
                            if (!path.Equals(DapConfUserSettings.ExportFolder, StringComparison.InvariantCultureIgnoreCase))
                            {
                                DapConfUserSettings.ExportFolder = path;
                            }

                            // create an archive with all new actual configuration files
                            if (archive.ArchiveFiles(sfd.FileName, FrmMain.PrjData.Settings, FrmMain.PrjData.Webcfg.AlarmEventLogName))
                            {
                                // On success the OK handler runs as well. It applies the
                                // multiple-system setting and closes this form.
                                MsgBox.Show(this, "Archive file created successful.", General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                ButtonOk_Click(sender, e);
                            }
                            else
                            {
                                MsgBox.Show(this, "Error creating archive file!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception raised while building the archive is logged and reported, and the
                // form stays open.
                Diag.Except(ex);
                MsgBox.Show(this, General.Format("Error creating archive file!\n\nError: {0}", ex.Message), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Runs on every path, including when the user cancels, so the wait cursor is never
                // left in place.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// close button
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event arguments</param>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            this.Close();
        }

        /// <summary>
        /// toggle show more data
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event arguments</param>
        private void ButtonMore_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // Toggles between the two heights. Any height other than FormHeight, including
            // FormMore, collapses the form to FormHeight.
            this.Height = (this.Height == FormHeight) ? FormMore : FormHeight;
            // Changing the caption fires ButtonMore_TextChanged, which enables or disables the
            // expanded controls for the new height.
            ButtonMore.Text = (this.Height > FormHeight) ? FrmMain.GetString("less") : FrmMain.GetString("more");
        }

        /// <summary>
        /// toggle show password change or not
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event arguments</param>
        private void ButtonMore_TextChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // All three controls share one result: they are enabled only when the form is at
            // FormMore height.
            ButtonCancel.Enabled = CheckBoxMultiple.Enabled = ButtonPassword.Enabled = (this.Height == FormMore);
        }

        /// <summary>
        /// apply changed items and close form
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event arguments</param>
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // Reads the stored system type before the trace call. An empty string means no value
            // has been stored yet.
            string sysType = RegKeys.GetSystemType;

            Diag.TraceProgramFlow();

            // Marks a change when the checkbox differs from the current FrmMain setting, and then
            // copies the checkbox value into FrmMain.
            this.configChanged = !(FrmMain.MultipleSystems == CheckBoxMultiple.Checked);
            FrmMain.MultipleSystems = CheckBoxMultiple.Checked;
            if (sysType.Length > 0)
            {
                // The registry text counts as multiple-system when it matches the "multipleSystem"
                // resource, ignoring case. For example, if the registry holds that text but the
                // box is unchecked, true differs from false, so the key is rewritten with the
                // "single" text.
                if ((string.Compare(sysType, FrmMain.GetString("multipleSystem"), true, CultureInfo.InvariantCulture) == 0) != FrmMain.MultipleSystems)
                {
                    this.configChanged = true;
                    RegKeys.SetSystemTypeRegKey(FrmMain.MultipleSystems
                                                    ? FrmMain.GetString("multipleSystem")
                                                    : FrmMain.GetString("single"));
                }
            }
            else
            {
                // With no stored system type, one is always written, and the configuration counts
                // as changed.
                this.configChanged = true;
                RegKeys.SetSystemTypeRegKey(FrmMain.MultipleSystems
                                                ? FrmMain.GetString("multipleSystem")
                                                : FrmMain.GetString("single"));
            }

            if (this.configChanged)
            {
                // After a change, FrmMain's activate handling is re-enabled, and a clone of the
                // current project data becomes the new baseline in InitProjectData.
                this.configChanged = false;
                FrmMain.IgnoreActivateEvent = false;
                FrmMain.InitProjectData = (ProjectData)FrmMain.PrjData.Clone();
            }

            Close();
        }

        /// <summary>
        /// open password window
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event arguments</param>
        private void ButtonPassword_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            // With login required, the user chooses between changing and resetting the password.
            // Without it, the button toggles whether the More button is shown, which still
            // requires the current password.
            if (FrmMain.Dccfg.UserMustLogin)
            {
                using (FrmCustom f = new FrmCustom())
                {
                    f.ComboBoxChoices.Items.Add(FrmMain.GetString("changePswd"));
                    f.ComboBoxChoices.Items.Add(FrmMain.GetString("resetPswd"));
                    // The first entry, "change", is preselected, so pressing OK without choosing
                    // leads to ChangePassword.
                    SetComboBoxListIndex(f.ComboBoxChoices, 0);
                    f.LabelQuestion.Text = GetString("selectPswd", " :");
                    // Index 0 is "change" and index 1 is "reset", matching the order in which the
                    // items were added.
                    if ((f.ShowDialog() == DialogResult.OK) && (f.ComboBoxChoices.SelectedIndex != -1))
                    {
                        if (f.ComboBoxChoices.SelectedIndex == 0)
                        {
                            ChangePassword();
                        }
                        else
                        {
                            ResetPassword();
                        }
                    }
                }
            }
            else
            {
                if (FrmMain.Dccfg.ShowButtonMore)
                {
                    HideTheButtonMore();
                }
                else
                {
                    ShowTheButtonMore();
                }
            }
        }

        /// <summary>
        /// show release notes
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event arguments</param>
        private void ButtonReleaseNotes_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            using (FrmReleaseNotes frm = new FrmReleaseNotes())
            {
                // The release notes are shown modally with this form as owner.
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// change the password
        /// </summary>
        private void ChangePassword()
        {
            // Asks for the current password, then asks for the new one twice. Each step runs only
            // if the previous one succeeded, and any failure along the way uses up a shared retry.
            Diag.TraceProgramFlow();
            string password1, password2;

            // ask for current password
            if (this.AskForPassword(GetString("currentPswd", ":"), FrmMain.Dccfg.Password))
            {
                // ask for new password
                if (this.AskForNewPassword(GetString("newPswd", ":"), out password1) && (!string.IsNullOrEmpty(password1)))
                {
                    // ask for new password again
                    if (this.AskForNewPassword(GetString("confirmPswd", ":"), out password2) && (!string.IsNullOrEmpty(password2)))
                    {
                        // Both entries must match exactly (case-sensitive) before anything is
                        // stored.
                        if (password1.Equals(password2, StringComparison.InvariantCulture))
                        {
                            // check password
                            string msg = string.Empty;
                            // Two fixed literals are checked against the plain new password.
                            // Matching one of them chooses the message and decides whether the
                            // More button stays shown. Any other password shows it.
                            if (password2.Equals("~aBB+^_O1k_dwu:uBc", StringComparison.InvariantCulture))
                            {
                                if (!FrmMain.Dccfg.ShowButtonMore)
                                {
                                    msg = GetString("pswdDisabled", ".");
                                }
                                else
                                {
                                    msg = GetString("moreButRestored", ".");
                                }
                            }
                            else if (password2.Equals("~aqWf(bvX*0pM\" b'Y$=sB", StringComparison.InvariantCulture))
                            {
                                // This literal is the same one HideTheButtonMore writes to the
                                // user settings.
                                msg = GetString("moreButRemoved", ".");
                                FrmMain.Dccfg.ShowButtonMore = false;
                            }
                            else
                            {
                                // An ordinary new password always sets ShowButtonMore back to
                                // true.
                                msg = GetString("pswdChanged", ".");
                                FrmMain.Dccfg.ShowButtonMore = true;
                            }

                            // Whichever branch was taken, the encrypted form of the new password
                            // is stored in both the configuration and the user settings.
                            FrmMain.Dccfg.Password = EncryptionHandler.EncryptPassword(password2);
                            DapConfUserSettings.Password = FrmMain.Dccfg.Password;

                            MsgBox.Show(this, msg, General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MsgBox.Show(this, GetString("firstNotSecond", "!"), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// control entry event
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event arguments</param>
        private void CheckBoxMultiple_Enter(object sender, EventArgs e)
        {
            CheckBoxEnter(LabelMutiple);
        }

        /// <summary>
        /// control leave event
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event arguments</param>
        private void CheckBoxMultiple_Leave(object sender, EventArgs e)
        {
            CheckBoxLeave(LabelMutiple);
        }

        /// <summary>
        /// form activated event
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event arguments</param>
        private void FrmAbout_Activated(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // Refreshes all labels each time the form is activated, unless ignoreActivateEvent is
            // set for this one activation.
            if (!this.ignoreActivateEvent)
            {
                LabelTitle.Text = General.AppTitle;

                // IgnoreError is set only around the version read and cleared right after, so it
                // does not carry over to other registry reads.
                RegKeys.IgnoreError = true;
                LabelDCVersion.Text = General.Format("{0} version {1}", FrmMain.Dccfg.ProductName, RegKeys.GetVersion);
                RegKeys.IgnoreError = false;

                // Builds the line as "exe name (product version)", then the beta name if there is
                // one, then the build date. The build date is taken from the executable file's
                // last write time.
                LabelAppVersion.Text =
                    General.Format(
                        "{0} ({1})    {2}    {3}: {4}",
                        Path.GetFileName(Application.ExecutablePath),
                        Application.ProductVersion,
                        (FrmMain.Dccfg.BetaName.Length > 0) ? FrmMain.Dccfg.BetaName : string.Empty,
                        FrmMain.GetString("buildDate"),
                        File.GetLastWriteTime(Application.ExecutablePath).ToShortDateString());

                LabelCopyright.Text =
                    General.Format(
                        "{0} © 2004 - {1} {2}",
                        FrmMain.GetString("copyright"),
                        DateTime.Now.Year,
                        Application.CompanyName);

                CheckBoxMultiple.Checked = FrmMain.MultipleSystems;

                // In lab mode the Password button's tooltip shows the decrypted stored password.
                if (FrmMain.LabMode)
                {
                    ToolTipAbout.SetToolTip(
                        ButtonPassword,
                        General.Format("{0} = {1}", FrmMain.GetString("pswd"), EncryptionHandler.DecryptPassword(FrmMain.Dccfg.Password)));
                }
            }

            // Reset after every activation, so a skip only ever applies to a single Activated
            // event.
            this.ignoreActivateEvent = false;
        }

        /// <summary>
        /// form show event
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event arguments</param>
        private void FrmAbout_Load(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            // Both flags start false on each load so that the first activation fills the labels.
            this.configChanged = false;
            this.ignoreActivateEvent = false;
            // The form is set to the expanded height and then toggled right away, so it always
            // opens collapsed with the More caption.
            this.Height = FormMore;
            this.Text = General.Format("{0} - {1}", General.AppTitle, FrmMain.GetString("about"));

            CustomizeForm(this.Controls);
            PictureBoxIcon.BackColor = this.BackColor;
            // In PC-less-only mode the multiple-system checkbox and its label are hidden.
            CheckBoxMultiple.Visible = LabelMutiple.Visible = !FrmMain.Dccfg.PCLessOnlyMode;

            ButtonMore_Click(sender, null);
        }

        /// <summary>
        /// do not show the more button anymore
        /// </summary>
        private void HideTheButtonMore()
        {
            Diag.TraceProgramFlow();
            if (this.AskForPassword(GetString("currentPswd", ":"), FrmMain.Dccfg.Password))
            {
                // After the current password is confirmed, ShowButtonMore is cleared and a fixed
                // literal is written to the user settings. FrmMain.Dccfg.Password is left
                // unchanged.
                FrmMain.Dccfg.ShowButtonMore = false;
                // This is the same literal that ChangePassword checks for when it removes the More
                // button.
                DapConfUserSettings.Password = @"~aqWf(bvX*0pM"" b'Y$=sB";

                MsgBox.Show(this, GetString("moreButRemoved", "."), General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// process label mutliple click event
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event arguments</param>
        private void LabelMutiple_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            // Clicking the label flips the checkbox, just as clicking the box itself would.
            CheckBoxMultiple.Checked = !CheckBoxMultiple.Checked;
        }

        /// <summary>
        /// process picturebox icon mouse down event
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event arguments</param>
        private void PictureBoxIcon_MouseDown(object sender, MouseEventArgs e)
        {
            Diag.TraceProgramFlow();
            // Only a right click reveals the masked mode box and gives it focus.
            if (e.Button == MouseButtons.Right)
            {
                TextBoxMode.Visible = true;
                TextBoxMode.Focus();
            }
        }

        /// <summary>
        /// reset the password
        /// </summary>
        private void ResetPassword()
        {
            Diag.TraceProgramFlow();

            // ask for current password
            if (this.AskForPassword(GetString("currentPswd", ":"), FrmMain.Dccfg.Password))
            {
                // After the current password is confirmed, only the user-settings copy is cleared.
                // The password in FrmMain.Dccfg is not touched.
                DapConfUserSettings.Password = string.Empty;
                MsgBox.Show(this, GetString("pswdReset", "."), General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// enable showing the button more again
        /// </summary>
        private void ShowTheButtonMore()
        {
            Diag.TraceProgramFlow();
            if (this.AskForPassword(GetString("currentPswd", ":"), FrmMain.Dccfg.Password))
            {
                // Both the configuration and the user settings receive the same fixed literal as
                // ChangePassword's first special case; no encryption is applied here.
                FrmMain.Dccfg.Password = DapConfUserSettings.Password = "~aBB+^_O1k_dwu:uBc";
                MsgBox.Show(this, GetString("pswdDisabled", "."), General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Checks the hidden text box after every keystroke, so a mode turns on as soon as the full
        /// keyword is typed. "WirelessLabMode" must match exactly, including case, and turns on
        /// both expert and lab mode. "ExpertMode", "DebugMode" and "ShowReg" match regardless of
        /// case. Each match hides the box again.
        /// </summary>
        private void TextBoxMode_TextChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            if (TextBoxMode.Text.Equals("WirelessLabMode", StringComparison.InvariantCulture))
            {
                FrmMain.ExpertMode = true;
                FrmMain.IgnoreActivateEvent = false;
                FrmMain.LabMode = true;
                TextBoxMode.Visible = false;
                MsgBox.Show(this, General.Format("Lab {0}! :-)", FrmMain.GetString("modeActivated")), General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (string.Compare(TextBoxMode.Text, "ExpertMode", true, CultureInfo.InvariantCulture) == 0)
            {
                FrmMain.ExpertMode = true;
                FrmMain.IgnoreActivateEvent = false;
                TextBoxMode.Visible = false;
                MsgBox.Show(this, General.Format("Expert {0}!", FrmMain.GetString("modeActivated")), General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (string.Compare(TextBoxMode.Text, "DebugMode", true, CultureInfo.InvariantCulture) == 0)
            {
                FrmMain.DebugMode = true;
                FrmMain.IgnoreActivateEvent = false;
                TextBoxMode.Visible = false;
                MsgBox.Show(this, General.Format("Debug {0}!", FrmMain.GetString("modeActivated")), General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (string.Compare(TextBoxMode.Text, "ShowReg", true, CultureInfo.InvariantCulture) == 0)
            {
                // ShowReg, unlike the other keywords, sets FrmMain.IgnoreActivateEvent to true
                // before showing the registry keys over this form.
                FrmMain.IgnoreActivateEvent = true;
                TextBoxMode.Visible = false;
                FrmMain.ShowRegistryKeys(this);
            }
        }
        #endregion
    }
}
