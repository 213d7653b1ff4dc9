using System;
using System.IO;
using Microsoft.Win32;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// The registry values of the DAP controller (HKLM\SOFTWARE\Zentevik\DAP Controller), of the
    /// DECT FWU service and of IIS. Getters give "" for a missing value, never null.
    /// </summary>
    public static class RegKeys
    {
        /// <summary>The key of the DAP controller.</summary>
        private const string DapControllerKey = @"SOFTWARE\Zentevik\DAP Controller";

        /// <summary>The key of the DECT FWU service.</summary>
        private const string FwuKey = @"SOFTWARE\Zentevik\DECT FWU Service";

        /// <summary>The key of IIS.</summary>
        private const string InetStpKey = @"SOFTWARE\Microsoft\InetStp";

        /// <summary>
        /// Gets or sets a value indicating whether a missing value is silently given as "" (true)
        /// or traced as an error (false).
        /// </summary>
        public static bool IgnoreError { get; set; }

        /// <summary>Gets the folder of the active system (DataDir).</summary>
        public static string GetDataDir => Read(DapControllerKey, "DataDir");

        /// <summary>
        /// Gets the folder of the ini files (IniFilesDir). When the value is missing it is
        /// created, pointing at the program's folder.
        /// </summary>
        public static string GetIniFilesDir
        {
            get
            {
                string dir = Read(DapControllerKey, "IniFilesDir", true);
                if (dir.Length == 0)
                {
                    dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                    Diag.Trace(Diag.TraceLevels.Normal, "Creating IniFilesDir registry key: ", dir);
                    Write(DapControllerKey, "IniFilesDir", dir);
                }

                return dir;
            }
        }

        /// <summary>Gets the multiband area string (Multiband).</summary>
        public static string GetMultiBand => Read(DapControllerKey, "Multiband");

        /// <summary>Gets the folder of the systems (System Folder).</summary>
        public static string GetSystemFolder => Read(DapControllerKey, "System Folder");

        /// <summary>Gets the system type, single or multiple systems (System Type).</summary>
        public static string GetSystemType => Read(DapControllerKey, "System Type");

        /// <summary>Gets the installed version (Version).</summary>
        public static string GetVersion => Read(DapControllerKey, "Version");

        /// <summary>Gets the data folder of the FWU service.</summary>
        public static string GetDataDirFwu => Read(FwuKey, "DataDir");

        /// <summary>Gets the system folder of the FWU service.</summary>
        public static string GetSystemFolderFwu => Read(FwuKey, "System Folder");

        /// <summary>Gets the wwwroot folder of IIS.</summary>
        public static string GetPathWwwRoot => Read(InetStpKey, "PathWWWRoot");

        /// <summary>
        /// Sets the folder of the active system.
        /// </summary>
        /// <param name="value">The folder.</param>
        /// <returns>True when written.</returns>
        public static bool SetDataDirRegKey(string value)
        {
            return Write(DapControllerKey, "DataDir", value);
        }

        /// <summary>
        /// Sets the multiband area string.
        /// </summary>
        /// <param name="value">The area string.</param>
        /// <returns>True when written.</returns>
        public static bool SetMultiBandRegKey(string value)
        {
            return Write(DapControllerKey, "Multiband", value);
        }

        /// <summary>
        /// Sets the system type.
        /// </summary>
        /// <param name="value">The system type text.</param>
        /// <returns>True when written.</returns>
        public static bool SetSystemTypeRegKey(string value)
        {
            return Write(DapControllerKey, "System Type", value);
        }

        /// <summary>
        /// Reads a string value from HKLM.
        /// </summary>
        /// <param name="subKey">The key.</param>
        /// <param name="name">The value name.</param>
        /// <param name="silent">True to not report a missing value.</param>
        /// <returns>The value, or "".</returns>
        private static string Read(string subKey, string name, bool silent = false)
        {
            object value = null;
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(subKey))
                {
                    value = key?.GetValue(name);
                }
            }
            catch (Exception ex) when (ex is System.Security.SecurityException || ex is UnauthorizedAccessException || ex is IOException)
            {
                Diag.Trace(Diag.TraceLevels.Error, ex);
            }

            if ((value == null) && !silent && !IgnoreError)
            {
                Diag.Trace(Diag.TraceLevels.Error, "Registry value not found: HKLM\\", subKey, "\\", name);
            }

            return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty;
        }

        /// <summary>
        /// Writes a string value into HKLM, creating the key when needed.
        /// </summary>
        /// <param name="subKey">The key.</param>
        /// <param name="name">The value name.</param>
        /// <param name="value">The value.</param>
        /// <returns>True when written.</returns>
        private static bool Write(string subKey, string name, string value)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(subKey))
                {
                    key.SetValue(name, value ?? string.Empty, RegistryValueKind.String);
                }

                return true;
            }
            catch (Exception ex) when (ex is System.Security.SecurityException || ex is UnauthorizedAccessException || ex is IOException)
            {
                Diag.Except(ex);
                return false;
            }
        }
    }
}
