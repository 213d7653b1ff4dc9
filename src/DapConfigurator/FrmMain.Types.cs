using IPDect.CommonLibrary;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management;
using System.Windows.Forms;

namespace DapConfigurator
{
    public partial class FrmMain : MyForm
    {
        /// <summary>
        /// Stores a collection of all Form objects contained by the application.
        /// </summary>
        private static Collection<IWin32Window> formCollection = new Collection<IWin32Window>();
        /// <summary>
        /// Stores the users DDS server names, indexed by DDS Server number.
        /// </summary>
        private static Dictionary<IPDect.DataLibrary.SipConfig.SipServer, string> serverName = new Dictionary<IPDect.DataLibrary.SipConfig.SipServer, string>();
        /// <summary>
        /// Stores the users DDS server port numbers, indexed by DDS Server number.
        /// </summary>
        private static Dictionary<IPDect.DataLibrary.SipConfig.SipServer, int> serverPort = new Dictionary<IPDect.DataLibrary.SipConfig.SipServer, int>();

        #region "OFF-DECK HELPER APPLICATION ENUMERATED IDS"

        /// <summary>
        /// Defines the off-deck helper applications that are specifically supported by the Configurator software.
        /// </summary>
        public enum AppIDs
        {
            /// <summary>
            /// IPDECT DDS Server
            /// </summary>
            Dds = 0,

            /// <summary>
            /// IPDECT Provisioning Central Repository
            /// </summary>
            Pcr = 1,

            /// <summary>
            /// IPDECT Firmware Upgrade Server
            /// </summary>
            Fwu = 2,

            /// <summary>
            /// IPDECT Trivial FTP Server
            /// </summary>
            Tftp = 3,

            /// <summary>
            /// IPDECT Device Manager
            /// </summary>
            Mngr = 4,

            /// <summary>
            /// IPDECT DHCP Server
            /// </summary>
            Dhcp = 5,

            /// <summary>
            /// IPDECT Diagnostic
            /// </summary>
            Diag = 6
        }

        #endregion

        /// <summary>
        /// Starts at int.MinValue rather than zero, so a count that was never assigned stays
        /// distinct from a real count of zero. Code that reads this value should check for the
        /// marker before doing arithmetic with it, because a negative number here means nothing was
        /// counted.
        /// </summary>
        private static int systemCount = int.MinValue;

        /// <summary>
        /// Delegate shapes for calls into the tab forms. These types are private, so only FrmMain
        /// can build or call them. A target method must match the return type and parameters
        /// exactly, so changing a signature here means changing every form method bound to it.
        /// </summary>
        private delegate bool FormApplyChanges();
        /// <summary>
        /// Same shape as FormApplyChanges: no arguments and a bool result. The two are kept as
        /// separate types so a method bound for one purpose cannot be passed where the other is
        /// expected.
        /// </summary>
        private delegate bool FormConfigurationChanged();
        /// <summary>
        /// Returns a string rather than a flag, so each form supplies its own text for the changes
        /// it holds.
        /// </summary>
        private delegate string FormDataGetChanges();

        /// <summary>
        /// Defines the enumerated Form identifiers used to structure communication and data exchange.
        /// </summary>
        public enum FormIDs
        {
            /// <summary>
            /// Form GeneralConfigTabForm
            /// </summary>
            General = 0,

            /// <summary>
            /// Form IPSettingsTabForm
            /// </summary>
            IPSettings = 1,

            /// <summary>
            /// Form NetworkTabForm
            /// </summary>
            NetworkSettings = 2,

            /// <summary>
            /// Form NetworkPCLessTabForm
            /// </summary>
            NetworkPCLessSettings = 3,

            /// <summary>
            /// Form ProvisioningTabForm
            /// </summary>
            SystemConfiguration = 4,

            /// <summary>
            /// Form SIPTabForm
            /// </summary>
            SipSettings = 5,

            /// <summary>
            /// Form DECTTabForm
            /// </summary>
            DectSettings = 6,

            /// <summary>
            /// Form PBXTabForm
            /// </summary>
            PbxSettings = 7,

            /// <summary>
            /// Form PerfEmailTabForm
            /// </summary>
            PerfEmailSettings = 8,

            /// <summary>
            /// Form CustomerInfoTabForm
            /// </summary>
            CustomerInfo = 9,

            /// <summary>
            /// Form DAPConfiguratorForm
            /// </summary>
            Home = 10,

            /// <summary>
            /// Form DAPConfiguratorForm
            /// </summary>
            Main = 11,

            /// <summary>
            /// Form DapStatusTabForm
            /// </summary>
            Status = 12,

            /// <summary>
            /// Default Unknown
            /// </summary>
            Unknown = 13
        }

        /// <summary>
        /// The only delegate here that takes an argument. The form receives the bool directly, so
        /// the caller decides whether changes are ignored or tracked.
        /// </summary>
        private delegate void FormIgnoreChanges(bool ignore);
        /// <summary>
        /// Has no return value, so a caller cannot tell from this call whether the restore worked.
        /// </summary>
        private delegate void FormRestoreConfiguration();
        /// <summary>
        /// Unlike FormRestoreConfiguration, this returns a bool, so a form can report back after
        /// trying to restore its defaults. Keep the two apart when binding methods, because they
        /// are not interchangeable.
        /// </summary>
        private delegate bool FormRestoreDefaults();

        /// <summary>
        /// Defines the buttons of the left-hand menu.
        /// </summary>
        public enum LeftMenuButtons
        {
            /// <summary>
            /// display program startup page
            /// </summary>
            Home = 0,

            /// <summary>
            /// display the wizard
            /// </summary>
            New = 1,

            /// <summary>
            /// allows user to make changes
            /// </summary>
            Modify = 2,

            /// <summary>
            /// import an existing configuration set
            /// </summary>
            Import = 3,

            /// <summary>
            /// retrieve the configuration set from the currently connected DDS
            /// </summary>
            Download = 4,

            /// <summary>
            /// view performance statistics of currently connected OS
            /// </summary>
            Status = 5,

            /// <summary>
            /// export configuration to a batch file
            /// </summary>
            Export = 6,

            /// <summary>
            /// deletes the currently loaded configuration from the application
            /// </summary>
            Delete = 7,

            /// <summary>
            /// saves the currently loaded configuration
            /// </summary>
            Save = 8,

            /// <summary>
            /// close and exit the application
            /// </summary>
            Exit = 9,

            /// <summary>
            /// Default Unknown
            /// </summary>
            Unknown = 10
        }
    }
}
