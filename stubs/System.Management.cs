// Stand-in for System.Management (WMI), which Mono does not implement: only the members the program
// calls. Its queries are answered from what Linux shows: Win32_Process from /proc, Win32_Processor
// from /proc/cpuinfo and Win32_BIOS from /sys/class/dmi/id. Windows builds use the framework's own.
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private string className;

        /// <summary>
        /// Only the class after FROM is used; every property of it is given.
        /// </summary>
        public ManagementObjectSearcher(string queryString)
        {
            className = queryString.Substring(queryString.LastIndexOf(" FROM ", StringComparison.OrdinalIgnoreCase) + 6).Trim();
        }

        public List<ManagementObject> Get()
        {
            var result = new List<ManagementObject>();
            switch (className)
            {
                case "Win32_Process":
                    foreach (string dir in Directory.GetDirectories("/proc"))
                    {
                        if (!int.TryParse(Path.GetFileName(dir), out int pid))
                        {
                            continue;
                        }
                        string commandLine;
                        try
                        {
                            commandLine = File.ReadAllText(Path.Combine(dir, "cmdline")).TrimEnd('\0').Replace('\0', ' ');
                        }
                        catch (Exception)
                        {
                            // The process ended while the list was read.
                            continue;
                        }
                        // Windows names a process after its program file; Linux keeps only 15
                        // characters of it, so the name is taken from the command line's first word.
                        string program = commandLine.Split(' ')[0];
                        string name = program.Substring(program.LastIndexOfAny(new[] { '/', '\\' }) + 1);
                        result.Add(new ManagementObject(pid, new Dictionary<string, object>
                        {
                            ["Name"] = name,
                            ["CommandLine"] = commandLine
                        }));
                    }
                    break;
                case "Win32_Processor":
                    string serial = File.Exists("/proc/cpuinfo")
                        ? File.ReadAllLines("/proc/cpuinfo").Where(line => line.StartsWith("Serial")).Select(line => line.Split(':')[1].Trim()).FirstOrDefault()
                        : null;
                    result.Add(new ManagementObject(0, new Dictionary<string, object> { ["ProcessorId"] = serial ?? "" }));
                    break;
                case "Win32_BIOS":
                    string serialNumber = "";
                    try
                    {
                        serialNumber = File.ReadAllText("/sys/class/dmi/id/product_serial").Trim();
                    }
                    catch (Exception)
                    {
                        // Not shown here, or only to root.
                    }
                    result.Add(new ManagementObject(0, new Dictionary<string, object> { ["SerialNumber"] = serialNumber }));
                    break;
            }
            return result;
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject
    {
        private int processId;
        private Dictionary<string, object> properties;

        public ManagementObject(int processId, Dictionary<string, object> properties)
        {
            this.processId = processId;
            this.properties = properties;
        }

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }

        /// <summary>
        /// Only Win32_Process's Terminate, which ends the process at once; 0 is WMI's success.
        /// </summary>
        public object InvokeMethod(string methodName, object[] args)
        {
            if (methodName != "Terminate")
            {
                throw new NotSupportedException(methodName);
            }
            Process.GetProcessById(processId).Kill();
            return 0;
        }
    }
}
