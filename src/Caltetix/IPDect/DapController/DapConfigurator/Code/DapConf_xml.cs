/*
 * Loads a DAP configuration XML document into read-only string properties, and offers a separate
 * static lookup of just the language code. ReadFile selects one node per fixed XPath and keeps
 * each node's InnerXml. It runs the user and password values through ConvertCharacterEntities,
 * because InnerXml leaves markup escaped. It then checks both passwords and, on an out-of-range
 * character, shows a localized error and calls Application.Exit. Any exception, including a
 * missing node, becomes the returned error text; an empty string means success.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;
using Caltetix.IPDect.DapController.DapConfiguratorOxo.Localization;
using General = IPDect.CommonLibrary.General;

namespace Caltetix.IPDect.DapController.DapConfigurator.Code
{
    public class DapConf_xml
    {
        // XML constants
        const string DapBinariesPathXPath = "DAPCONF/dap_binaries/file";
        /// <summary>
        /// Each path starts at the document root, so it names one fixed element chain. If a node is
        /// absent, SelectSingleNode returns null and the InnerXml call that follows throws.
        /// </summary>
        const string DapCfgPathXPath = "DAPCONF/dapcfg/file";
        const string CountryCodeXPath = "DAPCONF/country/code";
        const string LanguageCodeXPath = "DAPCONF/language/code";

        const string SipRealmXPath = "DAPCONF/sipauth/realm";
        const string SipUsernameXPath = "DAPCONF/sipauth/user";
        const string SipPasswordXPath = "DAPCONF/sipauth/pwd";

        const string WebUsernameXPath = "DAPCONF/webauth/user";
        const string WebPasswordXPath = "DAPCONF/webauth/pwd";

        // Internal data members
        string dapBinariesPath;
        /// <summary>
        /// These fields stay null until ReadFile sets them. If ReadFile fails partway, the fields
        /// assigned before the failing node hold the new values and the rest keep their earlier
        /// ones.
        /// </summary>
        string dapCfgPath;
        string countryCode;
        string languageCode;

        string sipRealm;
        string sipUsername;
        string sipPassword;

        string webUsername;
        string webPassword;

        public string DapBinariesPath { get { return this.dapBinariesPath; } }
        public string DapCfgPath { get { return this.dapCfgPath; } }
        public string CountryCode { get { return this.countryCode; } }
        public string LanguageCode { get { return this.languageCode; } }

        public string SipRealm { get { return this.sipRealm; } }
        public string SipUsername { get { return this.sipUsername; } }
        public string SipPassword { get { return this.sipPassword; } }

        public string WebUsername { get { return this.webUsername; } }
        public string WebPassword { get { return this.webPassword; } }

        public string ReadFile(string path)
        {
            // Only the catch block fills this in.
            string result = string.Empty;
            try
            {
                XPathDocument document = new XPathDocument(path);
                XPathNavigator navigator = document.CreateNavigator();

                // InnerXml of a text-only element is its escaped content, so a '&' in the file
                // comes back as "&amp;". The paths, codes and realm are stored in that escaped
                // form.
                this.dapBinariesPath = navigator.SelectSingleNode(DapBinariesPathXPath).InnerXml;
                this.dapCfgPath = navigator.SelectSingleNode(DapCfgPathXPath).InnerXml;
                this.countryCode = navigator.SelectSingleNode(CountryCodeXPath).InnerXml;
                this.languageCode = navigator.SelectSingleNode(LanguageCodeXPath).InnerXml;

                this.sipRealm = navigator.SelectSingleNode(SipRealmXPath).InnerXml;
                // Only the user names and passwords are decoded into plain characters.
                this.sipUsername = ConvertCharacterEntities(navigator.SelectSingleNode(SipUsernameXPath).InnerXml);
                this.sipPassword = ConvertCharacterEntities(navigator.SelectSingleNode(SipPasswordXPath).InnerXml);

                this.webUsername = ConvertCharacterEntities(navigator.SelectSingleNode(WebUsernameXPath).InnerXml);
                this.webPassword = ConvertCharacterEntities(navigator.SelectSingleNode(WebPasswordXPath).InnerXml);



                // Check password characters (must be within printable ASCII range)
                // If at least one character is unallowed, show error and stop

                string xmlSection = string.Empty;
                string badCharacter = string.Empty;
                // A character passes only if General.Asc gives a value from 33 to 124 inclusive.
                // The loops don't stop at the first hit, so the last offending character is kept.
                // A hit in the web password replaces one found in the SIP password.
                for (int i = 0; i < this.sipPassword.Length; i++)
                {
                    if (General.Asc(this.sipPassword.Substring(i, 1)) < 33 || General.Asc(this.sipPassword.Substring(i, 1)) >= 125)
                    {
                        badCharacter = this.sipPassword.Substring(i, 1);
                        xmlSection = SipPasswordXPath;
                    }
                }
                for (int i = 0; i < this.webPassword.Length; i++)
                {
                    if (General.Asc(this.webPassword.Substring(i, 1)) < 33 || General.Asc(this.webPassword.Substring(i, 1)) >= 125)
                    {
                        badCharacter = this.webPassword.Substring(i, 1);
                        xmlSection = WebPasswordXPath;
                    }
                }
                // Only one message is shown even when both passwords fail, and it names the
                // section and character kept above.
                if (badCharacter != string.Empty)
                {
                    MessageBox.Show(string.Format("{0}:\n{1}: {2}\n{3}: {4}\n{5}", Strings.InvalidCharactersInPassword, Strings.XmlSection, xmlSection, Strings.Character, badCharacter, Strings.ThisProgramWillTerminate), Strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                }
            }
            catch (Exception exception)
            {
                // The message names the file path and includes the full exception text.
                result = General.Format("The application could not read: \"{0}\"\n\n{1}", path, exception.ToString());
            }
            return result;
        }

        /// <summary>
        /// Static, so it needs no instance; it opens the file again and reads only the language
        /// code. Any failure, such as a missing file or node, is swallowed and yields an empty
        /// string.
        /// </summary>
        internal static string GetGuiLanguage(string path)
        {
            string result = string.Empty;
            try
            {
                XPathDocument document = new XPathDocument(path);
                XPathNavigator navigator = document.CreateNavigator();

                result = navigator.SelectSingleNode(LanguageCodeXPath).InnerXml;
            }
            catch
            { 
            }
            return result;
        }

        /// <summary>
        /// Replaces the five predefined XML entities and their decimal references with plain
        /// characters, one pass per form. For example, "a&amp;#60;b&amp;gt;" becomes "a&lt;b&gt;".
        /// Hexadecimal references such as "&amp;#x3C;" and any other entities are left unchanged.
        /// </summary>
        internal string ConvertCharacterEntities(string text)
        {
            // Ampersand is decoded first, so "&amp;lt;" becomes "<" rather than the literal
            // "&lt;".
            text = text.Replace("&amp;", "&");
            text = text.Replace("&#38;", "&");

            text = text.Replace("&lt;", "<");
            text = text.Replace("&#60;", "<");

            text = text.Replace("&gt;", ">");
            text = text.Replace("&#62;", ">");

            text = text.Replace("&quot;", "\"");
            text = text.Replace("&#34;", "\"");

            text = text.Replace("&apos;", "'");
            text = text.Replace("&#39;", "'");

            return text;
        }
    }
}
