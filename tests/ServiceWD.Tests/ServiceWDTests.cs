using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Linq;
using System.ServiceProcess;
using System.IO;
using System.Threading;
using Xunit;

// The tests share the stand-ins' services.txt.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ServiceWD.Tests
{
    public class ServiceWDTests
    {
        static readonly string Tabella = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "services.txt");

        static readonly string[] Servizi = {
            "Alfa\tStopped\tAuto",
            "Beta\tStopped\tManual",
            "Gamma\tStopped\tDisabled",
            "Delta\tRunning\tAuto",
            "O'Neil\\x\tStopped\tAuto" };

        /// <summary>
        /// Exposes the protected OnStart so a test can start the service without a service control
        /// manager.
        /// </summary>
        class ServizioAvviato : Service1
        {
            public void Avvia()
            {
                this.OnStart(new string[0]);
            }
        }

        [Fact]
        public void TheFirstTickStartsOnlyTheStoppedAutoServicesOfTheList()
        {
            File.WriteAllLines(Tabella, Servizi);
            // The list mixes a Manual, an unknown, a Disabled, an empty, an already Running and a
            // stopped Auto entry, so only Alfa should be started.
            ServiceWD.Properties.Settings.Default["ListaDeiServizi"] = "Beta|Ignoto|Gamma||Delta|Alfa";

            using (var servizio = new ServizioAvviato())
            {
                servizio.Avvia();
                DateTime limite = DateTime.Now.AddSeconds(90);
                while (!File.ReadAllText(Tabella).Contains("Alfa\tRunning") && DateTime.Now < limite)
                    Thread.Sleep(1000);
            }

            // Clone keeps Servizi intact for the other tests, which rewrite the table from it.
            string[] attesi = (string[])Servizi.Clone();
            attesi[0] = "Alfa\tRunning\tAuto";
            Assert.Equal(attesi, File.ReadAllLines(Tabella));
        }

        [Theory]
        [InlineData("Alfa", "Automatic")]
        [InlineData("Beta", "Manual")]
        [InlineData("Gamma", "Manual")]
        [InlineData("Ignoto", "<null>")]
        [InlineData("O'Neil\\x", "Automatic")]
        public void GetServiceStartModeMapsTheStartModeOfTheNamedService(string nome, string atteso)
        {
            File.WriteAllLines(Tabella, Servizi);

            Assert.Equal(atteso, CheckService.GetServiceStartMode(nome));
        }

        [Fact]
        public void InstallUtilFindsAServiceInstallerForTheServiceThatService1RunsAs()
        {
            // InstallUtil runs the public Installer types marked RunInstaller(true).
            var installatori = typeof(Service1).Assembly.GetTypes()
                .Where(t => t.IsPublic && typeof(Installer).IsAssignableFrom(t)
                    && t.GetCustomAttributes(typeof(RunInstallerAttribute), false).Cast<RunInstallerAttribute>().Any(a => a.RunInstaller))
                .SelectMany(t => ((Installer)Activator.CreateInstance(t)).Installers.OfType<ServiceInstaller>());

            Assert.Contains(new Service1().ServiceName, installatori.Select(i => i.ServiceName));
        }
    }
}
