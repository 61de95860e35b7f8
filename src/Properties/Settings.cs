using System;
using System.Configuration;

namespace MiviVio.Properties
{
    /// <summary>
    /// User settings of the player, saved per user by the .NET settings provider.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        public Settings()
        {
            // Mono's settings provider writes a value that was read but never set as empty, so
            // each loaded value is set to itself before a save.
            SettingsSaving += delegate
            {
                foreach (SettingsPropertyValue value in PropertyValues)
                    value.PropertyValue = value.PropertyValue;
            };
        }

        /// <summary>Base address of the music source service; searches and the update check go there.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("http://localhost:8090/")]
        public string MusicServer
        {
            get { return (string)this["MusicServer"]; }
            set { this["MusicServer"] = value; }
        }

        /// <summary>Time of the last update check; the check runs again once a day has passed.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("2000-01-01")]
        public DateTime LastCheck
        {
            get { return (DateTime)this["LastCheck"]; }
            set { this["LastCheck"] = value; }
        }

        /// <summary>Picture file used as the window background, or empty for none.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string BackImagePath
        {
            get { return (string)this["BackImagePath"]; }
            set { this["BackImagePath"] = value; }
        }

        /// <summary>Volume on a 0 to 100 scale.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("50")]
        public int LastVolume
        {
            get { return (int)this["LastVolume"]; }
            set { this["LastVolume"] = value; }
        }

        /// <summary>0 plays in order, 1 at random, 2 repeats one song.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int LastPlayMode
        {
            get { return (int)this["LastPlayMode"]; }
            set { this["LastPlayMode"] = value; }
        }

        /// <summary>Source code of the last chosen search source.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("wy")]
        public string SearchType
        {
            get { return (string)this["SearchType"]; }
            set { this["SearchType"] = value; }
        }

        /// <summary>Base download folder; the first-run value shows the notice and a Music folder under the program folder.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("NorsaZo")]
        public string DownBase
        {
            get { return (string)this["DownBase"]; }
            set { this["DownBase"] = value; }
        }

        /// <summary>Downloads running at once.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("3")]
        public int DownMax
        {
            get { return (int)this["DownMax"]; }
            set { this["DownMax"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool DownLrc
        {
            get { return (bool)this["DownLrc"]; }
            set { this["DownLrc"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DownPic
        {
            get { return (bool)this["DownPic"]; }
            set { this["DownPic"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DownInfo
        {
            get { return (bool)this["DownInfo"]; }
            set { this["DownInfo"] = value; }
        }

        /// <summary>0 saves to the base folder, 1 to automatic folders, 2 to the PathType pattern.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int PathChoose
        {
            get { return (int)this["PathChoose"]; }
            set { this["PathChoose"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("%ARTIST%")]
        public string PathType
        {
            get { return (string)this["PathType"]; }
            set { this["PathType"] = value; }
        }

        /// <summary>0 names files automatically, 1 by the NameType pattern.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int NameChoose
        {
            get { return (int)this["NameChoose"]; }
            set { this["NameChoose"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("%ARTIST% - %NAME%")]
        public string NameType
        {
            get { return (string)this["NameType"]; }
            set { this["NameType"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseProxy
        {
            get { return (bool)this["UseProxy"]; }
            set { this["UseProxy"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ProxyIp
        {
            get { return (string)this["ProxyIp"]; }
            set { this["ProxyIp"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ProxyPort
        {
            get { return (string)this["ProxyPort"]; }
            set { this["ProxyPort"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ProxyName
        {
            get { return (string)this["ProxyName"]; }
            set { this["ProxyName"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ProxyPwd
        {
            get { return (string)this["ProxyPwd"]; }
            set { this["ProxyPwd"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UserSign
        {
            get { return (string)this["UserSign"]; }
            set { this["UserSign"] = value; }
        }

        /// <summary>0 for 128K, 1 for 192K, 2 for 320K, 3 for lossless.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("2")]
        public int DownQuality
        {
            get { return (int)this["DownQuality"]; }
            set { this["DownQuality"] = value; }
        }

        /// <summary>Same codes as DownQuality.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("2")]
        public int ListenQuality
        {
            get { return (int)this["ListenQuality"]; }
            set { this["ListenQuality"] = value; }
        }

        /// <summary>0 a chosen colour, 1 the picture's average, 2 its top strip, 3 its bottom strip.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int MainColorMode
        {
            get { return (int)this["MainColorMode"]; }
            set { this["MainColorMode"] = value; }
        }

        /// <summary>Alpha of the tinted panels, at most 155.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("100")]
        public int ColorOpacity
        {
            get { return (int)this["ColorOpacity"]; }
            set { this["ColorOpacity"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool CopySetting
        {
            get { return (bool)this["CopySetting"]; }
            set { this["CopySetting"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool UpdateSetting
        {
            get { return (bool)this["UpdateSetting"]; }
            set { this["UpdateSetting"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool EnableLrc
        {
            get { return (bool)this["EnableLrc"]; }
            set { this["EnableLrc"] = value; }
        }

        /// <summary>Lyric scroll easing, 0 to 9.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("4")]
        public int LrcSpeed
        {
            get { return (int)this["LrcSpeed"]; }
            set { this["LrcSpeed"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool LrcAuto
        {
            get { return (bool)this["LrcAuto"]; }
            set { this["LrcAuto"] = value; }
        }

        /// <summary>Seconds added to the play position when finding the lyric line.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public float LrcTime
        {
            get { return (float)this["LrcTime"]; }
            set { this["LrcTime"] = value; }
        }

        /// <summary>Main colour as "R,G,B".</summary>
        [UserScopedSetting]
        [DefaultSettingValue("30,144,255")]
        public string UserColor
        {
            get { return (string)this["UserColor"]; }
            set { this["UserColor"] = value; }
        }
    }
}
