using System;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

using General = IPDect.CommonLibrary.General;
using Caltetix.IPDect.DapController.DapConfigurator.Forms;

namespace Caltetix.IPDect.DapController.DapConfigurator.Code
{
    /// <summary>
    /// Class with program entry point. 
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// True if no additional program output shall appear.
        /// </summary>
        internal static bool NoGui;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        internal static void Main(string[] args)
        {
            // The settings file path is required; there is no default location.
            if (args.Length == 0)
            {
                MessageBox.Show("No command line argument was provided. This program will terminate.", 
                    "Startup Error", MessageBoxButtons.OK, MessageBoxIcon.Error); 
                return; // no command line argument was provided
            }

            // check for the provided path
            string path = args[0].Replace("-xml=", string.Empty);
            // Every "-xml=" is removed from the first argument, so both "-xml=C:\a.xml" and a bare
            // path are accepted.
            if (System.IO.File.Exists(path) == false)
            {
                MessageBox.Show(General.Format("The provided path \"{0}\" is invalid. This program will terminate.", path), 
                    "Startup Error", MessageBoxButtons.OK, MessageBoxIcon.Error); 
                return; // provided path is invalid
            }

            // check for the provided switch at cmd line
            if (args.Length == 2 && args[1] == "-nogui")
            {
                // The switch is honoured only as the exact second argument, with no further
                // arguments.
                NoGui = true; // no additional program output will appear
            }

            // get input for gui language
            string lang = DapConf_xml.GetGuiLanguage(path).ToLower();

            // initialize gui language with default value: English(us)
            string setting = "en-US";

            // check for languages provided in DapConf.xml
            if (lang != string.Empty)
            {
                // check for predefined languages that may be used for this program
                string locales = "de,es,fr,it";
                // The language must appear in this comma-separated list; a match is turned into a
                // culture name such as "de" giving "de-DE".
                if (locales.Contains(lang))
                {
                    // The region is the language code in upper case, e.g. "fr" becomes "fr-FR".
                    // Any language not in the list keeps "en-US".
                    setting = string.Format("{0}-{1}", lang, lang.ToUpper());
                }
            }

            // instantiate culture info object with the desired setting
            CultureInfo culture = new CultureInfo(setting);

            // set current culture and ui culture
            Thread.CurrentThread.CurrentUICulture = culture;
            // Both cultures are set before MainForm is constructed, so that its localized
            // resources and number or date formatting follow the chosen language.
            Application.CurrentCulture = culture;

            // create the MainForm that will present the GUI
            MainForm mainForm = new MainForm(path);

            Application.EnableVisualStyles();

            // start the application with the MainForm
            Application.Run(mainForm);
        }
    }
}
