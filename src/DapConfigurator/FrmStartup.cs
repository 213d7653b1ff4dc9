using System.Drawing;
using System.Windows.Forms;

namespace DapConfigurator
{
    /// <summary>
    /// The splash window shown while the program starts; FrmMain_Load closes it.
    /// </summary>
    public class FrmStartup : Form
    {
        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public FrmStartup()
        {
            Label label = new Label();

            label.Dock = DockStyle.Fill;
            label.Font = new Font("Microsoft Sans Serif", 12F);
            label.Text = Application.ProductName + "\n\nStarting, please wait...";
            label.TextAlign = ContentAlignment.MiddleCenter;
            ClientSize = new Size(360, 140);
            Controls.Add(label);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            Name = "FrmStartup";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
