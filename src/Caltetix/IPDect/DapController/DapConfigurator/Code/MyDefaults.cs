/*
 * Copies settings from the application's configuration file through AppConfig into Dap, DC and
 * Sip, and returns any failure as text instead of throwing.
 */
using System.Globalization;
using AppConfig = IPDect.CommonLibrary.AppConfig;
using IPDect.DataLibrary;
using StringResources = Caltetix.IPDect.DapController.DapConfiguratorOxo.Localization.Strings;

namespace Caltetix.IPDect.DapController.DapConfigurator.Code
{
    public class MyDefaults : Defaults
    {
        public MyDefaults(string name) : base(name) { }
        
        /// <summary>
        /// Returns an empty string when every key is read. The first failing read or cast stops the
        /// remaining reads, keeps the values already assigned and returns the exception text.
        /// </summary>
        public string ReadFile(int requiredVersion)
        {
            AppConfig config = new AppConfig();
            string error = string.Empty;
            
            try
            {
                Dap.FirstPort = (int)config.GetValue("DapFirstPort", typeof(int));
                Dap.FixPorts = (int)config.GetValue("DapFixPorts", typeof(int));
                Dap.MaxSubsPerDap = (int)config.GetValue("DapMaxSub", typeof(int));
                Dap.MaxSubsPerDapLarge = (int)config.GetValue("DapMaxSubLarge", typeof(int));
                Dap.MaxTtl = (int)config.GetValue("DapMaxTtl", typeof(int));
                Dap.MediaPorts = (int)config.GetValue("DapMediaPorts", typeof(int));
                Dap.MulticastIP = config.GetValue("DapMulticastAddress");
                Dap.Ttl = (int)config.GetValue("DapTtl", typeof(int));
                Dap.XdsPorts = (int)config.GetValue("DapPorts", typeof(int));

                DC.CdaPort = (int)config.GetValue("CdaPort", typeof(int));
                DC.FixPorts = (int)config.GetValue("DcFixPorts", typeof(int));
                DC.FirstPort = (int)config.GetValue("DcFirstPort", typeof(int));
                DC.IPLastOctet = config.GetValue("DcIpLastOctet");

                Sip.AdvancedItemIdx = (int)config.GetValue("SipAdvancedItemIndex", typeof(int));
                // ItemCount must be set before the loop, which reads keys SipItem01 up to that
                // count into zero-based slots; a count of 3 reads SipItem01, SipItem02 and
                // SipItem03 into slots 0, 1 and 2.
                Sip.ItemCount = (int)config.GetValue("SipItemsCount", typeof(int));

                for (int i = 1; i <= Sip.ItemCount; i++)
                {
                    // The two-digit invariant-culture format keeps key names independent of the
                    // user's locale; a count above 99 would give three digits, such as SipItem100.
                    Sip.SetItem(i - 1, config.GetValue("SipItem" + i.ToString("00",CultureInfo.InvariantCulture)));
                }
            }
            catch (System.Exception e)
            {
                error = "The application's exe.config file could not be read" + "\n\n" + e.ToString();
            }
            return error;
        }
    }
}
