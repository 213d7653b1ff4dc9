using System;
using System.Drawing;
using System.Windows.Forms;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// Base of the program's forms: the standard look and the small input helpers they share.
    /// </summary>
    public class MyForm : Form
    {
        /// <summary>Text colour of a valid input.</summary>
        public static Color InputOk
        {
            get { return SystemColors.WindowText; }
        }

        /// <summary>Text colour of an input that does not match.</summary>
        public static Color InputNotOk
        {
            get { return Color.Red; }
        }

        /// <summary>Colour of the separator lines the forms draw.</summary>
        public Color LineColor
        {
            get { return SystemColors.ControlDark; }
        }

        /// <summary>
        /// Selects the item at index. An index outside the list (-1, int.MinValue, too large) is
        /// refused: the selection is left alone and false is returned.
        /// </summary>
        public static bool SetComboBoxListIndex(ComboBox comboBox, int index)
        {
            if (comboBox == null || index < 0 || index >= comboBox.Items.Count)
            {
                return false;
            }
            comboBox.SelectedIndex = index;
            return true;
        }

        /// <summary>Gives a checkbox's caption label the focus look (underlined).</summary>
        public static void CheckBoxEnter(Label label)
        {
            label.Font = new Font(label.Font, label.Font.Style | FontStyle.Underline);
        }

        /// <summary>Removes the focus look that CheckBoxEnter gave the label.</summary>
        public static void CheckBoxLeave(Label label)
        {
            label.Font = new Font(label.Font, label.Font.Style & ~FontStyle.Underline);
        }

        /// <summary>
        /// Applies the standard look to the controls and, recursively, to their children: labels,
        /// checkboxes and radio buttons take the background of their parent.
        /// </summary>
        public void CustomizeForm(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                if (control is Label || control is CheckBox || control is RadioButton)
                {
                    control.BackColor = Color.Transparent;
                }
                CustomizeForm(control.Controls);
            }
        }

        /// <summary>KeyPress filter that lets only digits and control keys through.</summary>
        public void NumericTextBox(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && !char.IsControl(e.KeyChar))
            {
                e.Handled = true;
            }
        }
    }
}
