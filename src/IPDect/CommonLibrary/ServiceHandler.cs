using System;
using System.ComponentModel;
using System.Globalization;
using System.ServiceProcess;
using Microsoft.Win32;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// Queries, starts and stops the Windows services of the DAP controller (DAP-DDS, DAP-PCR, FWU,
    /// 3CTftpSvc, TFTPD, IISADMIN).
    /// </summary>
    public static class ServiceHandler
    {
        /// <summary>
        /// The registry key (under HKLM) of the service control manager's database.
        /// </summary>
        private const string ServicesKey = @"SYSTEM\CurrentControlSet\Services\";

        /// <summary>
        /// How long <see cref="StartService"/> and <see cref="StopService"/> wait when asked to.
        /// </summary>
        private static readonly TimeSpan WaitTime = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Tells whether a service is installed.
        /// </summary>
        /// <param name="name">The service name.</param>
        /// <returns>True when installed.</returns>
        public static bool ServicePresent(string name)
        {
            return GetStatus(name).HasValue;
        }

        /// <summary>
        /// Tells whether a service is running.
        /// </summary>
        /// <param name="name">The service name.</param>
        /// <returns>True when installed and running.</returns>
        public static bool ServiceRunning(string name)
        {
            return GetStatus(name) == ServiceControllerStatus.Running;
        }

        /// <summary>
        /// Gives the state of a service as shown to the user, e.g. "Service running".
        /// </summary>
        /// <param name="name">The service name.</param>
        /// <returns>The text.</returns>
        public static string ServiceStatus(string name)
        {
            ServiceControllerStatus? status = GetStatus(name);
            if (!status.HasValue)
            {
                return "Service not installed";
            }

            // StartPending becomes "Service start pending".
            string words = System.Text.RegularExpressions.Regex.Replace(status.Value.ToString(), "(?<!^)([A-Z])", " $1");
            return "Service " + words.ToLower(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gives the executable of a service (its ImagePath without quotes and arguments).
        /// </summary>
        /// <param name="name">The service name.</param>
        /// <returns>The path, or "" when unknown.</returns>
        public static string ServiceFullPath(string name)
        {
            Diag.TraceProgramFlow(name);
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ServicesKey + name))
                {
                    string path = Environment.ExpandEnvironmentVariables(Convert.ToString(key?.GetValue("ImagePath"), CultureInfo.InvariantCulture) ?? string.Empty).Trim();
                    if (path.StartsWith("\"", StringComparison.Ordinal))
                    {
                        int end = path.IndexOf('"', 1);
                        return end > 0 ? path.Substring(1, end - 1) : path.Substring(1);
                    }

                    int exe = path.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
                    return exe > 0 ? path.Substring(0, exe + 4) : path;
                }
            }
            catch (Exception ex) when (ex is System.Security.SecurityException || ex is UnauthorizedAccessException || ex is System.IO.IOException)
            {
                Diag.Trace(Diag.TraceLevels.Error, ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Starts a service.
        /// </summary>
        /// <param name="name">The service name.</param>
        /// <param name="noWait">True to return once the start is requested; false to wait until it runs.</param>
        /// <returns>True when the start was accepted (and, when waiting, the service runs).</returns>
        public static bool StartService(string name, bool noWait)
        {
            Diag.TraceProgramFlow(name);
            return Control(name, true, noWait);
        }

        /// <summary>
        /// Stops a service.
        /// </summary>
        /// <param name="name">The service name.</param>
        /// <param name="noWait">True to return once the stop is requested; false to wait until it stopped.</param>
        /// <returns>True when the stop was accepted (and, when waiting, the service stopped).</returns>
        public static bool StopService(string name, bool noWait)
        {
            Diag.TraceProgramFlow(name);
            return Control(name, false, noWait);
        }

        /// <summary>
        /// Lets a service start with the system.
        /// </summary>
        /// <param name="name">The service name.</param>
        public static void SetStartModeAutomatic(string name)
        {
            SetStartMode(name, 2);
        }

        /// <summary>
        /// Lets a service start only when asked to.
        /// </summary>
        /// <param name="name">The service name.</param>
        public static void SetStartModeManual(string name)
        {
            SetStartMode(name, 3);
        }

        /// <summary>
        /// Reads the state of a service.
        /// </summary>
        /// <param name="name">The service name.</param>
        /// <returns>The state, or null when the service is not installed.</returns>
        private static ServiceControllerStatus? GetStatus(string name)
        {
            try
            {
                using (ServiceController controller = new ServiceController(name))
                {
                    return controller.Status;
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Starts or stops a service.
        /// </summary>
        /// <param name="name">The service name.</param>
        /// <param name="start">True to start, false to stop.</param>
        /// <param name="noWait">True to return once requested.</param>
        /// <returns>True on success.</returns>
        private static bool Control(string name, bool start, bool noWait)
        {
            try
            {
                using (ServiceController controller = new ServiceController(name))
                {
                    if (start)
                    {
                        controller.Start();
                    }
                    else
                    {
                        controller.Stop();
                    }

                    if (!noWait)
                    {
                        controller.WaitForStatus(start ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped, WaitTime);
                    }

                    Diag.Trace(Diag.TraceLevels.Normal, start ? "Started service " : "Stopped service ", name);
                    return true;
                }
            }
            catch (Exception ex) when (ex is InvalidOperationException || ex is Win32Exception || ex is System.ServiceProcess.TimeoutException)
            {
                Diag.Trace(Diag.TraceLevels.Error, ex);
                return false;
            }
        }

        /// <summary>
        /// Writes the start mode of a service into the service control manager's database; it
        /// counts from the next system start.
        /// </summary>
        /// <param name="name">The service name.</param>
        /// <param name="mode">2 = automatic, 3 = manual.</param>
        private static void SetStartMode(string name, int mode)
        {
            Diag.TraceProgramFlow(name);
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ServicesKey + name))
                {
                    key.SetValue("Start", mode, RegistryValueKind.DWord);
                }
            }
            catch (Exception ex) when (ex is System.Security.SecurityException || ex is UnauthorizedAccessException || ex is System.IO.IOException)
            {
                Diag.Trace(Diag.TraceLevels.Error, ex);
            }
        }
    }
}
