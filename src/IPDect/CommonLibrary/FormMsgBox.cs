using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// Message box with up to three buttons whose texts the caller chooses. A button without a
    /// text is hidden. ShowDialog returns the button pressed; closing the box returns Right.
    /// </summary>
    public class FormMsgBox : Form
    {
        /// <summary>
        /// The three button positions. OK and Yes name the left button, YesNo the middle one,
        /// Cancel and No the right one.
        /// </summary>
        public enum Buttons
        {
            Left,
            Middle,
            Right,
            OK = Left,
            Yes = Left,
            YesNo = Middle,
            Cancel = Right,
            No = Right
        }

        /// <summary>
        /// Test hook: when set, ShowDialog returns Answer(this) instead of showing the box.
        /// </summary>
        public static Func<FormMsgBox, Buttons> Answer;

        private readonly Dictionary<Buttons, string> buttonList = new Dictionary<Buttons, string>();
        private readonly Dictionary<Buttons, Button> buttons = new Dictionary<Buttons, Button>();
        private readonly PictureBox pictureBoxIcon = new PictureBox();
        private readonly Label labelPrompt = new Label();
        private Buttons result = Buttons.Right;

        public FormMsgBox()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 130);
            pictureBoxIcon.SetBounds(12, 12, 32, 32);
            labelPrompt.SetBounds(56, 12, 312, 70);
            Controls.Add(pictureBoxIcon);
            Controls.Add(labelPrompt);
            foreach (Buttons b in new[] { Buttons.Left, Buttons.Middle, Buttons.Right })
            {
                var button = new Button { Size = new Size(100, 26), Location = new Point(26 + ((int)b * 112), 92), Tag = b, Visible = false };
                button.Click += (s, e) => { result = (Buttons)((Button)s).Tag; Close(); };
                buttons[b] = button;
                Controls.Add(button);
            }
        }

        /// <summary>The button texts, keyed by position.</summary>
        public Dictionary<Buttons, string> ButtonList
        {
            get { return buttonList; }
        }

        /// <summary>The window caption.</summary>
        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>The question shown.</summary>
        public string Prompt
        {
            get { return labelPrompt.Text; }
            set { labelPrompt.Text = value; }
        }

        /// <summary>The icon shown beside the prompt.</summary>
        public Icon FormIcon { get; set; }

        /// <summary>The button that Enter presses.</summary>
        public Buttons ButtonDefault { get; set; } = Buttons.Right;

        /// <summary>Shows the box and returns the button pressed, or Right when it is closed.</summary>
        public new Buttons ShowDialog()
        {
            if (Answer != null)
            {
                return Answer(this);
            }
            foreach (var pair in buttons)
            {
                string text;
                buttonList.TryGetValue(pair.Key, out text);
                pair.Value.Text = text ?? string.Empty;
                pair.Value.Visible = !string.IsNullOrEmpty(text);
            }
            pictureBoxIcon.Image = FormIcon == null ? null : FormIcon.ToBitmap();
            AcceptButton = buttons[ButtonDefault];
            ActiveControl = buttons[ButtonDefault];
            result = Buttons.Right;
            base.ShowDialog();
            return result;
        }
    }
}
