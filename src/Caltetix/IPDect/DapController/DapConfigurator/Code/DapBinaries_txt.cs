/*
 * Loads the body of the [DAP-IMAGEFILE] section of a text file into Packages and reports failure
 * as a message rather than as an exception.
 */
using System;
using System.IO;
using StringResources = Caltetix.IPDect.DapController.DapConfiguratorOxo.Localization.Strings;
using GeneralUtility = IPDect.CommonLibrary.General;

namespace Caltetix.IPDect.DapController.DapConfigurator.Code
{
    public class DapBinaries_txt : BaseFile
    {
        private string[] packages;

        public string[] Packages
        {
            get { return packages; }
        }

        /// <summary>
        /// Starts as an empty array so Packages is not null before the first read.
        /// </summary>
        public DapBinaries_txt()
        {
            packages = new string[0];
        }

        /// <summary>
        /// Returns an empty string on success, otherwise the path plus the exception text. A
        /// missing section leaves Packages null, while a failed file read leaves it as it was.
        /// </summary>
        public string ReadFile(string path)
        {
            string error = String.Empty;

            try
            {
                string[] lines = File.ReadAllLines(path);
                packages = GetSection("[DAP-IMAGEFILE]", lines);
                if (packages == null)
                {
                    throw new Exception(GeneralUtility.Format("Section {0} was not found", "[DAP-IMAGEFILE]"));
                }
            }
            catch (Exception e)
            {
                error = GeneralUtility.Format("The application could not read: \"{0}\"\n\n{1}", path, e.ToString());
            }
            return error;
        }
    }
}
