/*
 * Holds one device's settings (config file name, index, IP address, RPN number, presence flag)
 * together with the Label and PictureBox that show it, and it disposes each control when another
 * replaces it.
 */
using System.Windows.Forms;

namespace DapConfigurator
{
    public class Dap
    {
        private Label label;
        private PictureBox pictureBox;
        private bool present = false;
        private string dapcfgFile = string.Empty;
        /// <summary>
        /// int.MinValue marks that no index has been assigned yet; Initialize does not reset it.
        /// </summary>
        private int dapcfgIndex = int.MinValue;
        private string ipAddress = string.Empty;
        /// <summary>
        /// 1023 is the starting RPN, and Initialize restores the same value.
        /// </summary>
        private int rpnNbr = 1023;

        public Dap()
        {

        }

        public string DapcfgFile
        {
            get { return dapcfgFile; }
            set { dapcfgFile = value; }
        }

        public int DapcfgIndex
        {
            get { return dapcfgIndex; }
            set { dapcfgIndex = value; }
        }

        public string IPAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        public Label Label
        {
            get { return label; }
            set
            {
                // The old label is disposed before the new one is stored, so setting null also
                // disposes the current label and leaves none.
                if (label != null)
                    label.Dispose();
                label = value;
            }
        }

        public PictureBox PictureBox
        {
            get { return pictureBox; }
            set
            {
                if (pictureBox != null)
                    pictureBox.Dispose();
                pictureBox = value;
            }
        }

        public bool Present
        {
            get { return present; }
            set { present = value; }
        }

        public int RpnNbr
        {
            get { return rpnNbr; }
            set { rpnNbr = value; }
        }

        // Reset the file, address, presence and RPN to their defaults
        public void Initialize()
        {
            // Label, PictureBox and DapcfgIndex are left as they are.
            dapcfgFile = string.Empty;
            ipAddress = string.Empty;
            Present = false;
            rpnNbr = 1023;
        }
    }
}
