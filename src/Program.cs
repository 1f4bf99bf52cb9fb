/*
 * Entry point: with -install or -uninstall as the first argument it registers or removes this
 * assembly as a Windows service through the .NET 2.0 InstallUtil, otherwise it hands Service1 to
 * the Service Control Manager.
 */
using System;
using System.ServiceProcess;

namespace ServiceWD
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(String[] args)
        {
            if (args.Length > 0)
            {
                if (args[0] == "-install")
                {
                    string processName = System.Reflection.Assembly.GetExecutingAssembly().Location;
                    // The assembly path is quoted so a path with spaces reaches InstallUtil as one
                    // argument.
                    System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(@"C:\windows\Microsoft.NET\Framework\v2.0.50727\InstallUtil.exe", "\"" + processName + "\"");
                    startInfo.UseShellExecute = false;

                    System.Diagnostics.Process.Start(startInfo);
                    // The process exits at once without waiting for InstallUtil, so its outcome is
                    // not checked here.
                    System.Environment.Exit(0);
                }

                if (args[0] == "-uninstall")
                {
                    string processName = System.Reflection.Assembly.GetExecutingAssembly().Location;
                    // "/u" tells InstallUtil to uninstall.
                    System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(@"C:\windows\Microsoft.NET\Framework\v2.0.50727\InstallUtil.exe", "/u \"" + processName + "\"");
                    startInfo.UseShellExecute = false;
                    System.Diagnostics.Process.Start(startInfo);
                    System.Environment.Exit(0);
                }
            }

            // Any other first argument, or none, falls through to run the service.
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[]
            {
                new Service1()
            };
            ServiceBase.Run(ServicesToRun);
        }
    }
}
