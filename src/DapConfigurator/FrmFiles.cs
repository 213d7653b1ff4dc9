/*
 * Dialog in which the user ticks the archive files to import when a file name repeats. The caller
 * fills LabelMultiple and CheckedListBoxFiles, shows the dialog and reads the ticked items after
 * OK; both buttons only set DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;
using IPDect.CommonLibrary;

namespace DapConfigurator
{
    /// <summary>
    /// A dialog that lets the user tick which of the files in an archive to import, when a file
    /// name occurs more than once.
    /// </summary>
    public class FrmFiles : MyForm
    {
        /// <summary>The archive's files; the ticked ones are imported.</summary>
        public CheckedListBox CheckedListBoxFiles;
        /// <summary>Names the files found more than once.</summary>
        public Label LabelMultiple;
        private Label LabelSelect;
        private Button ButtonOK;
        private Button ButtonCancel;

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public FrmFiles()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            LabelMultiple = new Label();
            LabelSelect = new Label();
            CheckedListBoxFiles = new CheckedListBox();
            ButtonOK = new Button();
            ButtonCancel = new Button();
            SuspendLayout();
            LabelMultiple.Location = new Point(12, 12);
            LabelMultiple.Size = new Size(456, 32);
            LabelSelect.Location = new Point(12, 48);
            LabelSelect.Size = new Size(456, 16);
            LabelSelect.Text = "Please select the files to import:";
            CheckedListBoxFiles.CheckOnClick = true;
            CheckedListBoxFiles.HorizontalScrollbar = true;
            CheckedListBoxFiles.Location = new Point(12, 68);
            CheckedListBoxFiles.Size = new Size(456, 214);
            CheckedListBoxFiles.TabIndex = 0;
            ButtonOK.DialogResult = DialogResult.OK;
            ButtonOK.Location = new Point(312, 294);
            ButtonOK.Size = new Size(75, 23);
            ButtonOK.TabIndex = 1;
            ButtonOK.Text = "OK";
            ButtonCancel.DialogResult = DialogResult.Cancel;
            ButtonCancel.Location = new Point(393, 294);
            ButtonCancel.Size = new Size(75, 23);
            ButtonCancel.TabIndex = 2;
            ButtonCancel.Text = "Cancel";
            AcceptButton = ButtonOK;
            CancelButton = ButtonCancel;
            ClientSize = new Size(480, 329);
            Controls.AddRange(new Control[] { LabelMultiple, LabelSelect, CheckedListBoxFiles, ButtonOK, ButtonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmFiles";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = General.AppTitle;
            ResumeLayout(false);
        }
    }
}
