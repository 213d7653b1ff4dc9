/*
 * Shows a fixed dialog with a question, one text box and OK and Cancel buttons: Question and
 * Password set what it shows, and Answer reads or prefills the text.
 */
using System.Drawing;
using System.Windows.Forms;
using IPDect.CommonLibrary;

namespace DapConfigurator
{
    /// <summary>
    /// A dialog that asks the user for one line of text, such as a password.
    /// </summary>
    public class FrmInputBox : MyForm
    {
        private Label LabelQuestion;
        private TextBox TextBoxAnswer;
        private Button ButtonOK;
        private Button ButtonCancel;

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public FrmInputBox()
        {
            InitializeComponent();
        }

        /// <summary>Gets and sets the text the user entered.</summary>
        public string Answer
        {
            get { return TextBoxAnswer.Text; }
            set { TextBoxAnswer.Text = value; }
        }

        /// <summary>Sets whether the input is hidden, as for a password.</summary>
        public bool Password
        {
            set { TextBoxAnswer.UseSystemPasswordChar = value; }
        }

        /// <summary>Sets the question shown above the input.</summary>
        public string Question
        {
            set { LabelQuestion.Text = value; }
        }

        /// <summary>
        /// The 100-pixel-high label leaves room for a question of several lines above the text box.
        /// The text box has the first tab stop. AcceptButton and CancelButton make Enter press OK
        /// and Escape press Cancel, and each button closes the dialog with its DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            LabelQuestion = new Label();
            TextBoxAnswer = new TextBox();
            ButtonOK = new Button();
            ButtonCancel = new Button();
            SuspendLayout();
            LabelQuestion.Location = new Point(12, 12);
            LabelQuestion.Size = new Size(374, 100);
            TextBoxAnswer.Location = new Point(12, 118);
            TextBoxAnswer.Size = new Size(374, 20);
            TextBoxAnswer.TabIndex = 0;
            ButtonOK.DialogResult = DialogResult.OK;
            ButtonOK.Location = new Point(230, 150);
            ButtonOK.Size = new Size(75, 23);
            ButtonOK.TabIndex = 1;
            ButtonOK.Text = "OK";
            ButtonCancel.DialogResult = DialogResult.Cancel;
            ButtonCancel.Location = new Point(311, 150);
            ButtonCancel.Size = new Size(75, 23);
            ButtonCancel.TabIndex = 2;
            ButtonCancel.Text = "Cancel";
            AcceptButton = ButtonOK;
            CancelButton = ButtonCancel;
            ClientSize = new Size(398, 185);
            Controls.AddRange(new Control[] { LabelQuestion, TextBoxAnswer, ButtonOK, ButtonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmInputBox";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = General.AppTitle;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
