using System;
using System.Globalization;
using System.IO;
using Microsoft.Win32;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// Reads and deletes string values of one registry key.
    /// </summary>
    public class RegistryHandler
    {
        /// <summary>
        /// Gets or sets the hive, e.g. Registry.CurrentUser.
        /// </summary>
        public RegistryKey BaseRegistryKey { get; set; } = Registry.LocalMachine;

        /// <summary>
        /// Gets or sets the key below <see cref="BaseRegistryKey"/>.
        /// </summary>
        public string SubKey { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets a value indicating whether a missing value or key is silently ignored
        /// (true) or traced as an error (false).
        /// </summary>
        public bool IgnoreError { get; set; }

        /// <summary>
        /// Reads a value.
        /// </summary>
        /// <param name="valueName">The value name.</param>
        /// <returns>The value as text, "" when missing.</returns>
        public string Read(string valueName)
        {
            try
            {
                using (RegistryKey key = this.BaseRegistryKey.OpenSubKey(this.SubKey))
                {
                    object value = key?.GetValue(valueName);
                    if (value != null)
                    {
                        return Convert.ToString(value, CultureInfo.InvariantCulture);
                    }
                }

                this.Report(General.Format("Registry value {0}\\{1}\\{2} not found", this.BaseRegistryKey.Name, this.SubKey, valueName));
            }
            catch (Exception ex) when (ex is System.Security.SecurityException || ex is UnauthorizedAccessException || ex is IOException)
            {
                this.Report(ex.Message);
            }

            return string.Empty;
        }

        /// <summary>
        /// Deletes a value of the key.
        /// </summary>
        /// <param name="valueName">The value name.</param>
        /// <returns>True when deleted.</returns>
        public bool DeleteKey(string valueName)
        {
            try
            {
                using (RegistryKey key = this.BaseRegistryKey.OpenSubKey(this.SubKey, true))
                {
                    if ((key != null) && (key.GetValue(valueName) != null))
                    {
                        key.DeleteValue(valueName);
                        return true;
                    }
                }

                this.Report(General.Format("Registry value {0}\\{1}\\{2} not found", this.BaseRegistryKey.Name, this.SubKey, valueName));
            }
            catch (Exception ex) when (ex is System.Security.SecurityException || ex is UnauthorizedAccessException || ex is IOException)
            {
                this.Report(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Traces an error unless errors are ignored.
        /// </summary>
        /// <param name="text">The error.</param>
        private void Report(string text)
        {
            if (!this.IgnoreError)
            {
                Diag.Trace(Diag.TraceLevels.Error, text);
            }
        }
    }
}
