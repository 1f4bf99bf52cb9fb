// Stand-in for the Windows service control manager, which Mono does not implement on Linux; only
// what CheckService uses. The services are services.txt in the application's base directory, one
// a line: name, status (a ServiceControllerStatus name), start mode (Auto, Manual, Disabled),
// separated by tabs. The WMI stand-in (ManagementObjectSearcher.cs) reads the same table.
using System.IO;
using System.Linq;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus { Stopped, StartPending, StopPending, Running, ContinuePending, PausePending, Paused }

    public class ServiceController
    {
        internal static string Tabella = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "services.txt");

        public string ServiceName { get; private set; }
        public ServiceControllerStatus Status { get; private set; }

        internal static string[][] Righe()
        {
            return File.ReadAllLines(Tabella).Where(riga => riga.Length > 0).Select(riga => riga.Split('\t')).ToArray();
        }

        public static ServiceController[] GetServices()
        {
            return Righe().Select(riga => new ServiceController {
                ServiceName = riga[0],
                Status = (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), riga[1])
            }).ToArray();
        }

        public void Start()
        {
            this.Status = ServiceControllerStatus.Running;
            File.WriteAllLines(Tabella, File.ReadAllLines(Tabella).Select(riga => riga.Split('\t')[0] == this.ServiceName
                ? string.Join("\t", new[] { this.ServiceName, this.Status.ToString(), riga.Split('\t')[2] })
                : riga).ToArray());
        }
    }
}
