/*
 * Deletes the temporary folder and the calibration folder named in configuration, along with their
 * contents.
 */
using CalibrationUtilityTool.Config;
using System.IO;

namespace CalibrationUtilityTool.CommonTools.Serialization
{
    using Config = CalibrationUtilityTool.Config;

    public static class Cleaner
    {
        public static void Clear()
        {
            // Checking existence first avoids the exception that Directory.Delete throws for a
            // missing path.
            if (Directory.Exists(Config.Default.TempPath))
            {
                Directory.Delete(Config.Default.TempPath, true);
            }

            if (Directory.Exists(Config.Default.CalibrationPath))
            {
                Directory.Delete(Config.Default.CalibrationPath, true);
            }
        }
    }
}
