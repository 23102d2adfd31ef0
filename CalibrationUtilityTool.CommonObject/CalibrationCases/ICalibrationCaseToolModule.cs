namespace CalibrationUtilityTool.CommonObject.CalibrationCases
{
    using CalibrationUtilityTool.CommonObject.DeviceMap;

    public interface ICalibrationCaseToolModule
    {
        string Title { get; }

        /// <summary>
        /// Create an instance of current calibration case tool.
        /// </summary>
        /// <param name="parent">Parent object.</param>
        /// <param name="config">Settings for current calibration case.</param>
        /// <param name="map">Actual Dictionary what is used for calibration.</param>
        /// <returns>Instance of CalibrationCaseTool.</returns>
        ICalibrationCaseTool CreateCaseTool(
            object parent,
            Calibration.Configuration.ConfigurationCase config,
            IConfigurationMap map);
    }
}
