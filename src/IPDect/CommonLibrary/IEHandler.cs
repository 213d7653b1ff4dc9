using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// Finds the Internet Explorer windows that show a web page: the iexplore.exe processes
    /// whose command line (WMI's Win32_Process) names the page.
    /// </summary>
    public static class IEHandler
    {
        /// <summary>
        /// Tells whether an Internet Explorer window shows the page.
        /// </summary>
        /// <param name="url">The page.</param>
        /// <returns>True when shown.</returns>
        public static bool UrlPresent(Uri url)
        {
            return UrlPresentCount(url) > 0;
        }

        /// <summary>
        /// Counts the Internet Explorer windows (tabs) that show the page.
        /// </summary>
        /// <param name="url">The page.</param>
        /// <returns>The number of windows.</returns>
        public static int UrlPresentCount(Uri url)
        {
            Diag.TraceProgramFlow(url?.ToString());
            return BrowsersShowing(url).Count;
        }

        /// <summary>
        /// Closes the Internet Explorer windows (tabs) that show the page.
        /// </summary>
        /// <param name="url">The page.</param>
        public static void CloseTabsShowingUrl(Uri url)
        {
            Diag.TraceProgramFlow(url?.ToString());
            foreach (int id in BrowsersShowing(url))
            {
                try
                {
                    using (Process browser = Process.GetProcessById(id))
                    {
                        browser.Kill();
                    }
                }
                catch (Exception ex) when (ex is ArgumentException || ex is InvalidOperationException || ex is System.ComponentModel.Win32Exception)
                {
                    // already gone
                    Diag.Trace(Diag.TraceLevels.Debug, ex);
                }
            }
        }

        /// <summary>
        /// Gets the process IDs of the iexplore.exe processes that were started with the page, given
        /// with or without "http://".
        /// </summary>
        private static List<int> BrowsersShowing(Uri url)
        {
            List<int> found = new List<int>();

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select Name, ProcessId, CommandLine from Win32_Process"))
            using (ManagementObjectCollection processes = searcher.Get())
            {
                foreach (ManagementObject process in processes)
                {
                    string commandLine = process["CommandLine"] as string;
                    if (!"iexplore.exe".Equals(process["Name"] as string, StringComparison.OrdinalIgnoreCase) || (commandLine == null))
                    {
                        continue;
                    }

                    foreach (string argument in commandLine.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string page = argument.Trim('"');
                        Uri shown;
                        if (Uri.TryCreate(page.Contains("://") ? page : "http://" + page, UriKind.Absolute, out shown) && (shown == url))
                        {
                            found.Add(Convert.ToInt32(process["ProcessId"]));
                            break;
                        }
                    }
                }
            }

            return found;
        }
    }
}
