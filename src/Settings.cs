using System.Configuration;

namespace UpdateService
{
    /// <summary>
    /// The service's settings, kept by name in the appSettings of its own config file
    /// (UpdateService.exe.config). A name that isn't there reads as "", 0 and false.
    /// </summary>
    public class Settings
    {
        private readonly Configuration Config;

        /// <summary>While on, each SetValue saves the file at once.</summary>
        public bool AutoWrite { get; set; } = false;

        public Settings()
        {
            Config = ConfigurationManager.OpenExeConfiguration(typeof(Settings).Assembly.Location);
        }

        public string GetString(string Name)
        {
            KeyValueConfigurationElement Setting = Config.AppSettings.Settings[Name];
            return Setting == null ? string.Empty : Setting.Value;
        }

        public int GetInt(string Name)
        {
            int.TryParse(GetString(Name), out int Value);
            return Value;
        }

        public bool GetBool(string Name)
        {
            bool.TryParse(GetString(Name), out bool Value);
            return Value;
        }

        public void SetValue(string Name, string Value)
        {
            if (Config.AppSettings.Settings[Name] == null)
            {
                Config.AppSettings.Settings.Add(Name, Value);
            }
            else
            {
                Config.AppSettings.Settings[Name].Value = Value;
            }
            if (AutoWrite)
            {
                Write();
            }
        }

        public void SetValue(string Name, int Value)
        {
            SetValue(Name, Value.ToString());
        }

        public void Write()
        {
            Config.Save(ConfigurationSaveMode.Modified);
        }
    }
}
