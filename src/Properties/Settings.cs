using System.Configuration;

namespace MiviVio.Properties
{
    /// <summary>
    /// User settings of the player, saved per user by the .NET settings provider.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>Base address of the music source service; searches and the update check go there.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("http://localhost:8090/")]
        public string MusicServer
        {
            get { return (string)this["MusicServer"]; }
            set { this["MusicServer"] = value; }
        }
    }
}
