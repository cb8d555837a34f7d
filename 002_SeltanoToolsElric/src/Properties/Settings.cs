/*
 * Elric's user settings, kept between runs by the settings system and saved when the program ends.
 */
using System.Configuration;

namespace Seltano.Tools.Elric.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// The folder of the last log file saved or opened; null until there is one.
        /// </summary>
        [UserScopedSetting]
        public string LastLogFileDir
        {
            get { return (string)this["LastLogFileDir"]; }
            set { this["LastLogFileDir"] = value; }
        }
    }
}
