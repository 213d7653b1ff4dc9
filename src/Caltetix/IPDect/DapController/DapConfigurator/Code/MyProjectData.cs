using System.Collections.Generic;

namespace Caltetix.IPDect.DapController.DapConfigurator.Code
{
    /// <summary>
    /// The data the dock forms edit: the RPN to MAC table and the SIP settings of one dapcfg.txt.
    /// Both are the file's own objects, so edits land in the file on save.
    /// </summary>
    public class MyProjectData
    {
        /// <summary>
        /// Initializes a new instance with the file's RPN table and SIP settings.
        /// </summary>
        public MyProjectData(Dictionary<string, string> rpnAdm, SipSetting[] sipSettings)
        {
            RpnAdm = rpnAdm;
            SipSettings = sipSettings;
        }

        /// <summary>
        /// Gets the MAC address of each RPN, keyed by the two-digit hex RPN.
        /// </summary>
        public Dictionary<string, string> RpnAdm { get; private set; }

        /// <summary>
        /// Gets the SIP settings in the order they are listed.
        /// </summary>
        public SipSetting[] SipSettings { get; private set; }
    }
}
