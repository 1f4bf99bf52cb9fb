using System.Configuration;

namespace ServiceWD.Properties {

    internal sealed partial class Settings : ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [ApplicationScopedSetting()]
        [DefaultSettingValue("")]
        public string ListaDeiServizi {
            get {
                return ((string)(this["ListaDeiServizi"]));
            }
        }
    }
}
