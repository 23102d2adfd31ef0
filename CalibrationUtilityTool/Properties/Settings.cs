using System.Configuration;

namespace CalibrationUtilityTool.Properties
{
    /// <summary>
    /// User settings: the communication channel and protocol chosen last
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastSelectedChannel
        {
            get { return (string)this[nameof(LastSelectedChannel)]; }
            set { this[nameof(LastSelectedChannel)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastSelectedProtocol
        {
            get { return (string)this[nameof(LastSelectedProtocol)]; }
            set { this[nameof(LastSelectedProtocol)] = value; }
        }
    }
}
