/*
 * Resolves three plugin names for a calibration entity: the calibrator plugin, its base name, and
 * the case tool plugin.
 */
namespace CalibrationUtilityTool.CommonObject.ConfigurationClasses
{
    using CalibrationUtilityTool.CommonObject.Type;

    public interface IDeviceMatchingService
    {
        string GetCalibratorPluginName(CalibrationEntity identity);

        string GetCalibratorPluginBaseName(CalibrationEntity identity);

        string GetCaseToolPluginName(CalibrationEntity identity);
    }
}
