/*
 * The tool's user settings: whether the update check runs at start (Tools > Auto Update).
 */
using System.Configuration;

namespace ADPD_Tool.Properties
{
    public sealed class Options : ApplicationSettingsBase
    {
        private static readonly Options defaultInstance = (Options)Synchronized(new Options());

        public static Options Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool AutoUpdate
        {
            get { return (bool)this["AutoUpdate"]; }
            set { this["AutoUpdate"] = value; }
        }
    }
}
