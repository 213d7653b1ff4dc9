using System;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// Finds the Internet Explorer windows that show a web page. Internet Explorer does not
    /// exist on this machine, so no such window is ever found.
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
        /// <returns>The number of windows: always 0 here, as there is no Internet Explorer.</returns>
        public static int UrlPresentCount(Uri url)
        {
            Diag.TraceProgramFlow(url?.ToString());
            return 0;
        }

        /// <summary>
        /// Closes the Internet Explorer windows (tabs) that show the page; there are none here.
        /// </summary>
        /// <param name="url">The page.</param>
        public static void CloseTabsShowingUrl(Uri url)
        {
            Diag.TraceProgramFlow(url?.ToString());
        }
    }
}
