/*
 * Starts the external flashing tool (app setting FLASH-TOOL) for the board's firmware:
 * Firmware\ADPD_M360.hex for platform "M360", Firmware\ADPD_M4.dfu for "M4" (beside the exe, named as
 * the callers name them).
 */
using System;
using System.Configuration;
using System.Diagnostics;
using Telritix.Generic;

namespace ADUX1020_Tool
{
    /// <summary>
    /// Singleton with a private constructor; callers reach it only through Instance.
    /// </summary>
    public class FirmwareUpdateInfo
    {
        private static readonly FirmwareUpdateInfo m_instance = new FirmwareUpdateInfo();

        private FirmwareUpdateInfo()
        {
        }

        public static FirmwareUpdateInfo Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Builds the firmware path from the platform name and starts the external flashing tool
        /// with two quoted arguments. An unknown platform is reported and nothing is started.
        /// </summary>
        public void LaunchFlashingTool(string platform)
        {
            string firmware;
            // The comparison is exact and case-sensitive, so "m4" counts as an unknown platform.
            // BaseDirectory normally ends with a separator, which is why the relative part is
            // appended directly.
            if (platform == "M360")
                firmware = AppDomain.CurrentDomain.BaseDirectory + @"Firmware\ADPD_M360.hex";
            else if (platform == "M4")
                firmware = AppDomain.CurrentDomain.BaseDirectory + @"Firmware\ADPD_M4.dfu";
            else
            {
                ExceptionPrint.PrintError("FirmwareUpdateInfo", "LaunchFlashingTool", "Unknown platform " + platform, true);
                return;
            }
            // Read on every launch. A rooted value is used as it stands; a relative one is
            // searched from the exe folder upwards by ResolvePath.
            string tool = ConfigurationManager.AppSettings["FLASH-TOOL"];
            try
            {
                // For "M4" the arguments are "M4" followed by the quoted full path to
                // Firmware\ADPD_M4.dfu. With UseShellExecute off, the tool must be an executable
                // that can be started directly.
                var psi = new ProcessStartInfo(AutoUpdate.ResolvePath(tool), "\"" + platform + "\" \"" + firmware + "\"");
                psi.UseShellExecute = false;
                Process.Start(psi);
            }
            catch (Exception ex)
            {
                // Any failure to resolve or start the tool, including a missing FLASH-TOOL
                // setting, ends here as a reported error, and no exception is rethrown.
                ExceptionPrint.PrintException("FirmwareUpdateInfo", "LaunchFlashingTool", "Unable to start the flashing tool " + tool + ": " + ex.Message, true);
            }
        }
    }
}
