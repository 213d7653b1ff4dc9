/*
 * Reads the SIP server section of dc_config.ini into a list of names, and defines SipSetting, a
 * name/value record with a default and an enabled flag. DcConfig_ini.ReadFile looks for the file
 * in a given folder and passes its lines to ReadSipServerSection. That method uses SectionPresent
 * and GetSection inherited from BaseFile. Errors become returned text; an empty result means
 * success or a missing file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using General = IPDect.CommonLibrary.General;

namespace Caltetix.IPDect.DapController.DapConfigurator.Code
{
    // This class represents the DC_CONFIG.INI file, and can read it.

    /// <summary>
    /// Contains the model for SIP settings data.
    /// </summary>
    public class SipSetting
    {
        public string Type = string.Empty;
        public string OemCode = string.Empty;
        public string Server = string.Empty;
        public string Name = string.Empty;
        public string Value = string.Empty;

        public string Default = string.Empty;
        public string Description = string.Empty;
        public string Options = string.Empty;

        public bool Enabled;

        /// <summary>
        /// GuiSettingString puts spaces around '=' for display, while FileSettingString writes
        /// none. For example, Name "a" and Value "b" give "a = b" and "a=b".
        /// </summary>
        public string GuiSettingString { get { return string.Format("{0} = {1}", Name, Value); } }
        public string FileSettingString { get { return string.Format("{0}={1}", Name, Value); } }

        /// <summary>
        /// Restores Value to Default and disables the setting; Options, Description and the other
        /// fields are not touched.
        /// </summary>
        public void Clear()
        {
            this.Value = this.Default;
            this.Enabled = false;
        }
    }

    class DcConfig_ini : BaseFile
    {
        public const string DcConfigFilenameString = "dc_config.ini";
        public const string GeneralSectionString = "[GENERAL]";
        public const string SipServer09SectionString = "[SIP_SERVER_09]";

        string[] sipSettings;
        public string[] SipSettings { get { return this.sipSettings; } }
        
        public DcConfig_ini()
        {
            // Starts as an empty array so SipSettings is not null before any successful read.
            this.sipSettings = new string[0];
        }

        public string ReadFile(string path)
        {
            string result = string.Empty;

            string pathWithFilename = Path.Combine(path, DcConfigFilenameString);
            // A missing file is not reported: the result stays empty and SipSettings keeps its
            // current contents.
            if (File.Exists(pathWithFilename))
            {
                try
                {
                    string[] linesOfThisFileVersion = File.ReadAllLines(pathWithFilename);
                    ReadSipServerSection(linesOfThisFileVersion);
                }
                catch (Exception exception)
                {
                    // The message gives the folder path, not the full file name.
                    result = string.Format("The application could not read: \"{0}\"\n\n{1}", path, exception.ToString());
                }
            }


            return result;
        }

        private void ReadSipServerSection(string[] lines)
        {
            List<string> tempSipSettings = new List<string>();

            if (SectionPresent(SipServer09SectionString, lines))
            {
                string[] subSectionLines = GetSection(SipServer09SectionString, lines);
                string[] lineParts;
                string subSectionName;

                // The first line returned for the section must be "key=count". If the count isn't
                // numeric or the '=' is missing, this throws, and ReadFile catches it.
                lineParts = subSectionLines[0].Split(new char[] { '=' });
                int sipServersCount = int.Parse(lineParts[1]);

                for (int i = 1; i <= sipServersCount; i++)
                {
                    subSectionName = subSectionLines[i].Substring(subSectionLines[i].IndexOf('=') + 1);
                    tempSipSettings.Add(subSectionName);
                }
            }

            // Assigned only after the loop completes, so a failure keeps the previous array. An
            // absent section yields an empty array.
            this.sipSettings = tempSipSettings.ToArray();
        }
    }
}
