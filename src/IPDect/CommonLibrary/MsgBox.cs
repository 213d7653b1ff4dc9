using System;
using System.Windows.Forms;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// Message box wrapper: traces each message and shows it through MessageBox.
    /// </summary>
    public static class MsgBox
    {
        /// <summary>
        /// Test hook: when set, Show returns Answer(text, caption, buttons) instead of showing a box.
        /// </summary>
        public static Func<string, string, MessageBoxButtons, DialogResult> Answer;

        /// <summary>Shows a message box owned by owner.</summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        /// <summary>Shows a message box without an owner.</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        /// <summary>Shows a message box owned by owner with the given default button.</summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            Diag.Trace(Diag.TraceLevels.Info, "MsgBox: ", caption, ": ", text);
            var answer = Answer;
            if (answer != null)
            {
                return answer(text, caption, buttons);
            }
            return owner == null
                ? MessageBox.Show(text, caption, buttons, icon, defaultButton)
                : MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }
    }
}
