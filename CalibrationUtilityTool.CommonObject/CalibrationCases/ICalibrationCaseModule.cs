using Calibration.Configuration;
using CalibrationUtilityTool.CommonObject.DeviceMap;



namespace CalibrationUtilityTool.CommonObject.CalibrationCases
{
    public interface ICalibrationCaseModule
    {
        /// <summary>
        /// Create an instance of current calibration case.
        /// </summary>
        /// <param name="dev">Calibrated device.</param>
        /// <param name="config">Settings for current calibration case.</param>
        /// <param name="calibrationUtility">Utility for working with parameters.</param>
        /// <returns>Instance of CalibrationCase.</returns>
        ICalibrationCase CreateCase(object parent, Device dev, ConfigurationCase config, ICalibrationParameterUtility calibrationUtility);

        /// <summary>
        /// Create an instance of current calibration view
        /// </summary>
        /// <param name="map"> map with parameter</param>
        ICalibrationView CreateView(object parent, Device dev, IConfigurationMap map, ICalibrationParameterUtility calibrationUtility);

        /// <summary>
        /// CreateCalibrationUtility
        /// </summary>
        ICalibrationParameterUtility CreateCalibrationUtility(Device dev);
    }
}
