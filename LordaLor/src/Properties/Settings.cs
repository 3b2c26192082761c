using System.Configuration;

namespace LordaLor.Properties
{
    /// <summary>
    /// LordaLor's settings (the application's .config may override them).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>Where the licensing server lists the SDK parameter keys of a user.</summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("https://licensing.example/sdk/parameterkeys")]
        public string ParameterLockURL
        {
            get { return (string)this["ParameterLockURL"]; }
            set { this["ParameterLockURL"] = value; }
        }
    }
}
