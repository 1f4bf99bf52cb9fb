/*
 * Hosts the watchdog: once started, a timer fires every minute, reads a '|'-separated list of
 * service names from settings, and runs a CheckService for each name.
 */
namespace ServiceWD {
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.ServiceProcess;
    using System.Timers;

    public class Service1 : ServiceBase {
        private IContainer components = null;
        private System.Timers.Timer checkTimer;

        public Service1() {
            this.InitializeComponent();
        }

        protected override void OnStart(String[] args) {

            // The first check runs a full minute after start.
            this.checkTimer = new System.Timers.Timer();
            // 60000 ms is one minute; AutoReset stays true by default, so the timer repeats, and
            // Elapsed runs on a pool thread, so passes can overlap.
            checkTimer.Interval = 60000;
            checkTimer.Elapsed += MyTimer_Elapsed;
            checkTimer.Enabled = true;
        }//OnStart  

        private void MyTimer_Elapsed(object sender, ElapsedEventArgs e) {
            try {
                var listaDeiServizi = ServiceWD.Properties.Settings.Default.ListaDeiServizi;

                // For example "A|B" yields ["A", "B"]; "A||B" also passes an empty name.
                var nomiDeiServizi = listaDeiServizi.Split('|').ToList();

                nomiDeiServizi.ForEach(service => {
                    // One try per name keeps a failing service from stopping the rest; the outer
                    // try covers reading the setting.
                    try {
                        var scan = new CheckService();
                        scan.Run(service);
                    }
                    catch (Exception) {
                    }
                });
            }
            catch (Exception) {
            }
        }

        protected override void OnStop() {
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            this.ServiceName = "Service1";
        }

        #endregion
    }
}
