/*
 * Starts a stopped Windows service again when it is set to start automatically, reading its state
 * through ServiceController and its start mode through a WMI query.
 */
using System.Linq;
using System;
using System.ServiceProcess;
using System.Management;

namespace ServiceWD
{
    class CheckService
    {
        public string NomeServizio { get; set; }
        public static string GetServiceStartMode(string serviceName)
        {
            // Backslashes and single quotes are escaped so the name cannot end the quoted WQL
            // literal; null becomes an empty name.
            string safeName = (serviceName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
            string queryStr = string.Format("SELECT * FROM Win32_Service WHERE Name = '{0}'", safeName);

            ManagementObjectSearcher searcher = new ManagementObjectSearcher(queryStr);

            if (searcher == null)
                return "<null>";

            try
            {
                using (ManagementObjectCollection svcCollection = searcher.Get())
                foreach (ManagementObject svc in svcCollection)
                {
                    // Only the first match is read; StartMode "Auto" gives "Automatic", and any
                    // other mode, Disabled included, gives "Manual".
                    return svc.GetPropertyValue("StartMode").ToString() == "Auto" ? "Automatic" : "Manual";
                }
            }
            catch
            {
                return "<null>";
            }
            finally
            {
                searcher.Dispose();
            }

            // Reached when WMI finds no service with that name.
            return "<null>";
        }
        public void Run(string _NomeDelServizio)
        {
            NomeServizio = _NomeDelServizio;

            // The match is exact and case-sensitive; an unknown name leaves Run without doing
            // anything.
            ServiceController service = ServiceController.GetServices().FirstOrDefault(s => s.ServiceName == _NomeDelServizio);

            if (service != null)
            {
                if (service.Status == ServiceControllerStatus.Stopped && GetServiceStartMode(_NomeDelServizio) == "Automatic")
                {
                    service.Start();
                }
            }
        }
    }
}
