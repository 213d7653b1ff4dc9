/*
 * Edits one SIP setting in a modal dialog and writes the result straight into the SipSetting
 * passed in. The constructor fills the question from the setting's name, description and default,
 * then shows either a drop-down list or a text box and hides the other; OkButton_Click reads from
 * whichever was shown. Cancel leaves the setting untouched.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Caltetix.IPDect.DapController.DapConfigurator.Code;

namespace Caltetix.IPDect.DapController.DapConfigurator.Forms
{
    /// <summary>
    /// Dialog that edits the value of one SIP setting. The setting's Type chooses the editor:
    /// B is yes or no, C is one of the '|' separated Options, any other type is free text.
    /// </summary>
    public class EditForm : Form
    {
        private readonly SipSetting item;
        private readonly bool useChoices;
        private Label QuestionLabel;
        private ComboBox ValueComboBox;
        private TextBox ValueTextBox;
        private Button OkButton;
        private Button CancelDialogButton;

        /// <summary>
        /// Initializes a new instance for the given setting.
        /// </summary>
        public EditForm(SipSetting item)
        {
            this.item = item;
            InitializeComponent();

            QuestionLabel.Text = string.Format("{0}\n({1})\n\nDefault value is \"{2}\"", item.Name, item.Description, item.Default);
            string[] options = null;
            if (string.Equals(item.Type, "B", StringComparison.OrdinalIgnoreCase))
            {
                options = new string[] { "yes", "no" };
            }
            else if (string.Equals(item.Type, "C", StringComparison.OrdinalIgnoreCase))
            {
                // "a|b|c" gives three choices; an empty Options string gives one empty choice.
                options = item.Options.Split('|');
            }

            // Fixed here so that OkButton_Click reads the same control that stays visible.
            useChoices = options != null;
            if (useChoices)
            {
                ValueComboBox.Items.AddRange(options);
                // Matches case-insensitively, so a Value of "Yes" selects "yes" at index 0; a
                // value not in the list gives -1, no selection and empty Text, which OK then
                // treats as cancel.
                ValueComboBox.SelectedIndex = Array.FindIndex(options, o => string.Equals(o, item.Value, StringComparison.OrdinalIgnoreCase));
                ValueTextBox.Visible = false;
            }
            else
            {
                ValueTextBox.Text = item.Value;
                ValueComboBox.Visible = false;
            }
        }

        /// <summary>
        /// An empty input counts as cancelled, so the setting stays off; otherwise the value is
        /// taken and the setting enabled.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            // Only free text is trimmed; list entries come back as listed, so OK stores "yes" even
            // if Value was "Yes".
            string input = useChoices ? ValueComboBox.Text : ValueTextBox.Text.Trim();
            if (input.Length == 0)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }

            item.Value = input;
            item.Enabled = true;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            QuestionLabel = new Label();
            ValueComboBox = new ComboBox();
            ValueTextBox = new TextBox();
            OkButton = new Button();
            CancelDialogButton = new Button();
            SuspendLayout();

            QuestionLabel.Location = new Point(12, 12);
            QuestionLabel.Name = "QuestionLabel";
            QuestionLabel.Size = new Size(320, 80);

            ValueComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            ValueComboBox.Location = new Point(12, 100);
            ValueComboBox.Name = "ValueComboBox";
            ValueComboBox.Size = new Size(320, 21);

            ValueTextBox.Location = new Point(12, 100);
            ValueTextBox.Name = "ValueTextBox";
            ValueTextBox.Size = new Size(320, 20);

            OkButton.Location = new Point(176, 136);
            OkButton.Name = "OkButton";
            OkButton.Size = new Size(75, 23);
            OkButton.Text = "OK";
            OkButton.Click += new EventHandler(OkButton_Click);

            CancelDialogButton.DialogResult = DialogResult.Cancel;
            CancelDialogButton.Location = new Point(257, 136);
            CancelDialogButton.Name = "CancelDialogButton";
            CancelDialogButton.Size = new Size(75, 23);
            CancelDialogButton.Text = "Cancel";

            AcceptButton = OkButton;
            CancelButton = CancelDialogButton;
            ClientSize = new Size(344, 171);
            Controls.AddRange(new Control[] { QuestionLabel, ValueComboBox, ValueTextBox, OkButton, CancelDialogButton });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EditForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "SIP";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
