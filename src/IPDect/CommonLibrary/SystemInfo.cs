using System;
using System.IO;

namespace IPDect.CommonLibrary
{
    /// <summary>Facts about this computer.</summary>
    public class SystemInfo
    {
        /// <summary>
        /// The available physical memory, e.g. "1234Mb": from /proc/meminfo (MemAvailable) where it
        /// exists, else "unknown".
        /// </summary>
        public string GetAvailableRam
        {
            get
            {
                try
                {
                    foreach (string line in File.ReadAllLines("/proc/meminfo"))
                    {
                        if (line.StartsWith("MemAvailable:", StringComparison.Ordinal))
                        {
                            // The value is in kB.
                            long kb = long.Parse(line.Substring(13).Replace("kB", string.Empty).Trim(), System.Globalization.CultureInfo.InvariantCulture);
                            return General.Format("{0}Mb", kb / 1024);
                        }
                    }
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
                return "unknown";
            }
        }
    }
}
