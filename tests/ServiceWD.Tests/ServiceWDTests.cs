using System;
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
            ServiceWD.Properties.Settings.Default["ListaDeiServizi"] = "Beta|Ignoto|Gamma||Delta|Alfa";

            using (var servizio = new ServizioAvviato())
            {
                servizio.Avvia();
                DateTime limite = DateTime.Now.AddSeconds(90);
                while (!File.ReadAllText(Tabella).Contains("Alfa\tRunning") && DateTime.Now < limite)
                    Thread.Sleep(1000);
            }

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
    }
}
