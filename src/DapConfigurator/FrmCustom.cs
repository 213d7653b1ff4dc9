using System;
using System.Drawing;
using System.Windows.Forms;
using IPDect.CommonLibrary;

namespace DapConfigurator
{
    /// <summary>
    /// A dialog that asks the user to pick one of a list of choices.
    /// </summary>
    public class FrmCustom : MyForm
    {
        /// <summary>The choices; the caller fills it and reads SelectedIndex after OK.</summary>
        public ComboBox ComboBoxChoices;
        /// <summary>The question shown above the choices.</summary>
        public Label LabelQuestion;
        private PictureBox PictureBoxIcon;
        private Button ButtonOK;
        private Button ButtonCancel;

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public FrmCustom()
        {
            InitializeComponent();
        }

        /// <summary>Sets the icon shown beside the question.</summary>
        public Icon FormIcon
        {
            set { PictureBoxIcon.Image = value.ToBitmap(); }
        }

        /// <summary>
        /// OK is offered only once a choice is made, so the caller's SelectedIndex is never -1.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The event parameters.</param>
        private void ComboBoxChoices_SelectedIndexChanged(object sender, EventArgs e)
        {
            ButtonOK.Enabled = ComboBoxChoices.SelectedIndex != -1;
        }

        private void InitializeComponent()
        {
            PictureBoxIcon = new PictureBox();
            LabelQuestion = new Label();
            ComboBoxChoices = new ComboBox();
            ButtonOK = new Button();
            ButtonCancel = new Button();
            SuspendLayout();
            PictureBoxIcon.Location = new Point(12, 12);
            PictureBoxIcon.Size = new Size(32, 32);
            LabelQuestion.Location = new Point(56, 12);
            LabelQuestion.Size = new Size(330, 90);
            ComboBoxChoices.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboBoxChoices.Location = new Point(56, 108);
            ComboBoxChoices.Size = new Size(330, 21);
            ComboBoxChoices.TabIndex = 0;
            ComboBoxChoices.SelectedIndexChanged += new EventHandler(ComboBoxChoices_SelectedIndexChanged);
            ButtonOK.DialogResult = DialogResult.OK;
            ButtonOK.Enabled = false;
            ButtonOK.Location = new Point(230, 144);
            ButtonOK.Size = new Size(75, 23);
            ButtonOK.TabIndex = 1;
            ButtonOK.Text = "OK";
            ButtonCancel.DialogResult = DialogResult.Cancel;
            ButtonCancel.Location = new Point(311, 144);
            ButtonCancel.Size = new Size(75, 23);
            ButtonCancel.TabIndex = 2;
            ButtonCancel.Text = "Cancel";
            AcceptButton = ButtonOK;
            CancelButton = ButtonCancel;
            ClientSize = new Size(398, 179);
            Controls.AddRange(new Control[] { PictureBoxIcon, LabelQuestion, ComboBoxChoices, ButtonOK, ButtonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmCustom";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = General.AppTitle;
            ResumeLayout(false);
        }
    }
}
