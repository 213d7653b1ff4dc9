// Stand-in for the Windows service control manager, used instead of the framework's System.ServiceProcess.dll
// when not building on Windows (Mono's ServiceController throws NotImplementedException). It has only the
// members IPDect.CommonLibrary.ServiceHandler calls. The services themselves (DAP-DDS, FWU, 3CTftpSvc, ...)
// are not rebuilt: an installed service is a file named after it in the folder $DAPCONF_SERVICES (default
// /tmp/dapconf-services) holding "Status=<ServiceControllerStatus>"; a service without a file is not installed.
// Start and Stop rewrite that status. Start mode and executable path live where Windows keeps them, in the
// registry key SYSTEM\CurrentControlSet\Services\<name>, which Mono serves; ServiceHandler reads them there.
using System.ComponentModel;
using System.IO;

namespace System.ServiceProcess
{
    /// <summary>
    /// The state of a service.
    /// </summary>
    public enum ServiceControllerStatus
    {
        /// <summary>Not running.</summary>
        Stopped = 1,
        /// <summary>Starting.</summary>
        StartPending = 2,
        /// <summary>Stopping.</summary>
        StopPending = 3,
        /// <summary>Running.</summary>
        Running = 4,
        /// <summary>Continuing after a pause.</summary>
        ContinuePending = 5,
        /// <summary>Pausing.</summary>
        PausePending = 6,
        /// <summary>Paused.</summary>
        Paused = 7,
    }

    /// <summary>
    /// Controls one service of this machine.
    /// </summary>
    public class ServiceController : Component
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceController"/> class.
        /// </summary>
        /// <param name="name">The service name.</param>
        public ServiceController(string name)
        {
            this.ServiceName = name;
        }

        /// <summary>
        /// Gets the service name.
        /// </summary>
        public string ServiceName { get; }

        /// <summary>
        /// Gets the present state of the service.
        /// </summary>
        /// <exception cref="InvalidOperationException">The service is not installed.</exception>
        public ServiceControllerStatus Status
        {
            get
            {
                foreach (string line in File.ReadAllLines(this.StateFile()))
                {
                    ServiceControllerStatus status;
                    if (line.StartsWith("Status=", StringComparison.OrdinalIgnoreCase) &&
                        Enum.TryParse(line.Substring(7).Trim(), true, out status))
                    {
                        return status;
                    }
                }

                return ServiceControllerStatus.Stopped;
            }
        }

        /// <summary>
        /// Starts the service.
        /// </summary>
        /// <exception cref="InvalidOperationException">Not installed, or not stopped.</exception>
        public void Start()
        {
            if (this.Status != ServiceControllerStatus.Stopped)
            {
                throw new InvalidOperationException(string.Format("Cannot start service {0} on computer '.'.", this.ServiceName));
            }

            this.SetStatus(ServiceControllerStatus.Running);
        }

        /// <summary>
        /// Stops the service.
        /// </summary>
        /// <exception cref="InvalidOperationException">Not installed, or not running.</exception>
        public void Stop()
        {
            if (this.Status == ServiceControllerStatus.Stopped)
            {
                throw new InvalidOperationException(string.Format("Cannot stop {0} service on computer '.'.", this.ServiceName));
            }

            this.SetStatus(ServiceControllerStatus.Stopped);
        }

        /// <summary>
        /// Waits until the service reaches a state.
        /// </summary>
        /// <param name="desiredStatus">The state to wait for.</param>
        /// <param name="timeout">How long to wait.</param>
        /// <exception cref="TimeoutException">The state was not reached in time.</exception>
        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime end = DateTime.UtcNow + timeout;
            while (this.Status != desiredStatus)
            {
                if (DateTime.UtcNow >= end)
                {
                    throw new TimeoutException("Time out has expired and the operation has not been completed.");
                }

                Threading.Thread.Sleep(250);
            }
        }

        /// <summary>
        /// Gives the state file of the service.
        /// </summary>
        /// <returns>The path of the existing file.</returns>
        /// <exception cref="InvalidOperationException">The service is not installed.</exception>
        private string StateFile()
        {
            string folder = Environment.GetEnvironmentVariable("DAPCONF_SERVICES");
            if (string.IsNullOrEmpty(folder))
            {
                folder = "/tmp/dapconf-services";
            }

            // Service names are not case-sensitive.
            if (Directory.Exists(folder) && !string.IsNullOrEmpty(this.ServiceName))
            {
                foreach (string file in Directory.GetFiles(folder))
                {
                    if (string.Equals(Path.GetFileName(file), this.ServiceName, StringComparison.OrdinalIgnoreCase))
                    {
                        return file;
                    }
                }
            }

            throw new InvalidOperationException(string.Format("Service {0} was not found on computer '.'.", this.ServiceName));
        }

        /// <summary>
        /// Writes a new state, keeping the other lines of the file.
        /// </summary>
        /// <param name="status">The new state.</param>
        private void SetStatus(ServiceControllerStatus status)
        {
            string file = this.StateFile();
            var lines = new System.Collections.Generic.List<string>(File.ReadAllLines(file));
            lines.RemoveAll(line => line.StartsWith("Status=", StringComparison.OrdinalIgnoreCase));
            lines.Insert(0, "Status=" + status);
            File.WriteAllLines(file, lines);
        }
    }

    /// <summary>
    /// Thrown when a service does not reach a state in time.
    /// </summary>
    public class TimeoutException : SystemException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TimeoutException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public TimeoutException(string message)
            : base(message)
        {
        }
    }
}
