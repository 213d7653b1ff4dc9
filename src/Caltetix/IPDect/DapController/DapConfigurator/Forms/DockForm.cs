using System.Windows.Forms;

namespace Caltetix.IPDect.DapController.DapConfigurator.Forms
{
    /// <summary>
    /// A page of the main window: a borderless form that fills the container it is placed in.
    /// </summary>
    public class DockForm : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DockForm"/> class.
        /// </summary>
        public DockForm()
        {
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.None;
            Dock = DockStyle.Fill;
        }
    }
}
