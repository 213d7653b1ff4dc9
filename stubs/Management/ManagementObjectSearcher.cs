// Stand-in for WMI (Windows Management Instrumentation), used instead of the framework's System.Management.dll
// when not building on Windows (Mono's ManagementObjectSearcher throws). It has only the members the program
// calls (FrmMain.GetSystemAndUserInformation, IEHandler): a searcher that answers "Select ... from <class>" for the
// classes queried, Win32_Processor (Name, CurrentClockSpeed) from /proc/cpuinfo, Win32_ComputerSystem
// (TotalPhysicalMemory, in bytes) from /proc/meminfo and Win32_Process (Name, ProcessId, CommandLine) from
// /proc/<pid>/comm and cmdline. Every property of the class is given; a where clause is not supported. Any
// other class is refused.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace System.Management
{
    /// <summary>
    /// One instance of a management class, with its properties by name.
    /// </summary>
    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Gets a property value by name.
        /// </summary>
        /// <param name="propertyName">The property name, e.g. "Name".</param>
        /// <returns>The value.</returns>
        public object this[string propertyName]
        {
            get
            {
                object value;

                if (!properties.TryGetValue(propertyName, out value))
                {
                    throw new ArgumentException("Not found: " + propertyName);
                }

                return value;
            }
            internal set { properties[propertyName] = value; }
        }
    }

    /// <summary>
    /// The instances a query returned.
    /// </summary>
    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }

        /// <summary>
        /// Returns an enumerator over the instances.
        /// </summary>
        /// <returns>The enumerator.</returns>
        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        /// <summary>
        /// Releases the collection.
        /// </summary>
        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Runs a WQL query of the form "Select * from &lt;class&gt;".
    /// </summary>
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly string className;

        /// <summary>
        /// Initializes a new instance for a query.
        /// </summary>
        /// <param name="queryString">The query, e.g. "Select * from Win32_Processor".</param>
        public ManagementObjectSearcher(string queryString)
        {
            int from = queryString.IndexOf(" from ", StringComparison.OrdinalIgnoreCase);

            className = from < 0 ? string.Empty : queryString.Substring(from + 6).Trim().Split(' ')[0];
        }

        /// <summary>
        /// Runs the query.
        /// </summary>
        /// <returns>The instances found.</returns>
        public ManagementObjectCollection Get()
        {
            List<ManagementObject> items = new List<ManagementObject>();

            switch (className.ToLowerInvariant())
            {
                case "win32_processor":
                    ManagementObject cpu = null;

                    // One block per logical processor, each opened by a "processor" line.
                    foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
                    {
                        string[] pair = line.Split(new[] { ':' }, 2);
                        string key = pair[0].Trim();
                        string value = pair.Length > 1 ? pair[1].Trim() : string.Empty;

                        if (key == "processor")
                        {
                            cpu = new ManagementObject();
                            cpu["Name"] = string.Empty;
                            cpu["CurrentClockSpeed"] = 0u;
                            items.Add(cpu);
                        }
                        else if (cpu != null && key == "model name")
                        {
                            cpu["Name"] = value;
                        }
                        else if (cpu != null && key == "cpu MHz")
                        {
                            cpu["CurrentClockSpeed"] = (uint)Math.Round(double.Parse(value, CultureInfo.InvariantCulture));
                        }
                    }
                    break;
                case "win32_computersystem":
                    ManagementObject system = new ManagementObject();

                    foreach (string line in File.ReadAllLines("/proc/meminfo"))
                    {
                        if (line.StartsWith("MemTotal:", StringComparison.Ordinal))
                        {
                            // "MemTotal:  16318244 kB"
                            system["TotalPhysicalMemory"] = ulong.Parse(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1], CultureInfo.InvariantCulture) * 1024;
                        }
                    }
                    items.Add(system);
                    break;
                case "win32_process":
                    foreach (string folder in Directory.GetDirectories("/proc"))
                    {
                        uint id;
                        if (!uint.TryParse(Path.GetFileName(folder), out id))
                        {
                            continue;
                        }

                        try
                        {
                            // cmdline holds the arguments, each ended by a NUL; it is empty for kernel threads and ended processes.
                            string[] arguments = File.ReadAllText(Path.Combine(folder, "cmdline")).Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
                            ManagementObject process = new ManagementObject();
                            process["Name"] = File.ReadAllText(Path.Combine(folder, "comm")).TrimEnd('\n');
                            process["ProcessId"] = id;
                            process["CommandLine"] = arguments.Length == 0 ? null : string.Join(" ", Array.ConvertAll(arguments, a => a.Contains(" ") ? "\"" + a + "\"" : a));
                            items.Add(process);
                        }
                        catch (IOException)
                        {
                            // the process ended while it was read
                        }
                    }
                    break;
                default:
                    throw new NotSupportedException("Invalid class: " + className);
            }

            return new ManagementObjectCollection(items);
        }

        /// <summary>
        /// Releases the searcher.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
