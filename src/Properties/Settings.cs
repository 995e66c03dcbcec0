using System.Configuration;

namespace SydaRix.Properties
{
    /// <summary>
    /// Application settings, read from App.config (SydaRix.exe.config once built).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Video bitrate in kbit/s.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("2500")]
        public int defaultBitrate
        {
            get { return (int)this["defaultBitrate"]; }
        }

        /// <summary>
        /// Base address of the licence service.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("https://appcenter.example")]
        public string licenceServer
        {
            get { return (string)this["licenceServer"]; }
        }

        /// <summary>
        /// Host the network watchdog pings.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("a.rtmp.youtube.com")]
        public string pingHost
        {
            get { return (string)this["pingHost"]; }
        }
    }
}
